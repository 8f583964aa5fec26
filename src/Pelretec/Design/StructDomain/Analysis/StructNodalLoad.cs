/*
 * Nodal load that adds a load case number, a force list and a moment list to the description and
 * local axes it inherits, and reports the fixed type code NOLO.
 */
using System;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain.Analysis
{
    /// <summary>
    /// 结构节点荷载
    /// </summary>
    public class StructNodalLoad : StructNodalBase
    {
        #region 构造函数

        /// <summary>
        /// 结构节点荷载构造函数
        /// </summary>
        public StructNodalLoad()
        {
            
        }
        #endregion

        #region 字段
        /// <summary>
        /// 荷载工况
        /// </summary>
        protected int m_nLCase;
        /// <summary>
        /// 平面弯曲矩
        /// </summary>
        protected StdArrayList m_strMoment;
        /// <summary>
        /// 合矢量
        /// </summary>
        protected StdArrayList m_strForce;
        #endregion

        #region 公共属性

        /// <summary>
        /// 结构节点荷载的类型
        /// </summary>
        public override string Type
        {
            get
            {
                // Returns a constant, whatever the rest of the object's state.
                return "NOLO";
            }
        }
        /// <summary>
        /// 三向集中力分量
        /// </summary>
        public virtual StdArrayList Force
        {
            // The list reference is kept as given; it starts null, and nothing checks that it
            // holds three components.
            set { m_strForce = value; }
            get { return m_strForce; }
        }

        /// <summary>
        /// 荷载工况
        /// </summary>
        public virtual int LCase
        {
            // Starts at zero until assigned; no range is checked.
            set { m_nLCase = value; }
            get { return m_nLCase; }
        }

        /// <summary>
        /// 平面弯曲矩
        /// </summary>
        public virtual StdArrayList Moment
        {
            set { m_strMoment = value; }
            get { return m_strMoment; }
        }
        #endregion
    }
}
