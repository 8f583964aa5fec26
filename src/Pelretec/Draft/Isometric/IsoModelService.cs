/*
 * Builds an isometric model from design pipes and branches. Each branch is walked from head to
 * tail, and every tube component is copied into an IsoPipeComponentWithTube that carries its key
 * points, symbol key, spec and context. Once a pipe's branches exist, ConnectBranch links the
 * head, the tail and, optionally, the inner components to what their design counterparts
 * reference. It either pairs two iso components inside the same IsoPipe or attaches an IsoConnect
 * whose link text comes from the dimension spec's branch-end expressions. Last, each component
 * goes through a PipeComponentDragServicer built from the shared spec, scale and symbol manager.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Draft.Specification;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Draft.Symbol;
using Pelretec.Catalogue.CatalogueDomain;
using Category = Pelretec.Catalogue.CatalogueDomain.Category;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using RalriNo;

namespace Pelretec.Draft.Isometric
{   
    class IsoModelService
    {
        /// <summary>
        /// Loaded once in the constructor from the spec's symbol file and handed to every drag
        /// servicer.
        /// </summary>
        private SymbolManager m_SymbolManager;
        private DraftSpec m_Spec;
        /// <summary>
        /// Passed unchanged to each drag servicer; the constructor always replaces the 1.0 default.
        /// </summary>
        private double m_dScale = 1.0;
        /// <summary>
        /// Branch is tested before Pipe, and any other node is recursed into through its
        /// SubObjects, with the results flattened into one list in input order. For example, a
        /// container holding a Pipe and then a Branch yields [IsoPipe, IsoBranch].
        /// </summary>
        public List<IsoNodeObject> Create(IList<NodeObject> list)
        {
            var isoPipeList = new List<IsoNodeObject>();
            foreach (var node in list)
            {
                if(node is Branch)
                {
                    isoPipeList.Add(Create(node as Branch));
                }
                else if(node is Pipe)
                {
                    isoPipeList.Add(Create(node as Pipe));
                }
                else
                {
                    // Recursion flattens nested containers, so the caller gets one level of pipes
                    // and branches.
                    isoPipeList.AddRange( Create(node.SubObjects));
                }
            }
            return isoPipeList;
        }
        public IsoModelService(DraftSpec spec,double dScale)
        {
            m_Spec = spec;
            m_dScale = dScale;
            m_SymbolManager = new SymbolManager();
            // Symbols must be loaded before any Create call, because the drag servicers use this
            // manager.
            m_SymbolManager.LoadSymbolsASC(spec.DimsionSpec.SymbolFile);
            if (m_SymbolManager == null)
            {
                throw new Exception("自定义符号文件不存在或者不正确");
            }
        }
        /// <summary>
        /// The passes run in order: build every branch, then connect, then adjust. Connecting looks
        /// peers up by full name, so all branches must already be in the IsoPipe.
        /// </summary>
        public IsoPipe Create(Pipe pipe)
        {
            var isoPipe = new IsoPipe();
            foreach (Branch branch in pipe.SubObjects)
            {
                isoPipe.Add(CreateIsoBranch(branch));
            }
            ConnectBranch(isoPipe, pipe);
            foreach (IsoBranch item in isoPipe.SubObjects)
            {
                AdjuestPipeComponent(item);
            }
            return isoPipe;
        }
        /// <summary>
        /// The branch is placed in a throwaway IsoPipe so that component.Owner.Owner resolves
        /// during connection. Because only this branch is present, references into other branches
        /// get an IsoConnect rather than a direct pairing.
        /// </summary>
        public IsoBranch Create(Branch branch)
        {
            var isoBranch = CreateIsoBranch(branch);
            var pipe = new IsoPipe();
            pipe.Add(isoBranch);
            ConnectBranch(isoBranch, branch);
            AdjuestPipeComponent(isoBranch);
            return isoBranch;
        }
        void AdjuestPipeComponent(IsoBranch branch)
        {
            PipeComponentDragServicer servicer;
            foreach (IsoPipeComponentWithTube item in branch.SubObjects)
            {
                // A new servicer is built for each component, so no drag state carries from one
                // component to the next.
                servicer = new PipeComponentDragServicer(m_Spec,m_dScale,m_SymbolManager);
                servicer.Drag(item);
            }
        }
        /// <summary>
        /// Each expression is evaluated against the same context. Empty or failed results are
        /// dropped, so the returned list can be shorter than expList.
        /// </summary>
        List<string> TryParse(List<string> expList, BaseContextHandleStrategy context)
        {
            var strList = new List<string>();
            string str;
            foreach (var exp in expList)
            {
                str = TryParse(exp, context);
                if (!string.IsNullOrEmpty(str))
                {
                    strList.Add(str);
                }
            }
            return strList;
        }
        /// <summary>
        /// A parse failure is reported through ErrorManager and turned into null, which the list
        /// overload then skips.
        /// </summary>
        string TryParse(string strExp , BaseContextHandleStrategy context)
        {
            try
            {
                return (string)ExpParser.ParseExp(strExp, context);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return null;
        }
        /// <summary>
        /// There are four cases: no reference, a nozzle, a component or branch end found in the
        /// same IsoPipe (a two-way link), and one outside it (an IsoConnect built from the end-info
        /// expressions).
        /// </summary>
        void ConnectPipeComponent(IsoPipeComponent srcConnect,NodeObject refObj)
        {
            var dimensionSpec = m_Spec.DimsionSpec;
            var endInfo = dimensionSpec.GetBranchEndInfo();
            if (refObj == null)
            {
                // With no reference, a synthetic end of type "NULL" carries the component's first
                // point, so the end-info expressions still have a context to evaluate.
                var end = new NullBranchEnd();
                end.Type = "NULL";
                end.PointList.Add( srcConnect.GetPoint(0));
                var connect = new IsoConnect();
                connect.LinkInfo = TryParse(endInfo, end.GetContext());
                srcConnect.Connect = connect;
                return;
            }
            if (refObj is DesNozzle)
            {
                var connect = new IsoConnect();
                connect.LinkInfo = TryParse(endInfo, refObj.GetContext());
                srcConnect.Connect = connect;
                return;
            }
            if (refObj is BranchEndComponent || refObj is PipeComponent)
            {
                // The referenced object's owning branch and the object itself are found by full
                // name, which matches the IdName given in CreateIsoBranch and
                // CreateIsoPipeComponent.
                var refBranch = refObj.Owner as Branch;
                var isoBranch = srcConnect.Owner as IsoBranch;
                var isoPipe = isoBranch.Owner as IsoPipe;
                if (isoPipe != null)
                {
                    var srcBranch = isoPipe[refBranch.GetFullName()] as IsoBranch;
                    if (srcBranch != null)
                    {
                        var srcComponent = srcBranch[refObj.GetFullName()]
                            as IsoPipeComponentWithTube;
                        if (srcComponent != null)
                        {
                            // The link is set on both sides, so each component can reach the
                            // other.
                            srcConnect.Connect = srcComponent;
                            srcComponent.Connect = srcConnect;
                            return;
                        }
                    }
                    else
                    {
                        // The referenced branch is not in this IsoPipe, so it is described as text
                        // instead of linked.
                        var connect = new IsoConnect();
                        connect.LinkInfo = TryParse(endInfo, refObj.GetContext());
                        srcConnect.Connect = connect;
                        return;
                    }
                }
                else
                {
                    var connect = new IsoConnect();
                    connect.LinkInfo = TryParse(endInfo, refObj.GetContext());
                    srcConnect.Connect = connect;
                }
            }
        }
        void ConnectBranch(IsoPipe isoPipe, Pipe pipe)
        {
            IsoBranch isoBranch;
            foreach (Branch branch in pipe.SubObjects)
            {
                // Branches with no matching IsoBranch are skipped.
                isoBranch = isoPipe[branch.GetFullName()] as IsoBranch;
                if (isoBranch != null)
                {
                    ConnectBranch(isoBranch, branch);
                }
            }
        }
        void ConnectBranch(IsoBranch isoBranch, Branch branch)
        {
            IsoPipeComponentWithTube isoSrcComponent = isoBranch.GetBranchHead();
            DesignComponent refObj = branch.GetBranchHead().RefObject;
            ConnectPipeComponent(isoSrcComponent, refObj);
            // Inner components are connected only when the spec asks for linked-branch info; the
            // head and tail are always connected.
            if (m_Spec.DimsionSpec.CanShowLinkedBranchInfo)
            {
                foreach (PipeComponent component in branch.SubObjects)
                {
                    refObj = component.RefObject;
                    if (refObj != null)
                    {
                        isoSrcComponent = isoBranch[component.GetFullName()]
                            as IsoPipeComponentWithTube;
                        ConnectPipeComponent(isoSrcComponent, refObj);
                    }
                }
            }
            
            isoSrcComponent = isoBranch.GetBranchTail();
            refObj = branch.GetBranchTail().RefObject;
            ConnectPipeComponent(isoSrcComponent, refObj);
        }
        /// <summary>
        /// Precedence is the spco's detail-text Skey, then the category detail-text Skey, then the
        /// category's own Skey. A null spco gives null, and an spco without a catalogue component
        /// throws.
        /// </summary>
        string GetSymbolKey(Spco spco)
        {
            String strSymbolRef = null;
            if (spco != null)
            {
                DetailText text = spco.Detailtext;
                if (text != null && text.Skey != null && text.Skey != string.Empty)
                {
                    strSymbolRef = text.Skey;
                }
                else
                {
                    CatalogueComponent cataComp = spco.CatalogueComponent;
                    if (cataComp == null)
                    {
                        string strError = string.Format("引用规范{0}{1}不存在元件库的引用",
                            spco.Name, spco.Id);
                        throw new Exception(strError);
                    }
                    Category cata = cataComp.Owner as Category;
                    text = cata.GetDetailText();
                    if (text != null && text.Skey != null && text.Skey != string.Empty)
                    {
                        strSymbolRef = text.Skey;
                    }
                    else
                    {
                        strSymbolRef = cata.Skey;
                    }
                }
            }
            return strSymbolRef;
        }
        IsoPipeComponent CreateIsoPipeComponent(ITubeComponent tubeComp)
        {
            // Flags and shop settings are copied for both the component and its tube.
            IsoPipeComponentWithTube component = new IsoPipeComponentWithTube();
            component.Type = tubeComp.Type;
            component.Arrive = tubeComp.Arrive;
            component.Leave = tubeComp.Leave;
            component.Shop = tubeComp.Shop;
            component.CanStatic = tubeComp.CanStaticalComp;

            component.Tube.Shop = tubeComp.TubeShop;
            component.Tube.CanStatic = tubeComp.CanStaticalTube;
            
            // The full name becomes IdName, which is the key ConnectPipeComponent and
            // ConnectBranch use for lookups through the indexers.
            component.IdName = (tubeComp as DesignComponent).GetFullName();
            if (tubeComp is PipeComponent)
            {
                component.SymbolKey = GetSymbolKey((tubeComp as PipeComponent).GetSpco());
                
                var set = (tubeComp as IPPointComponent).GetPointSet();
                foreach (var item in set)
                {
                    // KeyPoints and VirtualKeyPoints each get their own Clone of every point in
                    // the set.
                    component.KeyPoints.Add(item.Clone() );
                    component.VirtualKeyPoints.Add(item.Clone());
                }

                component.Spco = (tubeComp as PipeComponent).GetSpco();
                component.Context = tubeComp.GetContext();
                component.Tube.Spco = (tubeComp as PipeComponent).Tube.GetSpco();
                component.Tube.Context = tubeComp.Tube.GetContext();
                component.AttachType = (tubeComp as PipeComponent).Attype;
            }
            else if (tubeComp is BranchEndComponent)
            {
                // A branch end contributes three key points in a fixed order: point 0, then the
                // arrive point, then the leave point.
                BranchEndComponent end = tubeComp as BranchEndComponent;
                GmPPoint point = end.GetPoint(0);
                component.KeyPoints.Add(point.Clone());
                component.VirtualKeyPoints.Add(point.Clone());

                point = end.GetArrivePoint();
                component.KeyPoints.Add(point.Clone());
                component.VirtualKeyPoints.Add(point.Clone());

                point = end.GetLeavePoint();
                component.KeyPoints.Add(point.Clone());
                component.VirtualKeyPoints.Add(point.Clone());
                
                component.Tube.Spco = (tubeComp as BranchEndComponent).Tube.GetSpco();
            }
            return component;
        }
        /// <summary>
        /// The head is added first, then Next is followed until the tail has been added. The
        /// do-while therefore always appends at least one component after the head, and the tail is
        /// included.
        /// </summary>
        IsoBranch CreateIsoBranch(Branch branch)
        {
            IsoBranch isoBranch = new IsoBranch();
            isoBranch.IdName = branch.GetFullName();
            isoBranch.NavigationName = branch.GetNavigationName();
            ITubeComponent tubeComp =
                 branch.GetBranchHead();
            isoBranch.Add(CreateIsoPipeComponent(tubeComp));
            do
            {
                tubeComp = branch.Next(tubeComp);
                isoBranch.Add(CreateIsoPipeComponent(tubeComp));
            } while (tubeComp != branch.GetBranchTail());
            return isoBranch;
        }
    }
}
