// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.Viewport): the viewport a drawable is drawn in: the stand-in host's one view looks down the Z axis.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class Viewport
    {
        internal Viewport() { }

        public Vector3d ViewDirection { get { return new Vector3d(0, 0, 1); } }

        /// <summary>One drawing unit a pixel.</summary>
        public Point2d GetNumPixelsInUnitSquare(Point3d givenWorldpt) { return new Point2d(1, 1); }
    }
}
