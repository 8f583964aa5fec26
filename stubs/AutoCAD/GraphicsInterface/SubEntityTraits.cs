// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.SubEntityTraits): the color and layer the next primitives take.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class SubEntityTraits
    {
        internal SubEntityTraits() { }

        public short Color { get; set; }
        public ObjectId LayerId { get; set; }
    }
}
