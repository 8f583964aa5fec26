// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptForSelectionEndingEventHandler): a selection prompt is about to end.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptForSelectionEndingEventHandler(object sender, PromptForSelectionEndingEventArgs e);
}
