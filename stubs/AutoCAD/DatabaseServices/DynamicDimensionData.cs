// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DynamicDimensionData):
// a dimension a jig shows while dragging.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DynamicDimensionData : DisposableWrapper
    {
        public DynamicDimensionData(Dimension dimension, bool editable)
        {
            Dimension = dimension;
            Editable = editable;
        }

        public Dimension Dimension { get; private set; }
        public bool Editable { get; set; }
        public bool Focal { get; set; }
        public bool HideIfValueIsZero { get; set; }
    }
}
