// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNestedEntityResultEventHandler): a nested-entity prompt ended.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptNestedEntityResultEventHandler(object sender, PromptNestedEntityResultEventArgs e);
}
