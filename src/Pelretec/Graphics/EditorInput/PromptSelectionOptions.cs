/*
 * Holds the settings for a selection prompt: messages for adding and removing, several selection
 * flags and a keyword collection. It does not derive from PromptOptions and takes no message in
 * its constructor, so its messages come from MessageForAdding and MessageForRemoval. Every flag
 * starts as false and both messages as null.
 */
namespace Pelretec.Graphics.EditorInput
{
	/// <summary>
	/// 用于配置PromptSelectionOptions
	/// </summary>
	public sealed class PromptSelectionOptions
	{
		private string m_strMessageForAdding;
		private string m_strMessageForRemoval;
		private bool m_bSingleOnly;
		private bool m_bSinglePickInSpace;
		private bool m_bSelectEverythingInAperture;
		private bool m_bPrepareOptionalDetails;
        private bool m_bAllowDuplicates;
		/// <summary>
		/// Created with the object and exposed through a get-only property, so callers add keywords
		/// to this one collection rather than replacing it.
		/// </summary>
		private KeywordCollection m_KeywordCollection = new KeywordCollection();

		public PromptSelectionOptions()
		{
		}

		


		public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
		{
		}
		
		public KeywordCollection Keywords
		{
            get { return m_KeywordCollection; }
		}

		public bool AllowDuplicates
		{
			get { return m_bAllowDuplicates; }
			set { m_bAllowDuplicates = value; }
		}

		public bool SinglePickInSpace
		{
            get { return m_bSinglePickInSpace; }
            set { m_bSinglePickInSpace = value; }
		}

		public string MessageForAdding
		{
			get { return m_strMessageForAdding; }
			set { m_strMessageForAdding = value; }
		}

		public string MessageForRemoval
        {
			get { return m_strMessageForRemoval; }
			set { m_strMessageForRemoval = value; }
		}

		public bool PrepareOptionalDetails
		{
			set { m_bPrepareOptionalDetails = value; }
			get { return m_bPrepareOptionalDetails; }
		}

		public bool SelectEverythingInAperture
		{
			get { return m_bSelectEverythingInAperture; }
			set { m_bSelectEverythingInAperture = value; }
		}

		public bool SingleOnly
		{
			get { return m_bSingleOnly; }
			set { m_bSingleOnly = value; }
		}
	}

}
