/*
 * Holds four connection-type strings as one flat result row. The constructor fills all four at
 * once, and each property then reads or replaces one of them on its own with no checks, so a null
 * passed to the constructor or to a setter is stored as given.
 */
namespace Pelretec.SpecTransaction.ContextQureyInterface
{
	/// <summary>
	/// 展平元件上下文查询实体类
	/// </summary>
	public class EndTypeQueryResult
	{
		/// <summary>
		/// Each backing field starts as an empty string, but the only constructor overwrites all
		/// four, so those defaults are never seen after construction.
		/// </summary>
		private string m_strEnt1 = "";
		private string m_strEnt2 = "";
		private string m_strEnt3 = "";
		private string m_strEnt4 = "";

        public EndTypeQueryResult(string strEnt1, string strEnt2, string strEnt3, string strEnt4)
        {
            m_strEnt1 = strEnt1;
            m_strEnt2 = strEnt2;
            m_strEnt3 = strEnt3;
            m_strEnt4 = strEnt4;
        }

		/// <summary>
		/// 连接类型1(string)
		/// </summary>
		public string EntFirst
		{
			get
			{
				return m_strEnt1;
			}
			set
			{
				m_strEnt1 = value;
			}
		}
		
		/// <summary>
		/// 连接类型2(string)
		/// </summary>
		public string EntSecond
		{
			get
			{
				return m_strEnt2;
			}
			set
			{
				m_strEnt2 = value;
			}
		}

		/// <summary>
		/// 连接类型3(string)
		/// </summary>
		public string EntThird
		{
			get
			{
				return m_strEnt3;
			}
			set
			{
				m_strEnt3 = value;
			}
		}

		/// <summary>
		/// 连接类型4(string)
		/// </summary>
		public string EntFourth
		{
			get
			{
				return m_strEnt4;
			}
			set
			{
				m_strEnt4 = value;
			}
		}
	}
}
