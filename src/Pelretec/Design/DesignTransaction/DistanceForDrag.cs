using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// The DistanceForMove dialog for the drag command: the offset is worked out the same way, but the
    /// element is dragged (DragElementAction: connected elements follow) instead of moved.
    /// </summary>
    public class DistanceForDrag : DistanceForMove
    {
        public DistanceForDrag(DesignNodeObject currentNode)
            : base(currentNode)
        {
            Text = "拖动-距离定位";
        }

        protected override void Perform(GeVector3d vOffset)
        {
            DragElementAction.DragSth(GetModifiedNode(), vOffset);
        }
    }
}
