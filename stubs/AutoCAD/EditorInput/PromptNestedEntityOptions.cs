// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptNestedEntityOptions): a nested-entity prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptNestedEntityOptions : PromptOptions
    {
        public PromptNestedEntityOptions(string message) : base(message) { }

        public bool AllowNone { get; set; }
    }
}
