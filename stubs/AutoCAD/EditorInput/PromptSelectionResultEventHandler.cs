// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptSelectionResultEventHandler): a selection prompt ended.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptSelectionResultEventHandler(object sender, PromptSelectionResultEventArgs e);
}
