/*
 * A tree node whose only data of its own is the FUNC string, stored in a protected field that
 * subclasses can reach directly.
 */
using Pelretec.FrameWork;

namespace Pelretec.Propcon.PropconDomain
{
    /// <summary>
    /// Group类代表数据结构树中流程组/功能组（FUNC）的节点。
    /// 流程组/功能组类（FUNC）是数据结构树中位于类型类（TYPE）下的节点，中间没有其他的节点，是数据结构树中最上层的部分。
    /// </summary>
    public class Group : NodeObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Group() { }

        /// <summary>
        /// FUNC is stored as given, with no format check.
        /// </summary>
        protected string m_strFUNC;
        /// <summary>
        /// 等于节点的PDMS设计代码中以$开头，Group结尾的标记或节点的ID
        /// </summary>
        public virtual string FUNC
        {
            get
            {
                return m_strFUNC;
            }
            set
            {
                m_strFUNC = value;
            }
        }
    }
}
