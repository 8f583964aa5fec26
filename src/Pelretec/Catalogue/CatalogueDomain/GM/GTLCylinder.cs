/*
 * Holds the editable geometry of a cylinder bounded by two elevations: upper face elevation
 * (PTDI), lower face elevation (PBDI), base diameter and axis, all as strings. Two boolean flags
 * are hidden from the grid. Type picks its code from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 管道(固定)
    /// </summary>
    public class GTLCylinder : GTBody
    {
        protected string m_strPtdistance;
        protected string m_strPbdistance;
        protected string m_strPdiameter;
        protected string m_strPaxis;
        /// <summary>
        /// Both flags default to true and are not browsable, so the property grid never shows or
        /// edits them.
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [Category("几何特征")]
        [DisplayName("上底面标高(PTDI)")]
        public virtual string Ptdistance
        {
            get { return m_strPtdistance; }
            set { m_strPtdistance = value; }
        }
        [Category("几何特征")]
        [DisplayName("下底面标高(PBDI)")]
        public virtual string Pbdistance
        {
            get { return m_strPbdistance; }
            set { m_strPbdistance = value; }
        }
        [DisplayName("底面直径(PDIA)")]
        [Category("几何特征")]
        public virtual string Pdiameter
        {
            get { return m_strPdiameter; }
            set { m_strPdiameter = value; }
        }
        [DisplayName("轴(PAXI)")]
        [Category("几何特征")]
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
        /// IsNegative false yields LCYL and true yields NLCY. The setter drops any assigned value.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "LCYL";
                }
                else
                {
                    return "NLCY";
                }
            }
            set {  }
        }
    }
}
