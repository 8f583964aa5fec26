namespace RalriNo
{
    /// <summary>
    /// A token of a formula text: its text and its kind, a TransStates value.
    /// </summary>
    public class Token
    {
        private string m_strContext;
        private int m_nType;

        public Token(string strContext, int nType)
        {
            m_strContext = strContext;
            m_nType = nType;
        }

        /// <summary>
        /// The text of the token as written.
        /// </summary>
        public string Context
        {
            get { return m_strContext; }
        }

        /// <summary>
        /// The kind of the token (a TransStates value).
        /// </summary>
        public int Type
        {
            get { return m_nType; }
        }
    }
}
