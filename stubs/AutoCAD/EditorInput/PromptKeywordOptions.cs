// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptKeywordOptions): a keyword prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }

        /// <summary>An empty answer takes the default keyword (Keywords.Default).</summary>
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }
}
