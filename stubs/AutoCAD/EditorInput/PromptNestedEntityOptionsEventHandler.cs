// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNestedEntityOptionsEventHandler): a nested-entity prompt starts.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptNestedEntityOptionsEventHandler(object sender, PromptNestedEntityOptionsEventArgs e);
}
