// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptIntegerOptions): an integer prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptIntegerOptions : PromptNumericalOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }

        public int DefaultValue { get; set; }
    }
}
