// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptEntityOptionsEventHandler): an entity prompt starts.
namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PromptEntityOptionsEventHandler(object sender, PromptEntityOptionsEventArgs e);
}
