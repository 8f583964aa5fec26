/*
 * Describes a cylinder as a PelretecPrimitive with a second point and a diameter, held as strings;
 * Type is fixed at PCYL and ignores assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 圆柱类（cylinder）
    /// </summary>
    public class PelretecCylinder : PelretecPrimitive
    {
        #region 变量
        protected string m_strPtEndX;
        protected string m_strPtEndY;
        protected string m_strPtEndZ;
        protected string m_strDiameter;
        #endregion

        #region 属性
        /// <summary>
        /// The PtHead properties read and write the m_strPtEnd fields, so the point a caller sets
        /// as the head is stored under the end-point field names; code reaching the fields directly
        /// must use those names.
        /// </summary>
        public virtual string PtHeadX
        {
            get { return m_strPtEndX; }
            set { m_strPtEndX = value; }
        }
        public virtual string PtHeadY
        {
            get { return m_strPtEndY; }
            set { m_strPtEndY = value; }
        }
        public virtual string PtHeadZ
        {
            get { return m_strPtEndZ; }
            set { m_strPtEndZ = value; }
        }
        public virtual string Diameter
        {
            get { return m_strDiameter; }
            set { m_strDiameter = value; }
        }
        public override string Type
        {
            get
            {
                return "PCYL";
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
        public PelretecCylinder()
        {
        }

        #endregion
    }
}
