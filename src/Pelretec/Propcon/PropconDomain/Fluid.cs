/*
 * A tree node for a fluid whose only data of its own is a free-text description, shown in the
 * property grid under a bilingual label.
 */
using System.ComponentModel;

namespace Pelretec.Propcon.PropconDomain
{
    /// <summary>
    /// Fluid类代表数据结构树中流体（FLUI）的节点。
    /// 流体类（FLUI）是数据结构树中最上层的部分，是数据结构树中位于系统的根节点System类下的节点。
    /// 其下一级节点是密度类（SDEN）。
    /// </summary>
    [DisplayName("流体（Fluid）")]
    public class Fluid : Pelretec.FrameWork.NodeObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Fluid() { }

        /// <summary>
        /// Description starts as null until it is assigned.
        /// </summary>
        protected string m_strDescription;
        /// <summary>
        /// 描述流体对象
        /// </summary>
        [DisplayName("描述\nDescription")]
        public virtual string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
    }
}
