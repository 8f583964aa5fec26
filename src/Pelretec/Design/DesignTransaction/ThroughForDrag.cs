using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// The ThroughForMove dialog for the drag command: the offset is worked out the same way, but the
    /// element is dragged (DragElementAction: connected elements follow) instead of moved.
    /// </summary>
    public class ThroughForDrag : ThroughForMove
    {
        public ThroughForDrag(DesignNodeObject currentNode)
            : base(currentNode)
        {
            Text = "拖动-投影(Through)定位";
        }

        protected override void Perform(GeVector3d vOffset)
        {
            DragElementAction.DragSth(GetModifiedNode(), vOffset);
        }
    }
}
