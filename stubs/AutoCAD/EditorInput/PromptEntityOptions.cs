// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptEntityOptions): an entity prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptEntityOptions : PromptOptions
    {
        public PromptEntityOptions(string message) : base(message) { }

        public bool AllowNone { get; set; }
    }
}
