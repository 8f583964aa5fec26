// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptSelectionOptionsEventHandler): a selection prompt starts.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptSelectionOptionsEventHandler(object sender, PromptSelectionOptionsEventArgs e);
}
