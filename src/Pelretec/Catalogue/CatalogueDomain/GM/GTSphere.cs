/*
 * Holds a sphere's editable geometry as three strings, labelled elevation (PDIS), diameter (PDIA)
 * and axis (PAXI) in a property grid. Type maps the inherited IsNegative result to one of two
 * codes.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 球
    /// </summary>
    public class GTSphere : GTBody
    {
        protected string m_strPdistance;
        protected string m_strPdiameter;
        protected string m_strPaxis;

        [Category("几何特征")]
        [DisplayName("标高(PDIS)")]
        public virtual string Pdistance
        {
            get { return m_strPdistance; }
            set { m_strPdistance = value; }
        }
        [DisplayName("直径(PDIA)")]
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


        /// <summary>
        /// IsNegative false gives SSPH and true gives NSSP. Assigning Type changes nothing.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SSPH";
                }
                else
                {
                    return "NSSP";
                }
            }
            set {  }
        }
    }

}
