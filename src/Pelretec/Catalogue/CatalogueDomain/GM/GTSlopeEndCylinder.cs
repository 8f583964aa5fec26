/*
 * Holds the editable geometry of a cylinder with sheared end faces: diameter, height, lower face
 * elevation, axis, and X and Y incline values for the upper and lower faces, all as strings. Two
 * boolean flags are hidden from the grid. The class stores these values without interpreting them.
 * Type derives its code from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 截面-圆形
    /// </summary>
    public class GTSlopeEndCylinder : GTBody
    {
        /// <summary>
        /// The size and placement strings are passed on as entered; no conversion or range check
        /// happens here.
        /// </summary>
        protected string m_strPdiameter;
        protected string m_strPheight;
        protected string m_strPdistance;
        protected string m_strPaxis;
        /// <summary>
        /// Four incline strings, labelled in the grid as upper face X and Y (PXTS, PYTS) and lower
        /// face X and Y (PXBS, PYBS). Each is set independently of the others.
        /// </summary>
        protected string m_strPxtshear;
        protected string m_strPytshear;
        protected string m_strPxbshear;
        protected string m_strPybshear;
        /// <summary>
        /// Both flags default to true and are not browsable.
        /// </summary>
        protected bool m_bTvisibility = true;
        protected bool m_bBvisibility = true;

        [Category("几何特征")]
        [DisplayName("直径(PDIA)")]
        public virtual string Pdiameter
        {
            get { return m_strPdiameter; }
            set { m_strPdiameter = value; }
        }
        [DisplayName("高度(PHEI)")]
        [Category("几何特征")]
        public virtual string Pheight
        {
            get { return m_strPheight; }
            set { m_strPheight = value; }
        }
        [DisplayName("下底面标高(PDIS)")]
        [Category("几何特征")]
        public virtual string Pdistance
        {
            get { return m_strPdistance; }
            set { m_strPdistance = value; }
        }
        [DisplayName("轴(PAXI)")]
        [Category("几何特征")]
        public virtual string Paxis
        {
            get { return m_strPaxis; }
            set { m_strPaxis = value; }
        }
        [Category("几何特征")]
        [DisplayName("上底面倾斜X(PXTS)")]
        public virtual string Pxtshear
        {
            get { return m_strPxtshear; }
            set { m_strPxtshear = value; }
        }
        [Category("几何特征")]
        [DisplayName("上底面倾斜Y(PYTS)")]
        public virtual string Pytshear
        {
            get { return m_strPytshear; }
            set { m_strPytshear = value; }
        }
        [DisplayName("下底面倾斜X(PXBS)")]
        [Category("几何特征")]
        public virtual string Pxbshear
        {
            get { return m_strPxbshear; }
            set { m_strPxbshear = value; }
        }
        [DisplayName("下底面倾斜Y(PYBS)")]
        [Category("几何特征")]
        public virtual string Pybshear
        {
            get { return m_strPybshear; }
            set { m_strPybshear = value; }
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
        /// IsNegative false yields SSLC and true yields NSSL. Assigned values are discarded.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "SSLC";
                }
                else
                {
                    return "NSSL";
                }
            }
            set {  }
        }
    }
}
