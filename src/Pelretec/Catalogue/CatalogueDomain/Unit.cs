/*
 * Catalogue node holding three unit strings, Bunits, Dfunits and Dunits. Each is read and written
 * straight through its field with no validation, and all three are null until set.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Catalogue.CatalogueDomain
{
    public class Unit : NodeObject
    {

		#region 成员变量

		protected string m_strBunits;

		protected string m_strDfunits ;

		protected string m_strDunits;
        #endregion 

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Unit()
        {
        }
        #endregion 
        #region 属性

        public virtual string Bunits
		{
			get{return m_strBunits;}
			set{m_strBunits = value;}
		}

        public virtual string Dfunits
		{
			get{return m_strDfunits;}
			set{m_strDfunits = value;}
        }

        public virtual string Dunits
		{
			get{return m_strDunits;}
			set{m_strDunits = value;}
        }
        #endregion

 
    }
}
