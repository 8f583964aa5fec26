/*
 * Holds a site as plain descriptive data, with several fields hidden from the property grid and no
 * drawing of its own. Its colour comes from the global default colour and its type code reads as
 * SITE. Its Highlight and Update overrides do nothing.
 */
namespace Pelretec.Design
{
    using System;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.FrameWork.Config;
    using Pelretec.Graphics.GeometricProcessor;
    using System.ComponentModel;
    using System.Xml.Serialization;


    /// <summary>
    /// Site 是Zone的逻辑上级
    /// </summary>
    public class Site : DesignNodeObject
    {
        protected short m_shortArea;
        protected string m_strDescription;	//描述
        protected string m_strFunction;		//功能
        protected string m_strModule;		//模块
        protected short m_shortNumber;		//编号
        protected Pelretec.FrameWork.ObjectId m_strOrrf;		//两个对象间的连接
        protected string m_strPurpose;        //目的
        protected string m_strRlstored;		//相对位置存储
        protected string m_strStmf;


        #region 构造函数
        public Site()
        {
        }
        #endregion

        /// <summary>
        /// Reads the default colour from the global colour configuration on every call, so a change
        /// to that setting shows up the next time the colour is asked for.
        /// </summary>
        protected override Pelretec.Graphics.GeometricModel.Color GetColorBySetting()
        {
            return Pelretec.FrameWork.Config.GlobalConfig.Instance.ColorConfig.DefaultColor;
        }

        #region 属性
        /// <summary>
        /// The getter always returns SITE; the setter writes m_strType, which this getter never
        /// reads, so setting Type does not change what is read back.
        /// </summary>
        public override string Type
        {
            get { return "SITE"; }
            set { this.m_strType = value; }
        }

        [Description("描叙")]
        [Category("工厂属性")]
        [DisplayName("描叙")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        [Category("工厂属性")]
        [Description("功能")]
        [DisplayName("功能")]
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        /// <summary>
        /// Stored as short, so only values from -32768 to 32767 fit.
        /// </summary>
        [Description("编号")]
        [Category("工厂属性")]
        [DisplayName("编号")]
        public virtual short Number
        {
            get { return m_shortNumber; }
            set { m_shortNumber = value; }
        }

        [DisplayName("目的")]
        [Category("工厂属性")]
        [Description("目的")]
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }


        /// <summary>
        /// Area through Stmf are hidden from the property grid but remain readable and writable
        /// from code.
        /// </summary>
        [Browsable(false)]
        public virtual short Area
        {
            get { return m_shortArea; }
            set { m_shortArea = value; }
        }

        [Browsable(false)]
        public virtual string Module
        {
            get { return m_strModule; }
            set { m_strModule = value; }
        }

        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            get { return m_strOrrf; }
            set { m_strOrrf = value; }
        }

        [Browsable(false)]
        public virtual string Rlstored
        {
            get { return m_strRlstored; }
            set { m_strRlstored = value; }
        }

        [Browsable(false)]
        public virtual string Stmf
        {
            get { return this.m_strStmf; }
            set { m_strStmf = value; }
        }
        #endregion

        #region 基本操作
        /// <summary>
        /// Empty override: highlighting a site draws nothing, and the base implementation is not
        /// called.
        /// </summary>
        public override void Highlight(IGraphicSpace space, Color color)
        {

        }

        /// <summary>
        /// Also empty, so an update request leaves the graphic space unchanged for this object and
        /// the base Update is not called.
        /// </summary>
        public override void Update(IGraphicSpace space)
        {

        }

        #endregion
    }
}
