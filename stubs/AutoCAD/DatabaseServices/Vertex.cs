// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Vertex): the base
// of polyline vertices.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Vertex : Entity
    {
        protected Vertex() { }
    }
}
