/*
 * Holds the page settings of a drawing sheet: a custom size in millimetres and a paper type that
 * starts as A2. It also holds four margins (left 30; top, right and bottom 15), a template path
 * and a flag for drawing only the frame. Every member is a plain get/set over its backing field,
 * with no checks or conversion. Any validation therefore has to happen wherever these values are
 * read.
 */
#region WPF
#endregion
using Pelretec.Draft.DraftCommon;
using System.ComponentModel;
using System.Drawing.Design;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 图纸页的属性
    /// </summary>
    public class PropertyForPaper : Property
    {
        /// <summary>
        /// Starts as Size.None, so no custom size exists until one is assigned.
        /// </summary>
        private Size m_sizeOfPaper = Size.None;
        private PaperType m_eExtrenSize = PaperType.A2;
        /// <summary>
        /// Margins are whole numbers, and the left margin starts at twice the others.
        /// </summary>
        private int m_nSpaceLeft = 30;
        private int m_nSpaceTop = 15;
        private int m_nSpaceRight = 15;
        private int m_nSpaceBottom = 15;
        /// <summary>
        /// 图纸尺寸,单位mm
        /// 当PageType为ePaperCustom的时候起作用
        /// </summary>
        public Size PaperMMSize
        {
            get
            {
                return this.m_sizeOfPaper;
            }
            set
            {
                this.m_sizeOfPaper = value;
            }
        }
        /// <summary>
        /// 图纸下边界距离。
        /// </summary>
        [DisplayName("下")]
        public int SpaceBottom
        {
            get
            {
                return m_nSpaceBottom;
            }
            set
            {
                m_nSpaceBottom = value;
            }
        }
        /// <summary>
        /// 图纸右边界距离。
        /// </summary>
        [DisplayName("右")]
        public int SpaceRight
        {
            get
            {
                return m_nSpaceRight;
            }
            set
            {
                m_nSpaceRight = value;
            }
        }
        /// <summary>
        /// 图纸的上边界距离。
        /// </summary>
        [DisplayName("上")]
        public int SpaceTop
        {
            get
            {
                return m_nSpaceTop;
            }
            set
            {
                m_nSpaceTop = value;
            }
        }
        /// <summary>
        /// 图纸左边界距离。
        /// </summary>
        [DisplayName("左")]
        public int SpaceLeft
        {
            get
            {
                return m_nSpaceLeft;
            }
            set
            {
                m_nSpaceLeft = value;
            }
        }
        /// <summary>
        /// Null until set. The getter returns the path exactly as stored, without any path
        /// conversion.
        /// </summary>
        string m_strPaperBackTemplete;
        /// <summary>
        /// 图零模版,如果该模版不为空,系统按实际纸的尺寸类型来选择。
        /// 如果为空,则按内定的A2的图框来框出图纸。
        /// </summary>
        public string PaperBackTemplete
        {
            get
            {
                return this.m_strPaperBackTemplete;
            }
            set
            {
                this.m_strPaperBackTemplete = value;
            }
        }
        /// <summary>
        /// False by default, so the full sheet content is drawn unless it is turned on.
        /// </summary>
        private bool m_bOnlyShowTemplate;
        /// <summary>
        /// 是否只绘制图框。
        /// </summary>
        public bool OnlyShowTemplate
        {
            get
            {
                return this.m_bOnlyShowTemplate;
            }
            set
            {
                this.m_bOnlyShowTemplate = value;
            }
        }
        /// <summary>
        /// 纸张大小
        /// </summary>
        public PaperType ExternPaperSize
        {
            get
            {
                return m_eExtrenSize;
            }
            set
            {
                m_eExtrenSize = value;
            }
        }
    }
}
