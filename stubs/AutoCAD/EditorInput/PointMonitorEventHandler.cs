// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PointMonitorEventHandler): a point monitor.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);
}
