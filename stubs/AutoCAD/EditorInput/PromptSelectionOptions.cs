// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptSelectionOptions): a selection prompt's options.
namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class PromptSelectionOptions
    {
        readonly KeywordCollection m_keywords = new KeywordCollection();

        public PromptSelectionOptions() { }

        public string MessageForAdding { get; set; }
        public string MessageForRemoval { get; set; }
        public bool SingleOnly { get; set; }
        public KeywordCollection Keywords { get { return m_keywords; } }
    }
}
