// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DynamicDimensionDataCollection).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DynamicDimensionDataCollection : List<DynamicDimensionData>
    {
        public DynamicDimensionDataCollection() { }
    }
}
