/*
 * Locating point for a beam member in the single-line model; it reuses the inherited position,
 * adds a description and fixes the type code to POINSP.
 */
using System;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System.ComponentModel;
using Pelretec.Design;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 单线模型用梁元件定位点
    /// </summary>
    public class SpinePoint : DesignVertex
    {
        #region 字段
        /// <summary>
        /// 单线模型用梁元件定位点说明属性
        /// </summary>
        protected string m_strDescription;
        #endregion

        #region Designlement 成员

        /// <summary>
        /// 单线模型用梁元件定位点的类型
        /// </summary>
        public override string Type
        {
            get
            {
                return "POINSP";
            }
            // Assignments are discarded, so the type code cannot be changed through this property.
            set
            {
            }
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 单线模型用梁元件定位点说明属性
        /// </summary>
        public virtual string Description
        {
            // Stored as given with no validation; it is null until assigned.
            set { m_strDescription = value; }
            get { return m_strDescription; }
        }

        #endregion
    }
}
