/*
 * A node holding two string values, Pqualifier and Sreference, stored and returned as given
 * without validation. Both are null until set.
 */
namespace Pelretec.Propcon.PropconDomain
{
    using Pelretec.FrameWork;
    /// <summary>
    /// 荷载表格
    /// </summary>
    public class Table : NodeObject
    {
        public Table()
        {
        
        }

    #region attribute

        protected string m_strPqualifier;

        public virtual string Pqualifier
        {
            get{return m_strPqualifier;}
            set{m_strPqualifier = value;}
        }

        protected string m_strSreference;

        public virtual string Sreference
        {
            get{return m_strSreference;}
            set{m_strSreference = value;}
        }

    #endregion attribute

    }
}
