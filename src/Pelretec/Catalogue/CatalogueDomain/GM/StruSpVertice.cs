/*
 * GTBody subclass that holds six string values: Dradius, Dx, Dy, Px, Py and Pradius. Each property
 * only reads and writes its field, and no value is parsed or checked here. Type always returns the
 * fixed code "SPVE" and discards assignments, so a serialized type name cannot change it.
 */
using System;



using Pelretec.FrameWork;


namespace Pelretec.Catalogue.CatalogueDomain.GM
{ 
	public class StruSpVertice : GTBody
	{
		#region 成员变量
		/// <summary>
		/// All six values start as null and stay text here.
		/// </summary>
		protected string m_strDradius;
		protected string m_strDx;
		protected string m_strDy;
		protected string m_strPx;
		protected string m_strPy;
		protected string m_strPradius;
		#endregion 
		
		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public StruSpVertice()
		{

		}
       
        public virtual string Dradius
		{
			get
			{
				return this.m_strDradius;
			}
			set
			{
				this.m_strDradius = value;
			}
		}

        public virtual string Px
        {
            get
            {
                return this.m_strPx;
            }
            set
            {
                this.m_strPx = value;
            }
        }

        public virtual string Py
        {
            get
            {
                return this.m_strPy;
            }
            set
            {
                this.m_strPy = value;
            }
        }

        public virtual string Dx
        {
            get
            {
                return this.m_strDx;
            }
            set
            {
                this.m_strDx = value;
            }
        }

        public virtual string Dy
        {
            get
            {
                return this.m_strDy;
            }
            set
            {
                this.m_strDy = value;
            }
        }

        public virtual string Pradius
        {
            get
            {
                return this.m_strPradius;
            }
            set
            {
                this.m_strPradius = value;
            }
        }

        #region xmlSerializer

        public override string Type
        {
            get{return "SPVE";}
            // An empty setter keeps the code fixed during deserialization.
            set
            {
            }
        }

      
 
        #endregion
    }
}
