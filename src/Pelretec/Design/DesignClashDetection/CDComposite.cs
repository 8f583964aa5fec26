/*
 * Models one node of a clash-detection tree that owns child elements and passes work on to them.
 * Build walks the node's sub-objects through CDElement.BuildElement with this node as parent, then
 * may run the base build. Checks, display and disposal loop over Children, and the hard and soft
 * obstructions are merged from the children's entities into one entity set.
 */
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using System.Windows.Forms;

namespace Pelretec.Design.DesignClashDetection
{
    public class CDComposite: CDElement
    {
        /// <summary>
        /// Filled through Add; the order of adding is the order every loop below follows.
        /// </summary>
        List<CDElement> Children = new List<CDElement>();
        public CDComposite(NodeObject theElement):base(theElement)
        {
        }
        /// <summary>
        /// Picks the subclass from the node's global type: "BRAN" gives a CDBranch, any other type
        /// a plain CDComposite.
        /// </summary>
        static public CDComposite ConvertFrom(NodeObject aElement)
        {
            if (aElement.GetGlobalType() == "BRAN")
            {
                return new CDBranch(aElement);
            }
            return new CDComposite(aElement);
        }
        public void Add(CDElement child)
        {
            Children.Add(child);
        }
        public override void Dispose()
        {
            foreach (CDElement child in Children)
            {
                child.Dispose();
            }
        }
        public override void Show()
        {
            foreach (CDElement child in Children)
            {
                child.Show();
            }
        }
        public override void Build(CDComposite parent, ref ClashDetectionContext theCDContext)
        {
            // Sub-objects are processed before the base build, so whatever they set up on this
            // node already exists when the base build runs.
            foreach (NodeObject subobj in Element.SubObjects)
            {
                CDElement.BuildElement(subobj, this, ref theCDContext);
            }
            // The base build runs only when the rule's NoCheckWithin returns true for this
            // composite.
            if (theCDContext.Rule.NoCheckWithin(this))
                base.Build(parent, ref theCDContext);
        }
        public override void CheckInterference(ref ClashDetectionContext theCDContext)
        {
            foreach (CDElement child in Children)
            {
                child.CheckInterference(ref theCDContext);
            }
            // Set only after every child has run its own check.
            Checked = true;
        }
        public override void CheckInterferenceWith(CDElement that, bool checkHard, ref ClashDetectionContext theCDContext)
        {
            // A null target ends the call before any child is visited.
            if (that == null)
                return;
            foreach (CDElement child in Children)
            {
                child.CheckInterferenceWith(that, checkHard, ref theCDContext);
            }
        }
        protected override void BuildHardObstruction()
        {
            // Only children whose hard obstruction and its entity are both non-null are collected.
            GrEntitySet hardEntitySet = new GrEntitySet();
            foreach(CDElement child in Children)
            {
                if(child.HardObstruction!=null && child.HardObstruction.Entity!=null)
                    hardEntitySet.Items.Add(child.HardObstruction.Entity);

            }
            // With nothing collected, HardObstruction keeps its previous value instead of getting
            // an empty set.
            if (hardEntitySet.Items.Count > 0)
                HardObstruction = new CDEntity(hardEntitySet);
        }
        protected override void BuildSoftObstruction()
        {
            GrEntitySet softEntitySet = new GrEntitySet();
            foreach (CDElement child in Children)
            {
                if (child.SoftObstruction != null && child.SoftObstruction.Entity != null)
                    softEntitySet.Items.Add(child.SoftObstruction.Entity);
            }
            // Same rule as the hard case: with nothing collected, SoftObstruction keeps its
            // previous value.
            if (softEntitySet.Items.Count > 0)
                SoftObstruction = new CDEntity(softEntitySet);
        }
    }
}
