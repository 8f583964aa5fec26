/*
 * Holds the editable geometry of a box-like GTBody: a position (Px, Py, Pz) and lengths along X, Y
 * and Z, all kept as strings. The DisplayName and Category attributes group the six values under
 * one geometry heading in a property grid. Type does not use any stored field; it derives its code
 * from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 长方体
    /// </summary>
    public class GTBox : GTBody
    {
        /// <summary>
        /// Values are kept as raw text; nothing here parses or checks them, so null, empty or
        /// non-numeric strings pass through unchanged to whatever reads these properties.
        /// </summary>
        protected string m_strPx;
        protected string m_strPy;
        protected string m_strPz;
        protected string m_strPxlength;
        protected string m_strPylength;
        protected string m_strPzlength;

        [DisplayName("坐标X(PX)")]
        [Category("几何特征")]
        public virtual string Px
        {
            get { return m_strPx; }
            set { m_strPx = value; }
        }
        [Category("几何特征")]
        [DisplayName("坐标Y(PY)")]
        public virtual string Py
        {
            get { return m_strPy; }
            set { m_strPy = value; }
        }
        [Category("几何特征")]
        [DisplayName("坐标Z(PZ)")]
        public virtual string Pz
        {
            get { return m_strPz; }
            set { m_strPz = value; }
        }
        [DisplayName("长度X(PXLE)")]
        [Category("几何特征")]
        public virtual string Pxlength
        {
            get { return m_strPxlength; }
            set { m_strPxlength = value; }
        }
        [Category("几何特征")]
        [DisplayName("长度Y(PYLE)")]
        public virtual string Pylength
        {
            get { return m_strPylength; }
            set { m_strPylength = value; }
        }
        [DisplayName("长度Z(PZLE)")]
        [Category("几何特征")]
        public virtual string Pzlength
        {
            get { return m_strPzlength; }
            set { m_strPzlength = value; }
        }

        /// <summary>
        /// Computed on every read: IsNegative false gives SBOX, true gives NSBO. The setter
        /// discards its value, so assigning Type changes nothing.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SBOX";
                }
                else
                {
                    return "NSBO";
                }
            }
            set {  }
        }
    }
}
