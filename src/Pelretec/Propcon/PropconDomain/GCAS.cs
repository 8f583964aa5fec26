/*
 * Node type whose own data is one CASEID string, which its property stores and returns unchanged.
 */
using Pelretec.FrameWork;


namespace Pelretec.Propcon.PropconDomain
{
    public class GCAS : NodeObject
    {
        #region 成员变量


        protected string m_strCASEID;
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public GCAS()
        {


        }

        public virtual string CASEID { get { return m_strCASEID; } set { m_strCASEID = value; } }

    }
}
