/*
 * Abstract base for prompt settings, holding the prompt message, a keyword collection and two
 * flags that derived option classes such as PromptCornerOptions build on. The one-string
 * constructor stores the message as given, while the two-string constructor goes through
 * SetMessageAndKeywords instead. Each instance gets its own KeywordCollection.
 */
using System;

using Pelretec.Graphics.GeometricProcessor ;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// 提示选项
    /// </summary>
    public abstract class PromptOptions
    {
        string m_strMessage;
        bool m_bIsReadOnly;
        bool m_bAppendKeywordsToMessage;

        /// <summary>
        /// Created with each instance. Keywords exposes it without a setter, so callers cannot
        /// replace the collection object.
        /// </summary>
        KeywordCollection m_KeywordCollection = new KeywordCollection();

        /// <summary>
        /// Marked protected internal, so only derived classes or code in the same assembly can
        /// construct options.
        /// </summary>
        protected internal PromptOptions(string message)
        {
            m_strMessage = message;            
        }

        protected internal PromptOptions(string messageAndKeywords, string globalKeywords)
        {
            SetMessageAndKeywords(messageAndKeywords, globalKeywords);
        }

        public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
        {
        }

        public bool AppendKeywordsToMessage
        {
            get { return m_bAppendKeywordsToMessage; }
            set { m_bAppendKeywordsToMessage = value; }
        }

        public bool IsReadOnly
        {
            get { return m_bIsReadOnly; }
        }

        public KeywordCollection Keywords
        {
            get { return m_KeywordCollection; }
        }

        public string Message
        {
            get
            {
                return m_strMessage;
            }
            set
            {
                m_strMessage = value;
            }
        }

        protected internal virtual PromptResult DoIt()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected internal string FormatPrompt()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected internal virtual string GetDefaultValueString()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

}
