// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Vertex3dType).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Vertex3dType
    {
        SimpleVertex = 0,
        ControlVertex = 1,
        FitVertex = 2
    }
}
