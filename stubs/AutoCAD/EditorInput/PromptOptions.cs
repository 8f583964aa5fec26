// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.PromptOptions): what a prompt shows and accepts.
namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class PromptOptions
    {
        readonly KeywordCollection m_keywords = new KeywordCollection();

        protected PromptOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public KeywordCollection Keywords { get { return m_keywords; } }
        public bool AppendKeywordsToMessage { get; set; }
    }
}
