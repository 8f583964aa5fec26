/*
 * Node holding an integer LCase and a string Stext as plain virtual properties, with no validation
 * or behaviour of its own.
 */
using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain.Analysis
{
	public class StructLoadCase : NodeObject
	{
		protected int m_nLCase;
		protected string m_strStext;

		public StructLoadCase() { }

		public virtual int LCase
		{
			get	{ return m_nLCase; }
			set	{ m_nLCase = value; }
		}

		public virtual string Stext
		{
			get	{ return m_strStext; }
			set	{ m_strStext = value; }
		}
	}
}
