/*
 * Wraps design nodes for clash detection: each element builds a hard obstruction entity, and a
 * soft one when the rule asks for it, from its graphic representation, shows them in model space,
 * and registers itself with a parent composite or with the shared context. Checking asks the
 * context for hard and soft candidates, skips any already marked Checked or that own this element,
 * and records each interference in the context's result while bumping a counter. Primitive
 * elements add two filters before geometry is tested: pairs whose nearest common ancestor is
 * excluded by the rule are dropped, and pairs connected by design are exempt. Those connections
 * come from branch Href/Tref references, branch head and tail components and neighbouring
 * positions in a branch, handled by the pipe-component, branch-end and nozzle subclasses. Build
 * has to run before CheckInterference, because checks only use obstructions that exist.
 */
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using System;
using System.Collections.Generic;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// Base of every clash element; CompareTo orders elements by obstruction volume, largest first.
    /// </summary>
    public abstract class CDElement : IDisposable, IComparable<CDElement>
    {
        #region Private Members
        NodeObject m_Element;
        #endregion

        #region Public Members
        /// <summary>
        /// Either obstruction stays null when the node has no matching representation or building
        /// it failed, and every check and property below tolerates that.
        /// </summary>
        public CDEntity HardObstruction; //碰撞度强
        public CDEntity SoftObstruction; //碰撞度 相对弱
        /// <summary>
        /// Set at the end of CheckInterference; candidates already checked are skipped, so a pair
        /// tested from one side is not tested again from the other.
        /// </summary>
        protected bool Checked;
        #endregion

        #region Public Virtual Functions
        protected abstract void BuildHardObstruction();
        protected abstract void BuildSoftObstruction();
        #endregion

        #region Constructor
        protected CDElement() { }
        protected CDElement(NodeObject input)
        {
            Element = input;
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Primitive node types go to CDPrimitive, whose factory never returns null; everything
        /// else goes to the composite factory.
        /// </summary>
        public static CDElement ConvertFrom(NodeObject aElement)
        {
            if (CheckWithinElementTypeList.IsPrimitive(aElement))
                return CDPrimitive.ConvertFrom(aElement);
            else
                return CDComposite.ConvertFrom(aElement);
        }
        /// <summary>
        /// Returns whatever ConvertFrom gives, and only a non-null result is built, so callers can
        /// receive null.
        /// </summary>
        public static CDElement BuildElement(NodeObject aElement, CDComposite parent, ref ClashDetectionContext theCDContext)
        {
            CDElement T = ConvertFrom(aElement);
            if (T != null)
                T.Build(parent, ref theCDContext);
            return T;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Disposes both entities but leaves the fields set, so the obstructions are not usable
        /// after this call.
        /// </summary>
        public virtual void Dispose()
        {
            if (HardObstruction != null)
                HardObstruction.Dispose();
            if (SoftObstruction != null)
                SoftObstruction.Dispose();
        }

        /// <summary>
        /// Resets the obstruction colour to the node's own colour, then adds both entities to model
        /// space tagged with the node's full name.
        /// </summary>
        public virtual  void Show()
        {   
            ObstructionColor = DefaultObstructionColor;

            var obj = new PELRETECObjectData();
            obj.IdDesc = Element.GetFullName();

            if (HardObstruction != null)
                HardObstruction.AddToModelSpace(obj);

            if (SoftObstruction != null)
                SoftObstruction.AddToModelSpace(obj);
        }
        public virtual void Build(CDComposite parent, ref ClashDetectionContext theCDContext)
        {
            // The soft obstruction is built only when soft clashing is enabled, so with soft
            // checks off SoftObstruction stays null for primitives.
            BuildObstructions(theCDContext.Rule.CheckSoftClashing);
            AddToParentOrContext(parent, ref theCDContext);
        }
     
        /// <summary>
        /// Hard candidates are tested first and soft ones second, each list coming from the
        /// context; this element is marked Checked only after both passes.
        /// </summary>
        public virtual void CheckInterference(ref ClashDetectionContext theCDContext)
        {
            if (theCDContext.Rule.CheckHardClashing)
            {
                List<CDElement> hardSelectionSet = theCDContext.SelectHardCrossing(this);
                CheckInterferenceWith(hardSelectionSet, true, ref theCDContext);
            }
            if (theCDContext.Rule.CheckSoftClashing)
            {
                List<CDElement> softSelectionSet = theCDContext.SelectSoftCrossing(this);
                CheckInterferenceWith(softSelectionSet, false, ref theCDContext);
            }
            Checked = true;
        }

        /// <summary>
        /// Dispatches to the hard or the soft pairwise test; CDPrimitive overrides this to add its
        /// ancestor and design-connection filters first.
        /// </summary>
        public virtual void CheckInterferenceWith(CDElement that, bool checkHard, ref ClashDetectionContext theCDContext)
        {
            if (that == null) return;

            if (checkHard)
            {
                CheckHardInterferenceWith(that, ref theCDContext);                
            }
            else
            {
                CheckSoftInterferenceWith(that, ref theCDContext);
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// A candidate is skipped when it is already checked or when its node owns this element's
        /// node, so an element is never tested against its own container.
        /// </summary>
        void CheckInterferenceWith(List<CDElement> selectionSet, bool checkHard, ref ClashDetectionContext theCDContext)
        {
            if (selectionSet != null && selectionSet.Count > 0)
            {
                foreach (CDElement aCDElement in selectionSet)
                {
                    if (aCDElement.Checked)
                        continue;
                    if (IsAncestor(aCDElement.Element, Element))
                        continue;
                    CheckInterferenceWith(aCDElement, checkHard, ref theCDContext);
                }
            }
        }
        /// <summary>
        /// Needs a hard obstruction on both sides; a hit adds one eHard record with this element
        /// first.
        /// </summary>
        void CheckHardInterferenceWith(CDElement that, ref ClashDetectionContext theCDContext)
        {
            if (this.HardObstruction == null || that.HardObstruction == null) return;

            if (this.HardObstruction.IsInterferenceWith(that.HardObstruction))
            {
                theCDContext.Result.CounterForInterferenceCheck++;
                theCDContext.Result.Add(Obstruction.eHard, this, that);
            }
        }
        /// <summary>
        /// Records at most one soft clash per call, trying this hard against that soft first, then
        /// this soft against that hard, then soft against soft.
        /// </summary>
        void CheckSoftInterferenceWith(CDElement that, ref ClashDetectionContext theCDContext)
        {
            if (this.HardObstruction != null && that.SoftObstruction != null
                && this.HardObstruction.IsInterferenceWith(that.SoftObstruction))
            {
                theCDContext.Result.CounterForInterferenceCheck++;
                theCDContext.Result.Add(Obstruction.eSoft, this, that);
            }
            else if (this.SoftObstruction != null)
            {
                // Here the other element's hard body reaches into this element's soft zone, so the
                // record lists that element first.
                if (that.HardObstruction != null && this.SoftObstruction.IsInterferenceWith(that.HardObstruction))
                {
                    theCDContext.Result.CounterForInterferenceCheck++;
                    theCDContext.Result.Add(Obstruction.eSoft, that, this);
                }
                else if (that.SoftObstruction != null && this.SoftObstruction.IsInterferenceWith(that.SoftObstruction))
                {
                    theCDContext.Result.CounterForInterferenceCheck++;
                    theCDContext.Result.Add(Obstruction.eSoft, this, that);
                }
            } 
        }
        #endregion

        #region Override Object Functions
        /// <summary>
        /// Produces "type,id,name" from the node's global type, id and name.
        /// </summary>
        public override String ToString()
        {
            return String.Format("{0},{1},{2}", Element.GetGlobalType(), Element.Id.ToString(), Element.Name);
        }
        #endregion

        #region Function to check the relations between input two Design Object
        /// <summary>
        /// The search starts at the descendant's owner, so a node is never its own ancestor; it
        /// walks owners up to the root.
        /// </summary>
        public static bool IsAncestor(NodeObject ancestor, NodeObject descendant)
        {
            //从子开始往上寻找，看看grand是不是ancestor
            for (NodeObject owner = descendant.Owner; owner != null; owner = owner.Owner)
            {
                if (owner == ancestor)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Both chains include the nodes themselves, so this is true when x and y are the same
        /// node, when one contains the other, or when they share any owner; it compares every pair,
        /// costing depth of x times depth of y.
        /// </summary>
        public static bool IsInTheSameFamily(NodeObject x, NodeObject y)
        {
            for (NodeObject ownerX = x; ownerX != null; ownerX = ownerX.Owner)
            {
                for (NodeObject ownerY = y; ownerY != null; ownerY = ownerY.Owner)
                {
                    if (ownerX == ownerY)
                        return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns the first node on x's own chain, x included, that also lies on y's chain; for x
        /// under B under R and y under B, it returns B, and if x contains y it returns x; null when
        /// the chains never meet.
        /// </summary>
        public static Pelretec.FrameWork.NodeObject GetCommonAncestor(Pelretec.FrameWork.NodeObject x, Pelretec.FrameWork.NodeObject y)
        {
            for (NodeObject ownerX = x; ownerX != null; ownerX = ownerX.Owner)
            {
                for (NodeObject ownerY = y; ownerY != null; ownerY = ownerY.Owner)
                {
                    if (ownerX == ownerY)
                        return ownerX;
                }
            }

            return null;
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Builds the hard obstruction unconditionally and the soft one only on request;
        /// CDPrimitive wraps this to show the result.
        /// </summary>
        protected virtual void BuildObstructions(bool checkSoftClashing)
        {
            BuildHardObstruction();
            if (checkSoftClashing)
                BuildSoftObstruction();
        }
        protected void AddToParentOrContext(CDComposite parent, ref ClashDetectionContext theCDContext)
        {
            // An element goes into its parent composite only when the rule excludes checks within
            // that parent; otherwise, or with no parent, it joins the context directly.
            if (parent != null && theCDContext.Rule.NoCheckWithin(parent))
                parent.Add(this);
            else
                theCDContext.Add(this);
        }
        #endregion

        #region Public Properties
        public Pelretec.FrameWork.NodeObject Element
        {
            get { return m_Element; }
            set { m_Element = value; }
        }

        public ObjectId ElementId
        {
            get { return Element.Id; }
        }
        /// <summary>
        /// Write-only; it colours whichever obstructions exist and ignores a missing one.
        /// </summary>
        public Pelretec.Graphics.GeometricModel.Color ObstructionColor
        {
            set
            {
                if (HardObstruction != null)
                    HardObstruction.Color = value;
                if (SoftObstruction != null)
                    SoftObstruction.Color = value;
            }
        }
        /// <summary>
        /// Nodes that are not design nodes get a default-constructed colour.
        /// </summary>
        public Pelretec.Graphics.GeometricModel.Color DefaultObstructionColor
        {
            get 
            {
                DesignNodeObject d = Element as DesignNodeObject;
                if (d != null)
                {
                    return d.GetColor();
                }

                return new Pelretec.Graphics.GeometricModel.Color();
            }
        }
        /// <summary>
        /// Gives the larger of the two volumes, the one volume that exists, or -1 when there is no
        /// obstruction at all.
        /// </summary>
        public double ObstructionVolume
        {
            get
            {
                if (HardObstruction == null)
                {
                    if (SoftObstruction == null)
                        return -1;
                    return SoftObstruction.Volume;
                }

                if (SoftObstruction == null)
                    return HardObstruction.Volume;
                return Math.Max(HardObstruction.Volume,
                    SoftObstruction.Volume);
            }
        }
        /// <summary>
        /// Write-only; sets the erased flag on each existing obstruction.
        /// </summary>
        public bool IsObstructionErased
        {
            set
            {
                if (HardObstruction != null)
                    HardObstruction.IsErased = value;
                if (SoftObstruction != null)
                    SoftObstruction.IsErased = value;
            }
        }
        /// <summary>
        /// Write-only; sets visibility on each existing obstruction.
        /// </summary>
        public bool ObstructionVisible
        {
            set
            {
                if (HardObstruction != null)
                    HardObstruction.Visible = value;
                if (SoftObstruction != null)
                    SoftObstruction.Visible = value;
            }
        }
        /// <summary>
        /// Starts from an empty extents value and grows it by each existing obstruction, so an
        /// element without obstructions yields the empty extents.
        /// </summary>
        public GeExtents3d GeometricExtents
        {
            get
            {
                GeExtents3d result = GeExtents3d.Empty;
                if (HardObstruction != null)
                    result.Add(HardObstruction.GeometricExtents);
                if (SoftObstruction != null)
                    result.Add(SoftObstruction.GeometricExtents);
                return result;
            }
        }
        #endregion

        #region IComparable<CDElement> 成员
        /// <summary>
        /// Sorts descending by volume and puts null after any element; volumes 10 and 4 give -1, so
        /// the larger comes first, and two elements with no obstructions (both -1) compare equal.
        /// </summary>
        public int CompareTo(CDElement other)
        {
            if (other == null)
                return -1;
            if (other == this)
                return 0;
            double maxVolume = this.ObstructionVolume;
            double otherVolume = other.ObstructionVolume;
            if (otherVolume == maxVolume)
                return 0;
            if (maxVolume > otherVolume)
                return -1;
            return 1;
        }
        #endregion

        #region Protected Static Members
        /// <summary>
        /// Shared by every instance; the hard and soft filters differ only in their
        /// ObstructionFilter arguments and use the same RepresentationModeFilter.
        /// </summary>
        protected static IPrimitiveFilter PrimitiveFilterForHardObstruction = new AndPrimitiveFilter(new ObstructionFilter(false, false, true),
            new RepresentationModeFilter(false, true));
        protected static IPrimitiveFilter PrimitiveFilterForSoftObstruction = new AndPrimitiveFilter(new ObstructionFilter(false, true, false),
            new RepresentationModeFilter(false, true));
        #endregion
    }

    /// <summary>
    /// Leaf element built straight from a node's graphic representation; subclasses can exempt
    /// design-connected pairs by overriding CheckDesignRelationsWith.
    /// </summary>
    public class CDPrimitive : CDElement
    {
        #region Constructors
        public CDPrimitive(NodeObject theElement) : base(theElement) { }
        #endregion

        #region Static Functions
        /// <summary>
        /// The first matching type wins, in the order pipe component, branch end component, nozzle;
        /// any other node becomes a plain CDPrimitive.
        /// </summary>
        public static CDPrimitive ConvertFrom(NodeObject aElement)
        {
            PipeComponent aPC = aElement as PipeComponent;
            if (aPC != null)
            {
                return new CDPipeComponent(aPC);
            }

            BranchEndComponent aComp = aElement as BranchEndComponent;
            if (aComp != null)
            {
                return new CDBranchEnd(aComp);
            }

            DesNozzle aNozzle = aElement as DesNozzle;
            if (aNozzle != null)
            {
                return new CDNozzle(aNozzle);
            }            

            return new CDPrimitive(aElement);
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Sealed so every primitive pair passes through the same filters; a composite partner gets
        /// the call with roles swapped, and a primitive partner is tested only when the rule checks
        /// within the common ancestor and the pair is not connected by design.
        /// </summary>
        public override sealed void CheckInterferenceWith(CDElement that, bool checkHard, ref ClashDetectionContext theCDContext)
        {
            if (that == null) return;

            CDComposite cdTail = that as CDComposite;
            if (cdTail != null)
            {
                that.CheckInterferenceWith(this, checkHard, ref theCDContext);
            }
            else
            {
                //如果两个物体的共有祖先没有被检查过的话，直接返回，不做碰撞设置
                NodeObject commonAncestor = GetCommonAncestor(Element, that.Element);
                // A null common ancestor means the nodes share no owner, and such pairs are always
                // tested.
                if (commonAncestor != null && !theCDContext.Rule.CheckWithin(commonAncestor))
                {
                    return;
                }

                if (CheckDesignRelationsWith(that))
                    return;
               
                base.CheckInterferenceWith(that, checkHard, ref theCDContext);                
            }
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Shows the obstructions right after building them; any exception, including one from
        /// Show, is swallowed, and Build still registers the element afterwards.
        /// </summary>
        protected override void BuildObstructions(bool checkSoftClashing)
        {
            try
            {
                base.BuildObstructions(checkSoftClashing);
                Show();
            }
            catch (Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Only nodes that can draw themselves get an obstruction; a null representation or an
        /// exception leaves HardObstruction unset.
        /// </summary>
        protected override void BuildHardObstruction()
        {
            try
            {
                IDraw aDraw = Element as IDraw;
                if (aDraw != null)
                {
                    IGrEntity aEntity = aDraw.GetGraphicRepresentation(PrimitiveFilterForHardObstruction);
                    if (aEntity != null)
                        HardObstruction = new CDEntity(aEntity);
                }
            }
            catch (Exception)
            {
            	//ignore                
            }
        }
        /// <summary>
        /// Same as the hard build but with the soft filter; failures leave SoftObstruction unset.
        /// </summary>
        protected override void BuildSoftObstruction()
        {
            try
            {
                IDraw aDraw = Element as IDraw;
                if (aDraw != null)
                {
                    IGrEntity aEntity = aDraw.GetGraphicRepresentation(PrimitiveFilterForSoftObstruction);
                    if (aEntity != null)
                        SoftObstruction = new CDEntity(aEntity);
                }
            }
            catch (Exception)
            {
            	//ignore                
            }
        }
        #endregion

        #region Virtual Functions
        /// <summary>
        /// Returning true exempts the pair from geometric checks; the plain primitive exempts
        /// nothing.
        /// </summary>
        protected virtual bool CheckDesignRelationsWith(CDElement that)
        {
            return false;
        }
        #endregion
    }

    public class CDPipeComponent : CDPrimitive
    {
        #region Constructors
        public CDPipeComponent(NodeObject theElement) : base(theElement) { }
        #endregion

        #region Protected Functions
        /// <summary>
        /// A branch-end partner is tried first, using its own rules against this component; since a
        /// branch end is also a pipe component, the generic component test then applies to it as
        /// well, and nozzles use their own check.
        /// </summary>
        protected override bool CheckDesignRelationsWith(CDElement that)
        {
            CDBranchEnd cdBranchEnd = that as CDBranchEnd;
            if (cdBranchEnd != null && cdBranchEnd.CheckDesignRelationsWithPipeComponent(this))
            {
                return true;
            }

            CDPipeComponent cdPipeComponent = that as CDPipeComponent;
            if (cdPipeComponent != null && CheckDesignRelationsWithPipeComponent(cdPipeComponent))
            {
                return true;
            }            

            CDNozzle cdNozzle = that as CDNozzle;
            if (cdNozzle != null && cdNozzle.CheckDesignRelationsWithPipeComponent(this))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Virtual Functions
        /// <summary>
        /// Components in different branches count as connected when one is the other branch's Href
        /// target and the other is that branch's first component, or its Tref target and last
        /// component; in the same branch only direct neighbours count, so indices 3 and 4 are
        /// exempt but 3 and 5 are not.
        /// </summary>
        public virtual bool CheckDesignRelationsWithPipeComponent(CDPipeComponent that)
        {
            Branch ownerX = OwningBranch;
            Branch ownerY = that.OwningBranch;
            if (ownerX != ownerY)
            {
                if (ElementId == ownerY.Href && that.IsFirstInBranch)
                    return true;
                if (ElementId == ownerY.Tref && that.IsLastInBranch)
                    return true;
                if (that.ElementId == ownerX.Href && IsFirstInBranch)
                    return true;
                if (that.ElementId == ownerX.Tref && IsLastInBranch)
                    return true;
            }
            else if (Math.Abs(ownerX.GetSubObjectIndex(Element) - ownerX.GetSubObjectIndex(that.Element)) == 1)
                return true;
            return false;
        }
        #endregion

        #region Public Enums
        /// <summary>
        /// The first branch's bits sit at 1 and 16 and the second's at 256 and 4096, so each
        /// combined value is an OR, for example HeadToTail = 1 | 4096 = 4097.
        /// </summary>
        [Flags]
        public enum ConnectionStatus
        {
            None = 0,
            FirstHead = 1,
            FirstTail = 16,
            SecondHead = 256,
            SecondTail = 4096,
            HeadToHead = 257,
            HeadToTail = 4097,
            TailToHead = 272,
            TailToTail = 4112
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Tests X's head reference before its tail reference; when X's Href is Y, the result is
        /// HeadToHead if Y's Href points back at X and HeadToTail otherwise, and the Tref case
        /// follows the same pattern.
        /// </summary>
        public static ConnectionStatus GetConnectionStatus(Branch branchX, Branch branchY)
        {
            if (branchX == null || branchY == null)
                return ConnectionStatus.None;

            if (branchX.Href == branchY.Id)
            {
                if (branchY.Href == branchX.Id)
                    return ConnectionStatus.HeadToHead;
                else
                    return ConnectionStatus.HeadToTail;
            }
            if (branchX.Tref == branchY.Id)
            {
                if (branchY.Href == branchX.Id)
                    return ConnectionStatus.TailToHead;
                else
                    return ConnectionStatus.TailToTail;
            }

            return ConnectionStatus.None;
        }
        /// <summary>
        /// Gives FirstHead when the branch's Href is the component and FirstTail when its Tref is,
        /// Href winning if both match; the Second bits are never set here.
        /// </summary>
        public static ConnectionStatus GetConnectionStatus(Branch aBranch, NodeObject aPipeComponent)
        {
            if (aBranch == null || aPipeComponent == null)
                return ConnectionStatus.None;

            if (aBranch.Href == aPipeComponent.Id)
                return ConnectionStatus.FirstHead;
            if (aBranch.Tref == aPipeComponent.Id)
                return ConnectionStatus.FirstTail;

            return ConnectionStatus.None;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Compares against the branch's first sub-object; an empty branch yields null there, so
        /// this is false.
        /// </summary>
        public bool IsFirstInBranch
        {
            get { return Element == FirstPipeComponentOfOwningBranch; }
        }
        public bool IsLastInBranch
        {
            get { return Element == LastPipeComponentOfOwningBranch; }
        }
        /// <summary>
        /// Assumes the node is owned by a Branch, since OwningBranch is used without a null check.
        /// </summary>
        public NodeObject FirstPipeComponentOfOwningBranch
        {
            get
            {
                if (OwningBranch.SubObjects.Count > 0)
                    return OwningBranch.SubObjects[0];
                else
                    return null;
            }
        }
        public NodeObject LastPipeComponentOfOwningBranch
        {
            get
            {
                if (OwningBranch.SubObjects.Count > 0)
                    return OwningBranch.SubObjects[OwningBranch.SubObjects.Count - 1];
                else
                    return null;
            }
        }
        /// <summary>
        /// Head and tail are the branch's end components, as distinct from its first and last
        /// sub-objects used above.
        /// </summary>
        public BranchEndComponent HeadOfOwningBranch
        {
            get { return OwningBranch.GetBranchHead(); }
        }
        public BranchEndComponent TailOfOwningBranch
        {
            get { return OwningBranch.GetBranchTail(); }
        }
        /// <summary>
        /// True when the owning branch's Href is the given node's id; null input gives false.
        /// </summary>
        public bool IsOwningBranchHeadConnectTo(NodeObject aPipeComponentOrBranch)
        {
            if (aPipeComponentOrBranch == null)
                return false;
            else
                return OwningBranch.Href == aPipeComponentOrBranch.Id;
        }
        public bool IsOwningBranchTailConnectTo(NodeObject aPipeComponentOrBranch)
        {
            if (aPipeComponentOrBranch == null)
                return false;
            else
                return OwningBranch.Tref == aPipeComponentOrBranch.Id;
        }
        /// <summary>
        /// Null when the node's owner is not a Branch.
        /// </summary>
        public Branch OwningBranch
        {
            get { return Element.Owner as Branch; }
        }
        #endregion
    }
    /// <summary>
    /// A branch's head or tail end component, which connects through its branch's Href/Tref and
    /// sits next to the branch's first or last sub-object.
    /// </summary>
    public sealed class CDBranchEnd : CDPipeComponent
    {
        #region Constructors
        public CDBranchEnd(NodeObject theElement) : base(theElement) { }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Tried in order against a branch end, any pipe component (branch ends included), then a
        /// nozzle; the first relation found exempts the pair.
        /// </summary>
        protected override bool CheckDesignRelationsWith(CDElement that)
        {
            CDBranchEnd cdBranchEnd = that as CDBranchEnd;
            if (cdBranchEnd != null && CheckDesignRelationsWithBranchEnd(cdBranchEnd))
            {
                return true;
            }

            CDPipeComponent cdPipeComponent = that as CDPipeComponent;
            if (cdPipeComponent != null && CheckDesignRelationsWithPipeComponent(cdPipeComponent))
            {
                return true;
            }

            CDNozzle cdNozzle = that as CDNozzle;
            if (cdNozzle != null && cdNozzle.CheckDesignRelationsWithBranchEnd(this))
            {
                return true;
            }
            
            return false;
        }
        #endregion

        #region Virtual Functions
        /// <summary>
        /// Across branches, this end is connected when it is its branch's head and the branch Href
        /// is the component, or the tail and the Tref is; within one branch, a head is connected to
        /// the first component and a tail to the last.
        /// </summary>
        public override bool CheckDesignRelationsWithPipeComponent(CDPipeComponent that)
        {
            Branch ownerX = OwningBranch;
            Branch ownerY = that.OwningBranch;
            if (ownerX != ownerY)
            {
                if (IsHeadOfOwningBranch && ownerX.Href == that.ElementId)
                    return true;
                if (IsTailOfOwningBranch && ownerX.Tref == that.ElementId)
                    return true;
            }
            else
            {
                if (IsHeadOfOwningBranch && that.IsFirstInBranch)
                    return true;
                if (IsTailOfOwningBranch && that.IsLastInBranch)
                    return true;
            }

            return false;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Connected when the two ends join through their branch references, when this end's branch
        /// refers to the other branch's first component, or when the other end's branch refers to
        /// this branch's first component.
        /// </summary>
        public bool CheckDesignRelationsWithBranchEnd(CDBranchEnd that)
        {
            ConnectionStatus cs = GetConnectionStatusWith(that);
            if (cs != ConnectionStatus.None)
                return true;
            cs = GetConnectionStatusWith(that.FirstPipeComponentOfOwningBranch);
            if (cs != ConnectionStatus.None)
                return true;
            cs = that.GetConnectionStatusWith(FirstPipeComponentOfOwningBranch);
            if (cs != ConnectionStatus.None)
                return true;
            return false;
        }
        /// <summary>
        /// Keeps FirstHead only if this element is its branch's head and FirstTail only if it is
        /// the tail; for example a branch whose Href is the node gives FirstHead, which is dropped
        /// when this element is the tail end.
        /// </summary>
        public ConnectionStatus GetConnectionStatusWith(NodeObject that)
        {
            ConnectionStatus cs = CDPipeComponent.GetConnectionStatus(OwningBranch, that);
            if (cs == ConnectionStatus.FirstHead && IsHeadOfOwningBranch)
                return cs;
            if (cs == ConnectionStatus.FirstTail && IsTailOfOwningBranch)
                return cs;
            return ConnectionStatus.None;
        }
        /// <summary>
        /// Branch-level status first, then each side must be the matching end: for HeadToTail
        /// (4097) with this a head and that a tail, cs1 = 1 and cs2 = 4096, giving 4097; if that
        /// were a head, cs2 stays None and the result is None.
        /// </summary>
        public ConnectionStatus GetConnectionStatusWith(CDBranchEnd that)
        {
            ConnectionStatus theOne = CDPipeComponent.GetConnectionStatus(OwningBranch, that.OwningBranch);
            if (theOne == ConnectionStatus.None)
                return theOne;

            ConnectionStatus cs1 = ConnectionStatus.None;
            ConnectionStatus cs2 = ConnectionStatus.None;
            if (IsHeadOfOwningBranch && ((theOne & ConnectionStatus.FirstHead) != 0))
                cs1 |= ConnectionStatus.FirstHead;
            else if (IsTailOfOwningBranch && ((theOne & ConnectionStatus.FirstTail) != 0))
                cs1 |= ConnectionStatus.FirstTail;
            if (that.IsHeadOfOwningBranch && ((theOne & ConnectionStatus.SecondHead) != 0))
                cs2 |= ConnectionStatus.SecondHead;
            else if (that.IsTailOfOwningBranch && ((theOne & ConnectionStatus.SecondTail) != 0))
                cs2 |= ConnectionStatus.SecondTail;
            if (cs1 != ConnectionStatus.None && cs2 != ConnectionStatus.None)
                return cs1 | cs2;
            return ConnectionStatus.None;
        }
        #endregion

        #region Private Properties
        BranchEndComponent BranchEnd
        {
            get { return Element as BranchEndComponent; }
        }
        #endregion

        #region Public Properties
        public bool IsHeadOfOwningBranch
        {
            get { return Element == HeadOfOwningBranch; }
        }
        public bool IsTailOfOwningBranch
        {
            get { return Element == TailOfOwningBranch; }
        }
        #endregion
    }
    /// <summary>
    /// Nozzle element; it is exempt from clashes with the first or last component, or the end, of a
    /// branch whose Href or Tref points at the nozzle.
    /// </summary>
    public sealed class CDNozzle : CDPrimitive
    {
        #region Constructors
        public CDNozzle(NodeObject theElement) : base(theElement) { }
        #endregion

        #region Protected Functions
        /// <summary>
        /// The branch-end test runs before the pipe-component test because a branch end also
        /// matches CDPipeComponent.
        /// </summary>
        protected override bool CheckDesignRelationsWith(CDElement that)
        {
            CDBranchEnd cdBranchEnd = that as CDBranchEnd;
            if (cdBranchEnd != null && CheckDesignRelationsWithBranchEnd(cdBranchEnd))
            {
                return true;
            }

            CDPipeComponent cdPipeComponent = that as CDPipeComponent;
            if (cdPipeComponent != null && CheckDesignRelationsWithPipeComponent(cdPipeComponent))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Connected when the component's branch starts at this nozzle and the component is first
        /// in it, or ends at this nozzle and the component is last.
        /// </summary>
        public bool CheckDesignRelationsWithPipeComponent(CDPipeComponent that)
        {
            Branch owner = that.OwningBranch;
            if (owner.Href == ElementId && that.IsFirstInBranch)
                return true;
            if (owner.Tref == ElementId && that.IsLastInBranch)
                return true;
            return false;
        }
        /// <summary>
        /// Same rule as for components, but using the end's head or tail role instead of first or
        /// last position.
        /// </summary>
        public bool CheckDesignRelationsWithBranchEnd(CDBranchEnd that)
        {
            Branch owner = that.OwningBranch;
            if (owner.Href == ElementId && that.IsHeadOfOwningBranch)
                return true;
            if (owner.Tref == ElementId && that.IsTailOfOwningBranch)
                return true;
            return false;
        }
        #endregion

        #region Private Properties
        DesNozzle Nozzle
        {
            get { return Element as DesNozzle; }
        }
        #endregion
    }
}
