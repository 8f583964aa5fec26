using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// 模型视图组件的属性: the layout designer's side of a model view. Its properties carry the
    /// names of Pelretec.Draft.Specification.PropertyForViewOfModel, which SpecTranslator reads the
    /// saved layout into. The name is the component's own (unique on the design surface); the
    /// other values are shown on the component, so setting one repaints it.
    /// </summary>
    public class PropertyForViewOfModel : PropertyForComponent
    {
        #region 属性

        /// <summary>
        /// 模型视图的名称。
        /// 布局完成后，各视图的名称必须不同。
        /// </summary>
        [Category("选项")]
        [DisplayName("名称")]
        [Description("-模型视图的名称。一般可设置为描述该视图上投影方向、剖切信息等信息。\n"
                   + "-在同一次布局设计中，所有模型视图的名称必须各不相同。")]
        public string Name
        {
            get { return Control.Name; }
            set
            {
                Control.Name = value;
                Control.Invalidate(false);
            }
        }

        /// <summary>
        /// 视图投影方向名称，默认标准投影，共有10种投影方向。
        /// </summary>
        [Category("选项")]
        [DisplayName("投影方向")]
        public string Direction
        {
            get { return m_strDir; }
            set
            {
                m_strDir = value;
                Control.Invalidate(false);
            }
        }
        private string m_strDir = "俯视";

        /// <summary>
        /// 生成图纸时，模型到图纸的换算比例。
        /// </summary>
        [Category("选项")]
        [DisplayName("比例")]
        [Description("-生成图纸时，模型到图纸的换算比例。\n"
                  + "-该属性仅'自动比例'属性值为'False'时有效。\n"
                  + "-如果设置了'自动比例'属性为True，则该属性值会在出图时依据本模型视图大小自动计算合适值。")]
        public double Scale
        {
            get { return m_dScale; }
            set
            {
                m_dScale = value;
                Control.Invalidate(false);
            }
        }
        private double m_dScale = 1 / 4.0f;

        /// <summary>
        /// 生成图纸时，图纸的图形按'比例'属性缩放后，再按本属性进一步缩放
        /// </summary>
        [Category("选项")]
        [DisplayName("图形比例")]
        [Description("-生成图纸时，模型按'比例'属性缩放后，再按本属性进一步缩放。\n"
                   + "-本属性仅'自动比例'属性值为'True'时有效。\n"
                   + "-本属性值类型为百分比，100%表示不缩放。")]
        public double GraphicScale
        {
            get { return m_dGraphicScale; }
            set { m_dGraphicScale = value; }
        }
        private double m_dGraphicScale = 1;

        /// <summary>
        /// 生成图纸时，是否自动根据视图大小计算模型到图纸的转换比例（即'比例'属性的值）。
        /// </summary>
        [Category("选项")]
        [DisplayName("自动比例")]
        [Description("-生成图纸时，是否自动根据视图大小计算模型到图纸的转换比例（即'比例'属性的值）。")]
        public bool AutoScale
        {
            get { return m_bAutoScale; }
            set
            {
                m_bAutoScale = value;
                Control.Invalidate(false);
            }
        }
        private bool m_bAutoScale = true;

        /// <summary>
        /// 模型在视图里的对齐方式
        /// </summary>
        [Category("选项")]
        [DisplayName("对齐方式")]
        [Description("模型在视图内的对齐方式")]
        public ContentAlignment Agint
        {
            get { return m_alignment; }
            set
            {
                m_alignment = value;
                Control.Invalidate(false);
            }
        }
        private ContentAlignment m_alignment;

        #endregion

        #region 构造函数

        public PropertyForViewOfModel(Control control)
            : base(control)
        {
        }
        #endregion
    }
}
