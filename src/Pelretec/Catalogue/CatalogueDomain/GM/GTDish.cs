/*
 * Holds the editable geometry of a dish-shaped body as five strings, shown in the grid as base
 * diameter, height, corner radius (PRAD), base elevation and axis. These values are only stored
 * and exposed, with no parsing or cross-checking. Type derives its code from the inherited
 * IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 圆顶
    /// </summary>
    public class GTDish : GTBody
    {
        /// <summary>
        /// Each field backs exactly one virtual property. A subclass that overrides a property can
        /// bypass its field, so code that reads the fields directly may disagree with it.
        /// </summary>
        protected string m_strPdiameter;
        protected string m_strPheight;
        protected string m_strPradius;
        protected string m_strPdistance;
        protected string m_strPaxis;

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
        [DisplayName("角半径(PRAD)")]
        public virtual string Pradius
        {
            get { return m_strPradius; }
            set { m_strPradius = value; }
        }
        [DisplayName("底面标高(PDIS)")]
        [Category("几何特征")]
        public virtual string Pdistance
        {
            get { return m_strPdistance; }
            set { m_strPdistance = value; }
        }
        [Category("几何特征")]
        [DisplayName("轴(PAXI)")]
        public virtual string Paxis
        {
            get { return m_strPaxis; }
            set { m_strPaxis = value; }
        }

        /// <summary>
        /// IsNegative false gives SDSH, true gives NSDS. The setter discards input.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SDSH";
                }
                else
                {
                    return "NSDS";
                }
            }
            set {  }
        }
    }
}
