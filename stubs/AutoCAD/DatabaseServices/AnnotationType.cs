// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.AnnotationType):
// what a leader points to text with.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum AnnotationType
    {
        MText = 0,
        Fcf = 1,
        BlockReference = 2,
        NoAnnotation = 3
    }
}
