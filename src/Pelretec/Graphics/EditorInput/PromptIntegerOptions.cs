/*
 * Integer counterpart of PromptDoubleOptions: the same base flags plus an int default that starts
 * at 0 and is not linked to UseDefaultValue.
 */
namespace Pelretec.Graphics.EditorInput
{
    public sealed class PromptIntegerOptions : PromptNumericalOptions
    {
        private int m_nDefaultValue;

        public PromptIntegerOptions(string message) : base(message)
        {
        }

        public PromptIntegerOptions(string messageAndKeywords,
        string globalKeywords) : base(messageAndKeywords, globalKeywords)
        {
        }

        public int DefaultValue
        {
            get { return this.m_nDefaultValue; }
            set { this.m_nDefaultValue = value; }
        }
    }
}
