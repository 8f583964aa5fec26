/*
 * Adds two switches to the base prompt options for a keyword prompt, each kept in a field behind a
 * plain property that stores any value without checks.
 */
namespace Pelretec.Graphics.EditorInput
{
    public sealed class PromptKeywordOptions
		: PromptOptions
	{
        public PromptKeywordOptions(string message)
            : base(message)
        {
        }

        public PromptKeywordOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords)
        {
        }
		/// <summary>
		/// Both flags start false until a caller sets them.
		/// </summary>
		private bool m_bAllowNone;
		private bool m_bAllowArbitraryInput;

		#region Class Properties

		public bool AllowArbitraryInput
		{
			get { return m_bAllowArbitraryInput; }
			set { m_bAllowArbitraryInput = value; }
		}
		public bool AllowNone
		{
			get { return m_bAllowNone; }
			set { m_bAllowNone = value; }
		}		
		#endregion
	}
}
