// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectionAddedEventHandler): entities were added to the selection.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void SelectionAddedEventHandler(object sender, SelectionAddedEventArgs e);
}
