// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.Point3dCollection): a
// list of points.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }

        public Point3dCollection(Point3d[] points) : base(points) { }
    }
}
