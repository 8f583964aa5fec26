/*
 * Describes a sloped cylinder as a PelretecPrimitive with an end point, a diameter and a Direct
 * value, all strings; Type is fixed at PSCYL and ignores assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 斜面圆柱类（Sloped cylinder）
    /// </summary>
    public class PelretecSlopedCylinder : PelretecPrimitive
    {
        #region 变量
        protected string m_strPtEndX;
        protected string m_strPtEndY;
        protected string m_strPtEndZ;
        protected string m_strDiam;
        /// <summary>
        /// Direct is this class's own field, separate from the inherited DirectY and DirectZ, so
        /// setting one leaves the others unchanged.
        /// </summary>
        protected string m_strDirect;
        #endregion


        #region 属性
        public virtual string PtEndX
        {
            get { return m_strPtEndX; }
            set { m_strPtEndX = value; }
        }
        public virtual string PtEndY
        {
            get { return m_strPtEndY; }
            set { m_strPtEndY = value; }
        }
        public virtual string PtEndZ
        {
            get { return m_strPtEndZ; }
            set { m_strPtEndZ = value; }
        }
        /// <summary>
        /// Unlike in PelretecCylinder, the end point here is exposed under PtEnd names that match
        /// its fields.
        /// </summary>
        public virtual string Diameter
        {
            get { return m_strDiam; }
            set { m_strDiam = value; }
        }
        public virtual string Direct
        {
            get { return m_strDirect; }
            set { m_strDirect = value; }
        }
        public override string Type
        {
            get
            {
                return "PSCYL";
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
        public PelretecSlopedCylinder()
        {
        }

        #endregion

    }
}
