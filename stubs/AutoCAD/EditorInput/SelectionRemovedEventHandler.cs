// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectionRemovedEventHandler): entities were removed from the selection.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void SelectionRemovedEventHandler(object sender, SelectionRemovedEventArgs e);
}
