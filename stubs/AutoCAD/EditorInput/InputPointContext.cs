// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.InputPointContext): an input point as the point filters see it: typed, then computed.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class InputPointContext
    {
        internal InputPointContext(Point3d rawPoint, Point3d lastPoint, PointHistoryBits history, ViewportDraw drawContext)
        {
            RawPoint = rawPoint;
            ComputedPoint = rawPoint;
            LastPoint = lastPoint;
            History = history;
            PointComputed = true;
            DrawContext = drawContext;
        }

        public Point3d RawPoint { get; private set; }
        public Point3d ComputedPoint { get; private set; }
        public Point3d LastPoint { get; private set; }
        public PointHistoryBits History { get; private set; }
        public bool PointComputed { get; private set; }
        public ViewportDraw DrawContext { get; private set; }

        /// <summary>Typed points pick no entities.</summary>
        public FullSubentityPath[] GetPickedEntities() { return new FullSubentityPath[0]; }

        /// <summary>Typed points snap to no entities.</summary>
        public FullSubentityPath[] GetKeyPointEntities() { return new FullSubentityPath[0]; }
    }
}
