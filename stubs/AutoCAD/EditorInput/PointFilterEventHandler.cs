// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PointFilterEventHandler): a point filter.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PointFilterEventHandler(object sender, PointFilterEventArgs e);
}
