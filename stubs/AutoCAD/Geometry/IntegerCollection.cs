// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Geometry.IntegerCollection): a
// list of integers.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class IntegerCollection : List<int>
    {
        public IntegerCollection() { }

        public IntegerCollection(int[] values) : base(values) { }
    }
}
