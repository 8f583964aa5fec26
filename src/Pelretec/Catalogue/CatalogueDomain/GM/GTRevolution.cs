/*
 * Holds the editable settings of a revolution body: a position (Px, Py, Pz), A and B axes and an
 * angle, all as plain strings. They are shown together under one geometry category in a property
 * grid. Type derives its code from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 旋转体
    /// </summary>
    public class GTRevolution : GTBody
    {
        protected string m_strPx;
        protected string m_strPy;
        protected string m_strPz;
        protected string m_strPaaxis;
        protected string m_strPbaxis;
        /// <summary>
        /// The angle is stored as text like every other value here. Nothing in this class fixes a
        /// unit or a range, or converts the value.
        /// </summary>
        protected string m_strPangle;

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
        [DisplayName("角度(PANG)")]
        [Category("几何特征")]
        public virtual string Pangle
        {
            get { return m_strPangle; }
            set { m_strPangle = value; }
        }

        /// <summary>
        /// Returns SREV when IsNegative is false and NSRE when it is true. Assigning Type has no
        /// effect.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SREV";
                }
                else
                {
                    return "NSRE";
                }
            }
            set {  }
        }
    }
}
