/*
 * Holds the editable geometry of a GTBody subtype: an axis plus X and Z lengths as strings, and
 * two boolean flags that Browsable(false) hides from the property grid. Unlike most body classes
 * here, Type does not consult IsNegative.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 截面-正梯形
    /// </summary>
    public class GTBoxing : GTBody
    {
        protected string m_strPaxis;
        protected string m_strPxlength;
        protected string m_strPzlength;
        /// <summary>
        /// Both flags start true on each new instance; because they are hidden from the grid, only
        /// code can change them.
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [Category("几何特征")]
        [DisplayName("轴(PAXI)")]
        public virtual string Paxis
        {
            get { return m_strPaxis; }
            set { m_strPaxis = value; }
        }
        [Category("几何特征")]
        [DisplayName("长度X(PXLE)")]
        public virtual string Pxlength
        {
            get { return m_strPxlength; }
            set { m_strPxlength = value; }
        }
        [DisplayName("长度Z(PZLE)")]
        [Category("几何特征")]
        public virtual string Pzlength
        {
            get { return m_strPzlength; }
            set { m_strPzlength = value; }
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
        /// Returns BOXI whether or not the body is negative, and discards any assigned value.
        /// </summary>
        public override string Type
        {
            get { return "BOXI"; }
            set {  }
        }
    }
}
