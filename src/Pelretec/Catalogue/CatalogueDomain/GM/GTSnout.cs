/*
 * Holds the editable geometry of a snout body: upper and lower face elevations and diameters, A
 * and B axes and a centre offset, all as strings. They are grouped in a property grid by the
 * Category and DisplayName attributes. Nothing here derives one value from another. Type derives
 * its code from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 施工身体(偏心圆锥台)
    /// </summary>
    public class GTSnout : GTBody
    {
        /// <summary>
        /// Elevations are labelled upper face (PTDI) and lower face (PBDI).
        /// </summary>
        protected string m_strPtdistance;
        protected string m_strPbdistance;
        /// <summary>
        /// The two diameters are stored separately from the elevations, and no rule here ties the
        /// upper diameter to the lower one.
        /// </summary>
        protected string m_strPtdiameter;
        protected string m_strPbdiameter;
        protected string m_strPbaxis;
        protected string m_strPaaxis;
        /// <summary>
        /// A single offset string, labelled centre offset (POFF).
        /// </summary>
        protected string m_strPoffset;

        [Category("几何特征")]
        [DisplayName("上底面标高(PTDI)")]
        public virtual string Ptdistance
        {
            get { return m_strPtdistance; }
            set { m_strPtdistance = value; }
        }
        [DisplayName("下底面标高(PBDI)")]
        [Category("几何特征")]
        public virtual string Pbdistance
        {
            get { return m_strPbdistance; }
            set { m_strPbdistance = value; }
        }
        [DisplayName("上底面直径(PTDI)")]
        [Category("几何特征")]
        public virtual string Ptdiameter
        {
            get { return m_strPtdiameter; }
            set { m_strPtdiameter = value; }
        }
        [Category("几何特征")]
        [DisplayName("下底面直径(PBDI)")]
        public virtual string Pbdiameter
        {
            get { return m_strPbdiameter; }
            set { m_strPbdiameter = value; }
        }
        [Category("几何特征")]
        [DisplayName("A轴(PAAX)")]
        public virtual string Paaxis
        {
            get { return m_strPaaxis; }
            set { m_strPaaxis = value; }
        }
        [DisplayName("B轴(PBAX)")]
        [Category("几何特征")]
        public virtual string Pbaxis
        {
            get { return m_strPbaxis; }
            set { m_strPbaxis = value; }
        }
        [DisplayName("中心偏移(POFF)")]
        [Category("几何特征")]
        public virtual string Poffset
        {
            get { return m_strPoffset; }
            set { m_strPoffset = value; }
        }

        /// <summary>
        /// Returns LSNO when IsNegative is false and NLSN when it is true. The setter drops any
        /// assigned value.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "LSNO";
                }
                else
                {
                    return "NLSN";
                }
            }
            set {  }
        }
    }
}
