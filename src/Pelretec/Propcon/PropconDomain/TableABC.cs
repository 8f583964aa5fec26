/*
 * Plain node holding three strings, Pname, Pqualifier and Sreference, as virtual properties
 * without validation; all start null.
 */
using Pelretec.FrameWork;
namespace Pelretec.Propcon.PropconDomain
{
    public class TableABC : NodeObject
    {
        public TableABC(){}
        
        protected string m_strPname;
        protected string m_strPqualifier;
        protected string m_strSreference;


        public virtual string Pname
        {
            get
            {
                return m_strPname;
            }
            set
            {
                m_strPname = value;
            }
        }
        public virtual string Pqualifier
        {
            get
            {
                return m_strPqualifier;
            }
            set
            {
                m_strPqualifier = value;
            }
        }
        /// <summary>
        /// Sreference is a plain string rather than an ObjectId, so nothing here resolves it to
        /// another node.
        /// </summary>
        public virtual string Sreference
        {
            get
            {
                return m_strSreference;
            }
            set
            {
                m_strSreference = value;
            }
        }
    }
}
