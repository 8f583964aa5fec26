// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptForEntityEndingEventHandler): an entity prompt is about to end.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptForEntityEndingEventHandler(object sender, PromptForEntityEndingEventArgs e);
}
