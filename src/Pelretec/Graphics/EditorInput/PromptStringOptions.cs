/*
 * Extends the base prompt options with one switch, AllowSpaces, for a string prompt, and its
 * constructors pass their text unchanged to the base.
 */
namespace Pelretec.Graphics.EditorInput
{
    public sealed class PromptStringOptions
		: PromptOptions
	{
        public PromptStringOptions(string message)
            : base(message)
        {
        }

        public PromptStringOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords)
        {
        }
		/// <summary>
		/// Starts false unless a caller sets it.
		/// </summary>
		private bool m_bAllowSpaces;
		#region Class Properties

		public bool AllowSpaces
		{
			get { return m_bAllowSpaces; }
			set { m_bAllowSpaces = value; }
		}

		#endregion
	}
}
