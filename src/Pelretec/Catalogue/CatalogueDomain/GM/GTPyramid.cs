/*
 * Holds the editable geometry of a pyramid body: three axes, two centre offsets, upper and lower
 * face elevations, and X and Y lengths for the upper and lower faces, all as strings. Two hidden
 * boolean flags are also kept. None of the values is parsed or related to the others here. Type
 * derives its code from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 棱锥体
    /// </summary>
    public class GTPyramid : GTBody
    {
        /// <summary>
        /// The grid labels follow the display names, not the field letters: Paaxis is shown as the
        /// Z axis, Pbaxis as the X axis and Pcaxis as the Y axis. Keep this mapping in mind when
        /// matching fields to screen labels.
        /// </summary>
        protected string m_strPaaxis;
        protected string m_strPbaxis;
        protected string m_strPcaxis;
        /// <summary>
        /// Pboffset is labelled only as centre offset, while Pcoffset is labelled as centre offset
        /// Y.
        /// </summary>
        protected string m_strPboffset;
        protected string m_strPcoffset;
        /// <summary>
        /// Ptdistance is labelled as the upper face elevation and Pbdistance as the lower face
        /// elevation.
        /// </summary>
        protected string m_strPtdistance;
        protected string m_strPbdistance;
        /// <summary>
        /// The four lengths pair by face and direction: Pbtplength and Pctplength are the upper
        /// face X and Y, and Pbbtlength and Pcbtlength are the lower face X and Y. Each is stored
        /// independently, so no rule ties the upper face size to the lower one.
        /// </summary>
        protected string m_strPbtplength;
        protected string m_strPctplength;
        protected string m_strPbbtlength;
        protected string m_strPcbtlength;
        /// <summary>
        /// Both flags default to true and are hidden from the property grid by Browsable(false).
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [Category("几何特征")]
        [DisplayName("Z轴(PAAX)")]
        public virtual string Paaxis
        {
            get { return m_strPaaxis; }
            set { m_strPaaxis = value; }
        }
        [Category("几何特征")]
        [DisplayName("X轴(PBAX)")]
        public virtual string Pbaxis
        {
            get { return m_strPbaxis; }
            set { m_strPbaxis = value; }
        }
        [DisplayName("Y轴(PCAX)")]
        [Category("几何特征")]
        public virtual string Pcaxis
        {
            get { return m_strPcaxis; }
            set { m_strPcaxis = value; }
        }
        [Category("几何特征")]
        [DisplayName("中心偏移(PBOF)")]
        public virtual string Pboffset
        {
            get { return m_strPboffset; }
            set { m_strPboffset = value; }
        }
        [DisplayName("中心偏移Y(PCOF)")]
        [Category("几何特征")]
        public virtual string Pcoffset
        {
            get { return m_strPcoffset; }
            set { m_strPcoffset = value; }
        }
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
        [Category("几何特征")]
        [DisplayName("上底面长度X(PBTP)")]
        public virtual string Pbtplength
        {
            get { return m_strPbtplength; }
            set { m_strPbtplength = value; }
        }
        [DisplayName("上底面长度Y(PCTP)")]
        [Category("几何特征")]
        public virtual string Pctplength
        {
            get { return m_strPctplength; }
            set { m_strPctplength = value; }
        }
        [DisplayName("下底面长度X(PBBT)")]
        [Category("几何特征")]
        public virtual string Pbbtlength
        {
            get { return m_strPbbtlength; }
            set { m_strPbbtlength = value; }
        }
        [DisplayName("下底面长度Y(PCBT)")]
        [Category("几何特征")]
        public virtual string Pcbtlength
        {
            get { return m_strPcbtlength; }
            set { m_strPcbtlength = value; }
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
        /// IsNegative false gives LPYR and true gives NLPY. Assignments to Type are discarded.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "LPYR";
                }
                else
                {
                    return "NLPY";
                }
            }
            set {  }
        }
    }
}
