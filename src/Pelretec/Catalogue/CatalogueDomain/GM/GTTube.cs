/*
 * Holds a tube body's single diameter string and two boolean flags that are hidden from the
 * property grid. Type derives one of two codes from the inherited IsNegative check.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 施工身体(器壁)
    /// </summary>
    public class GTTube : GTBody
    {
        protected string m_strPdiameter;
        /// <summary>
        /// Both flags default to true; Browsable(false) leaves them editable only from code.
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
        /// IsNegative false yields TUBE and true yields NTUB. The setter ignores its value.
        /// </summary>
        public override string Type
        {
            get
            {
                if (!this.IsNegative())
                {
                    return "TUBE";
                }
                else
                {
                    return "NTUB";
                }
            }
            set { }
        }

    }
}
