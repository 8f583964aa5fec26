// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.InputPointContext): an input point as the point filters see it: typed, then computed.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class InputPointContext
    {
        readonly ObjectId m_picked;

        internal InputPointContext(Point3d rawPoint, Point3d computedPoint, Point3d lastPoint, PointHistoryBits history, ObjectId picked, ViewportDraw drawContext)
        {
            RawPoint = rawPoint;
            ComputedPoint = computedPoint;
            m_picked = picked;
            LastPoint = lastPoint;
            History = history;
            PointComputed = true;
            DrawContext = drawContext;
        }

        public Point3d RawPoint { get; private set; }
        public Point3d ComputedPoint { get; private set; }
        public Point3d LastPoint { get; private set; }

        /// <summary>The grip point being dragged (input points drag none: the point itself).</summary>
        public Point3d GrippedPoint { get { return RawPoint; } }
        public PointHistoryBits History { get; private set; }
        public bool PointComputed { get; private set; }
        public ViewportDraw DrawContext { get; private set; }

        /// <summary>The entity under the pick (none for a typed point).</summary>
        public FullSubentityPath[] GetPickedEntities()
        {
            return m_picked.IsNull ? new FullSubentityPath[0] : new FullSubentityPath[] { new FullSubentityPath(new ObjectId[] { m_picked }) };
        }

        /// <summary>The entity the point snapped to (none when it didn't snap).</summary>
        public FullSubentityPath[] GetKeyPointEntities()
        {
            return (History & PointHistoryBits.Osnapped) == 0 ? new FullSubentityPath[0] : GetPickedEntities();
        }
    }
}
