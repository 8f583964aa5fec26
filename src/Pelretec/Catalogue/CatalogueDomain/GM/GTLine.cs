/*
 * Describes a line primitive through a point sequence string and a numeric diameter. Its Type code
 * is fixed.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 线对象
    /// </summary>
    public class GTLine : GTPrimitive
    {
        protected string m_strPts;
        /// <summary>
        /// A double rather than a string like the body fields, so it starts at 0.
        /// </summary>
        protected double m_dDiameter;

        [DisplayName("点序列(PTS)")]
        [Category("几何特征")]
        public virtual string Pts
        {
            get { return m_strPts; }
            set { m_strPts = value; }
        }
        [DisplayName("直径(DIA)")]
        [Category("几何特征")]
        public virtual double Diameter
        {
            get { return m_dDiameter; }
            set { m_dDiameter = value; }
        }

        /// <summary>
        /// Ignores negativity entirely and discards assignments.
        /// </summary>
        public override string Type
        {
            get {return "LINE";}//线
            set {  }
        }
    }
}
