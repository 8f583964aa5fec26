/*
 * Holds the editable settings of an extrusion body: a position (Px, Py, Pz), A and B axes and a
 * height, all as strings. They appear under one geometry category in a property grid. The class
 * does no arithmetic or validation. Type derives one of two codes from the inherited IsNegative
 * check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 挤出体
    /// </summary>
    public class GTExtrusion : GTBody
    {
        /// <summary>
        /// Position, axes and height are stored verbatim, so an empty or malformed string reaches
        /// whoever consumes these properties unchanged.
        /// </summary>
        protected string m_strPx;
        protected string m_strPy;
        protected string m_strPz;
        protected string m_strPaaxis;
        protected string m_strPbaxis;
        protected string m_strPheight;

        [DisplayName("坐标X(PX)")]
        [Category("几何特征")]
        public virtual string Px
        {
            get { return m_strPx; }
            set { m_strPx = value; }
        }
        [DisplayName("坐标Y(PY)")]
        [Category("几何特征")]
        public virtual string Py
        {
            get { return m_strPy; }
            set { m_strPy = value; }
        }
        [DisplayName("坐标Z(PZ)")]
        [Category("几何特征")]
        public virtual string Pz
        {
            get { return m_strPz; }
            set { m_strPz = value; }
        }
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
        [DisplayName("高度(PHEI)")]
        [Category("几何特征")]
        public virtual string Pheight
        {
            get { return m_strPheight; }
            set { m_strPheight = value; }
        }

        /// <summary>
        /// Returns SEXT when IsNegative is false and NSEX when it is true. Because the setter
        /// ignores its value, the code cannot be forced by assignment.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SEXT";
                }
                else
                {
                    return "NSEX";
                }
            }
            set {  }
        }
    }
}
