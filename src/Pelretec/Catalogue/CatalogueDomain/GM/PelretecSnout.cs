/*
 * Describes a snout as a PelretecPrimitive with an end point and top and bottom diameters, stored
 * as strings with no conversion or checks, and reports the fixed code PECN. It declares its fields
 * itself instead of deriving from PelretecCone, so an edit to one class has to be repeated by hand
 * to keep the two alike.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 圆台类（Snout）
    /// </summary>
    public class PelretecSnout : PelretecPrimitive
    {
        #region 变量
        /// <summary>
        /// The fields are the same as in PelretecCone; only the type code tells the two shapes apart.
        /// </summary>
        protected string m_strPtEndX;
        protected string m_strPtEndY;
        protected string m_strPtEndZ;
        protected string m_strTopDiam;
        protected string m_strBottomDiam;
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
        public virtual string TopDiam
        {
            get { return m_strTopDiam; }
            set { m_strTopDiam = value; }
        }

        public virtual string BottomDiam
        {
            get { return m_strBottomDiam; }
            set { m_strBottomDiam = value; }
        }
        /// <summary>
        /// Because the setter drops its value, a PelretecSnout can never be made to report PCON,
        /// which would make it look like a cone to code that reads Type.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PECN";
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
        public PelretecSnout()
        {
        }

        #endregion

    }
}
