using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Design.DesignTransaction;

namespace Pelretec.PipeTransaction.BranchOrientation
{
    /// <summary>
    /// 分支-拖动轮廓：the BranchMoveClearance dialog for the drag command. The new position of the end
    /// is worked out the same way, but the end is dragged (DragElementAction, as BranchDragDistance
    /// does: the elements connected to it follow) instead of moved alone.
    /// </summary>
    public class BranchDragClearance : BranchMoveClearance
    {
        public BranchDragClearance(Pelretec.FrameWork.NodeObject node)
            : base(node)
        {
            Text = "分支-拖动轮廓";
        }

        protected override void Perform(Branch clone_node, int ht, ITubeComponent cloneItc, GePoint3d OutPos)
        {
            BranchEndComponent _compt = (ht == 0) ? CurrentBranch.GetBranchHead() : CurrentBranch.GetBranchTail();
            DragElementAction.DragSth(_compt, OutPos - cloneItc.GetPos());
        }
    }
}
