/*
 * Holds the editable geometry of a GTBody subtype: A and B axes plus a section width and height,
 * all as strings. Two boolean flags are hidden from the property grid. Type maps the inherited
 * IsNegative result to one of two codes.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 截面-矩形
    /// </summary>
    public class GTRectangularTorus : GTBody
    {
        protected string m_strPaaxis;
        protected string m_strPbaxis;
        /// <summary>
        /// Although the name says diameter, the grid label marks this value as the section width
        /// (PDIA).
        /// </summary>
        protected string m_strPdiameter;
        /// <summary>
        /// Labelled as the section height (PHEI) in the grid.
        /// </summary>
        protected string m_strPheight;
        /// <summary>
        /// Both flags default to true and are not browsable, so only code can change them.
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [Category("几何特征")]
        [DisplayName("A轴(PAAX)")]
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
        [DisplayName("截面宽度(PDIA)")]
        [Category("几何特征")]
        public virtual string Pdiameter
        {
            get { return m_strPdiameter; }
            set { m_strPdiameter = value; }
        }
        [DisplayName("截面高度(PHEI)")]
        [Category("几何特征")]
        public virtual string Pheight
        {
            get { return m_strPheight; }
            set { m_strPheight = value; }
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
        /// IsNegative false gives SRTO and true gives NSRT. The setter discards its value, so the
        /// result always follows IsNegative.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SRTO";
                }
                else
                {
                    return "NSRT";
                }
            }
            set {  }
        }
    }
}
