/*
 * Base record for structural nodal items, holding a free-text description and a list of local
 * coordinate axes; both are plain virtual properties backed by protected fields that derived
 * classes can read directly.
 */
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain.Analysis
{
    /// <summary>
    /// 结构节点荷载
    /// </summary>
    public class StructNodalBase : NodeObject
    {
        #region 字段

        /// <summary>
        /// 结构节点荷载的说明属性
        /// </summary>
        protected string m_strDescription;
        /// <summary>
        /// 局部坐标轴
        /// </summary>
        protected StdArrayList m_strLaxes;

        #endregion
        #region 公共属性

        /// <summary>
        /// 结构节点荷载的说明属性
        /// </summary>
        public virtual string Description
        {
            set { m_strDescription = value; }
            get { return m_strDescription; }
        }

        /// <summary>
        /// 局部坐标轴
        /// </summary>
        public virtual StdArrayList Laxes
        {
            // Stores the list reference as given; it stays null until a caller assigns one.
            set { m_strLaxes = value; }
            get { return m_strLaxes; }
        }

        #endregion
    }
}
