// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptEntityResultEventHandler): an entity prompt ended.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptEntityResultEventHandler(object sender, PromptEntityResultEventArgs e);
}
