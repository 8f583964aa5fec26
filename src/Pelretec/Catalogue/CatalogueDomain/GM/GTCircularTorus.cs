/*
 * Holds the editable geometry of a GTBody subtype: A and B axes and a section diameter, all as
 * strings, plus two boolean flags hidden from the property grid. Type maps the inherited
 * IsNegative result to one of two codes. No value is validated or converted here.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 截面-钢筋
    /// </summary>
    public class GTCircularTorus : GTBody
    {
        protected string m_strPaaxis;
        protected string m_strPbaxis;
        protected string m_strPdiameter;
        /// <summary>
        /// Both flags default to true; Browsable(false) keeps them out of the grid, so they change
        /// only through code.
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [DisplayName("A轴(PAAX)")]
        [Category("几何特征")]
        public virtual string Paaxis
        {
            get { return m_strPaaxis; }
            set { m_strPaaxis = value; }
        }
        [Category("几何特征")]
        [DisplayName("B轴(PBAX)")]
        public virtual string Pbaxis
        {
            get { return m_strPbaxis; }
            set { m_strPbaxis = value; }
        }
        [Category("几何特征")]
        [DisplayName("截面直径(PDIA)")]
        public virtual string Pdiameter
        {
            get { return m_strPdiameter; }
            set { m_strPdiameter = value; }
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
        /// IsNegative false yields SCTO and true yields NSCT. The setter ignores its value, so the
        /// code always reflects the current IsNegative result.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SCTO";
                }
                else
                {
                    return "NSCT";
                }
            }
            set {  }
        }
    }
}
