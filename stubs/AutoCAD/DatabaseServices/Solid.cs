// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Solid): a 2-D
// filled outline of three or four corners. The plug-in only tells it apart from other entities.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Solid : Entity
    {
        public Solid() { }
    }
}
