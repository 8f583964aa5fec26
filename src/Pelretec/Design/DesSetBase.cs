/*
 * Node with description, function, purpose and integer number as plain virtual properties, with no
 * validation, so subclasses can override any accessor; DesDdse builds on it.
 */
using Pelretec.FrameWork;

namespace Pelretec.Design
{
	public class DesSetBase : NodeObject
	{
		protected string m_strDescription;
		protected string m_strFunction;
		protected int m_nNumber;
		protected string m_strPurpose;

		public DesSetBase() { }

		public virtual string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		public virtual string Function
		{
			get { return m_strFunction; }
			set { m_strFunction = value; }
		}

		public virtual int Number
		{
			get { return m_nNumber; }
			set { m_nNumber = value; }
		}

		public virtual string Purpose
		{
			get { return m_strPurpose; }
			set { m_strPurpose = value; }
		}
	}
}
