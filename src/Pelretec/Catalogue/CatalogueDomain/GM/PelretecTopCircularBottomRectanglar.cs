/*
 * Stores a length and a width plus a centre point and a radius, all as strings on top of the
 * PelretecPrimitive base point and directions. Values pass through unchanged, and Type is fixed at
 * PTCBR, ignoring assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 顶圆底矩类（top circular bottom rectanglar）
    /// </summary>
    public class PelretecTopCircularBottomRectanglar : PelretecPrimitive
    {
        #region 变量
        protected string m_strLength;
        protected string m_strWidth;
        protected string m_strPtCirclarX;
        protected string m_strPtCirclarY;
        protected string m_strPtCirclarZ;
        protected string m_strRadius;
        #endregion

        #region 属性
        public virtual string Length
        {
            get { return m_strLength; }
            set { m_strLength = value; }
        }
        public virtual string Width
        {
            get { return m_strWidth; }
            set { m_strWidth = value; }
        }
        /// <summary>
        /// The PtCenter properties are backed by the m_strPtCirclar fields, so code that touches
        /// the protected fields directly must use those names.
        /// </summary>
        public virtual string PtCenterX
        {
            get { return m_strPtCirclarX; }
            set { m_strPtCirclarX = value; }
        }
        public virtual string PtCenterY
        {
            get { return m_strPtCirclarY; }
            set { m_strPtCirclarY = value; }
        }
        public virtual string PtCenterZ
        {
            get { return m_strPtCirclarZ; }
            set { m_strPtCirclarZ = value; }
        }
        /// <summary>
        /// Radius is not checked against Length or Width; any string, or null, is kept.
        /// </summary>
        public virtual string Radius
        {
            get { return m_strRadius; }
            set { m_strRadius = value; }
        }
        public override string Type
        {
            get
            {
                return "PTCBR";
            }
            set
            {
            }
        }
        #endregion 


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecTopCircularBottomRectanglar()
        {
        }
        #endregion 
    }
}
