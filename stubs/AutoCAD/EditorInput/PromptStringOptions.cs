// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptStringOptions): a text prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }

        /// <summary>Without it, the text ends at the first space.</summary>
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
    }
}
