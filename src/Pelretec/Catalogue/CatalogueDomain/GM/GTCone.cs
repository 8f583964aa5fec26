/*
 * Holds a cone's editable geometry as three strings: a height (PDIS), a base diameter (PDIA) and
 * an axis (PAXI). They are shown grouped in a property grid. Type chooses its code from the
 * inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 圆锥体
    /// </summary>
    public class GTCone : GTBody
    {
        protected string m_strPdistance;
        protected string m_strPdiameter;
        protected string m_strPaxis;

        [DisplayName("高度(PDIS)")]
        [Category("几何特征")]
        public virtual string Pdistance
        {
            get { return m_strPdistance; }
            set { m_strPdistance = value; }
        }
        [DisplayName("底面直径(PDIA)")]
        [Category("几何特征")]
        public virtual string Pdiameter
        {
            get { return m_strPdiameter; }
            set { m_strPdiameter = value; }
        }
        [Category("几何特征")]
        [DisplayName("轴(PAXI)")]
        public virtual string Paxis
        {
            get { return m_strPaxis; }
            set { m_strPaxis = value; }
        }

        /// <summary>
        /// IsNegative false gives SCON, true gives NSCO. Assigning Type has no effect because the
        /// setter drops the value.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SCON";
                }
                else
                {
                    return "NSCO";
                }
            }
            set {  }
        }
    }
}
