using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.DesignTransaction;

namespace Pelretec.PipeTransaction.ComponentOrientation
{
    /// <summary>
    /// 拖动管顶/管底：the ComponentBoOrToOrient dialog for the drag command. The offset is worked out
    /// the same way, but the component is dragged (DragElementAction: the connected elements follow)
    /// instead of moved alone.
    /// </summary>
    public class ComponentDragBoOrTo : ComponentBoOrToOrient
    {
        public ComponentDragBoOrTo(NodeObject node)
            : base(node)
        {
            Text = "拖动管底/管顶轮廓定位";
        }

        protected override bool Drag(NodeObject node, GeVector3d move)
        {
            DragElementAction.DragSth(node, move);
            return true;
        }
    }
}
