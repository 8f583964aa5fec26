// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DynamicDimensionData):
// a dimension a jig shows while dragging.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DynamicDimensionData
    {
        public DynamicDimensionData(Dimension dimension, bool editable, bool focal)
        {
            Dimension = dimension;
            Editable = editable;
            Focal = focal;
        }

        public Dimension Dimension { get; private set; }
        public bool Editable { get; set; }
        public bool Focal { get; set; }
    }
}
