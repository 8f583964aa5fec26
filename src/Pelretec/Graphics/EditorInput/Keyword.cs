/*
 * Holds one keyword as three flags and three names, each in a private field behind a plain get/set
 * property with no checks. Nothing is set by default, so the flags start false and the names start
 * null.
 */
namespace Pelretec.Graphics.EditorInput
{
	public sealed class Keyword
	{
		private bool m_bEnabled;
		private bool m_bIsReadOnly;
		private bool m_bVisible;
		private string m_strLocalName;
		private string m_strDisplayName;
		private string m_strGlobalName;

		public bool Enabled
		{
			get{return m_bEnabled;}
			set{m_bEnabled=value;}
		}

		public bool IsReadOnly
		{
			get{return m_bIsReadOnly;}
			set{m_bIsReadOnly=value;}
		}

		public bool Visible
		{
			get{return m_bVisible;}
			set{m_bVisible=value;}
		}

		public string LocalName
		{
			get{return m_strLocalName;}
			set{m_strLocalName=value;}
		}

		public string DisplayName
		{
			get{return m_strDisplayName;}
			set{m_strDisplayName=value;}
		}

		public string GlobalName
		{
			get{return m_strGlobalName;}
			set{m_strGlobalName=value;}
		}

	}
}
