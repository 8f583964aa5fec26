/*
 * Represents a pipe branch in clash detection as a composite that holds the elements built from
 * the branch's head and tail end components.
 */
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricModel;
using System.Windows.Forms;

namespace Pelretec.Design.DesignClashDetection
{
    public sealed class CDBranch : CDComposite
    {
        #region Constructors
        public CDBranch(NodeObject theElement) : base(theElement) { }
        #endregion

        #region Public Functions
        public override void Build(CDComposite parent, ref ClashDetectionContext theCDContext)
        {
            // Each end is built with this branch's own parent rather than with this composite, so
            // a primitive end's Build also registers it with that parent or with the context,
            // besides the Add here; base.Build runs only after both ends are in place.
            CDElement T = CDElement.BuildElement(Branch.GetBranchHead(), parent, ref theCDContext);
            Add(T);
            T = CDElement.BuildElement(Branch.GetBranchTail(), parent, ref theCDContext);
            Add(T);

            base.Build(parent, ref theCDContext);
        }
        #endregion

        #region Private Properties
        Branch Branch
        {
            get { return Element as Branch; }
        }
        #endregion
    }
}
