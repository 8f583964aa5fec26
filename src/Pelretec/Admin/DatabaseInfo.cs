/*
 * Holds descriptive values for one database as plain get/set properties: a number, the largest
 * object id, a version, a type and three free-text slots. Nothing is computed here, and only the
 * version starts with a value.
 */
using System;
using System.Data;
using Pelretec.Converters;
using RalriNo;
using System.Xml.Serialization;
using System.Data.OleDb;
using Pelretec.Uda.UdaDomain;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Admin
{
	public class DatabaseInfo
	{
		private uint m_nDbNumber = 0;
		private uint m_nMaxObjectId = 0;
		/// <summary>
		/// The default is read from the application singleton when the instance is created, and a
		/// later assignment to Version replaces it.
		/// </summary>
		private string m_strVersion = FrameWork.Application.Instance().Version;
		private string m_strDbType;
		private string m_strInfo1;
		private string m_strInfo2;
		private string m_strInfo3;
		
		public virtual uint DbNumber
		{
			get 
			{
				return m_nDbNumber;
			}
			set 
			{
				m_nDbNumber = value;
			}
		}
		
		public virtual uint MaxObjectId
		{
			get
			{
				return m_nMaxObjectId;
			}
			set
			{
				m_nMaxObjectId = value;
			}
		}
		
		public virtual string Version
		{
			get 
			{
				return m_strVersion;
			}
			set
			{
				m_strVersion = value;
			}
		}

		public virtual string DbType
		{
			get { return m_strDbType; }
			set { m_strDbType = value; }
		}
		
		
		public virtual string Info1
		{
			get { return m_strInfo1; }
			set { m_strInfo1 = value; }
		}


		public virtual string Info2
		{
			get { return m_strInfo2; }
			set { m_strInfo2 = value; }
		}
		
		
		public virtual string Info3
		{
			get { return m_strInfo3; }
			set { m_strInfo3 = value; }
		}
	}
}
