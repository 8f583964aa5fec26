// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptDoubleOptions): a number prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptDoubleOptions : PromptNumericalOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }

        public double DefaultValue { get; set; }
    }
}
