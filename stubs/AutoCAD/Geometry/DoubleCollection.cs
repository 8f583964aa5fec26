// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.DoubleCollection): a list
// of numbers.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class DoubleCollection : List<double>
    {
        public DoubleCollection() { }

        public DoubleCollection(double[] values) : base(values) { }
    }
}
