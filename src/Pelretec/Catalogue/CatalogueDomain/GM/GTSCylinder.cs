/*
 * Holds a solid cylinder's editable geometry: lower face elevation (PDIS), base diameter, height
 * and axis, all as strings. Two boolean flags are hidden from the property grid. Type chooses one
 * of two codes from the inherited IsNegative result.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 实心圆柱
    /// </summary>
    public class GTSCylinder : GTBody
    {
        protected string m_strPdistance;
        protected string m_strPdiameter;
        protected string m_strPheight;
        protected string m_strPaxis;
        /// <summary>
        /// Both flags start true and carry Browsable(false), so grid users never see them.
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [DisplayName("下底面标高(PDIS)")]
        [Category("几何特征")]
        public virtual string Pdistance
        {
            get { return m_strPdistance; }
            set { m_strPdistance = value; }
        }
        [Category("几何特征")]
        [DisplayName("底面直径(PDIA)")]
        public virtual string Pdiameter
        {
            get { return m_strPdiameter; }
            set { m_strPdiameter = value; }
        }
        [Category("几何特征")]
        [DisplayName("高度(PHEI)")]
        public virtual string Pheight
        {
            get { return m_strPheight; }
            set { m_strPheight = value; }
        }
        [Category("几何特征")]
        [DisplayName("轴(PAXI)")]
        public virtual string Paxis
        {
            get { return m_strPaxis; }
            set { m_strPaxis = value; }
        }
        [Browsable(false)]
        public virtual bool Tvisibility
        {
            get { return m_bTvisibility; }
            set { m_bTvisibility = value; }
        }
        [Browsable(false)]
        public virtual bool Bvisibility
        {
            get { return m_bBvisibility; }
            set { m_bBvisibility = value; }
        }

        /// <summary>
        /// Decided on each read from IsNegative alone. The empty setter means no stored value can
        /// override the code.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SCYL";//圆柱
                }
                else
                {
                    return "NSCY";//负实体圆柱
                }
            }
            set {  }
        }
    }
}
