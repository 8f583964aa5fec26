/*
 * Holds a disc's editable geometry as three strings, labelled elevation (PDIS), diameter (PDIA)
 * and axis (PAXI) in the property grid. Nothing here parses the values. Type derives one of two
 * codes from the inherited IsNegative result.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 圆盘
    /// </summary>
    public class GTDisc : GTBody
    {
        //实体属性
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
        [Category("几何特征")]
        [DisplayName("直径(PDIA)")]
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
        /// Returns SDIS unless IsNegative is true, in which case it returns NSDI. The empty setter
        /// means stored state never overrides this choice.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SDIS";
                }
                else
                {
                    return "NSDI";
                }
            }
            set {  }
        }
    }
}
