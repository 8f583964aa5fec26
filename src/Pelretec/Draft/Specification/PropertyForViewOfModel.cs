/*
 * Settings for one model view in a drawing layout: its name, projection direction name, scale,
 * graphic scale, auto-scale flag and alignment, plus a node list and a tag that are both marked
 * NoSerialize. The direction defaults to 俯视, which ProjectionConvert maps to +Z, and the scale
 * defaults to 0.25. GetLeftBottom shifts the view's lower-left corner, taken from the base
 * Location and Size, when its content changes size, so that the chosen alignment edge stays in
 * place.
 */
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Point = Pelretec.Draft.DraftCommon.Point;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 模型视图
    /// </summary>
    public class PropertyForViewOfModel : PropertyForComponent
    {
        public PropertyForViewOfModel()
        {
        }

        /// <summary>
        /// 模型视图的名称。
        /// 布局完成后，各视图的名称必须不同。
        /// </summary>
        [Description("-模型视图的名称。一般可设置为描述该视图上投影方向、剖切信息等信息。\n"
                   + "-在同一次布局设计中，所有模型视图的名称必须各不相同。")]
        public string Name
        {
            get{ return m_strName; }
            set{ m_strName = value; }
        }
        string m_strName;

        /// <summary>
        /// 视图投影方向名称，默认标准投影，共有10种投影方向。
        /// </summary>
        [DisplayName("投影方向")]
        public string Direction
        {
            // Holds either one of the standard view names or an "x,y,z" triple, the two forms
            // ProjectionConvert.FromString accepts.
            get { return m_strDir; }
            set { m_strDir = value; }
        }

        /// <summary>
        /// 生成图纸时，模型到图纸的换算比例。
        /// </summary>
        [DisplayName("比例")]
        [Description("-生成图纸时，模型到图纸的换算比例。\n"
                  + "-该属性仅'自动比例'属性值为'False'时有效。\n"
                  + "-如果设置了'自动比例'属性为True，则该属性值会在出图时依据本模型视图大小自动计算合适值。")]
        public double Scale
        {
            // The first view's value is what AbstractCellFactory.InitIconTable writes into the
            // sign-off table as a ratio, for example 0.25 as "1:4".
            get { return m_dScale; }
            set { m_dScale = value; }
        }

        /// <summary>
        /// 生成图纸时，图纸的图形按'比例'属性缩放后，再按本属性进一步缩放
        /// </summary>
        [DisplayName("图形比例")]
        [Description("-生成图纸时，模型按'比例'属性缩放后，再按本属性进一步缩放。\n"
                   + "-本属性仅'自动比例'属性值为'True'时有效。\n"
                   + "-本属性值类型为百分比，100%表示不缩放。")]
        public double GraphicScale
        {
            get { return m_dGraphicScale; }
            set { m_dGraphicScale = value; }
        }

        /// <summary>
        /// 生成图纸时，是否自动根据视图大小计算模型到图纸的转换比例（即'比例'属性的值）。
        /// </summary>
        [DisplayName("自动比例"),
        Description("-生成图纸时，是否自动根据视图大小计算模型到图纸的转换比例（即'比例'属性的值）。")]
        public bool AutoScale
        {
            get{ return m_bAutoScale; }
            set{ m_bAutoScale = value; }
        }

        /// <summary>
        /// 模型在视图里的对齐方式
        /// </summary>
        [Description("模型在视图内的对齐方式")]
        public ContentAlignment Agint
        {
            get{ return m_alignment; }
            set{ m_alignment = value; }
        }
        /// <summary>
        /// Left unset, this is the enum's zero value, which is not one of the named alignments, so
        /// GetLeftBottom applies no shift.
        /// </summary>
        ContentAlignment m_alignment;

        /// <summary>
        /// 视图投影的方向名称
        /// </summary>
        string m_strDir = "俯视";
        /// <summary>
        /// 模型与图纸的转换比例
        /// </summary>
        double m_dScale = 1 / 4.0f;
        /// <summary>
        /// 模型与图纸的图形转换比例
        /// </summary>
        double m_dGraphicScale = 1;
        /// <summary>
        /// 模型转到图纸时是否自动计算转换比例
        /// </summary>
        bool m_bAutoScale = true;
        /// <summary>
        /// 布局设计的模型绘图节点列表
        /// </summary>
        List<NodeObject> m_listDraftNodes = new List<NodeObject>();
        [NoSerialize]
        public List<NodeObject> DraftNodes
        {
            // There is only a getter, so callers add nodes to this same list instance.
            get { return m_listDraftNodes; }
        }

        /// <summary>
        /// 当图纸内的预览编辑内容大小改变后，获取模型视图的最新左下角位置
        /// </summary>
        /// <param name="dNewWidth">编辑内容的新宽度</param>
        /// <param name="dNewHeight">编辑内容的新高度</param>
        /// <returns>最新左下角点</returns>
        public Point GetLeftBottom(double dNewWidth, double dNewHeight)
        {
            // Y grows upward here: the Bottom alignments keep Y, and the Top alignments move it by
            // the full height difference. For example, with Size 100×80 and new content 60×40,
            // MiddleCenter adds 20 to both X and Y, while TopRight adds 40 to both. BottomLeft and
            // any unlisted value return Location unchanged. Content larger than Size gives
            // negative differences, which move the corner left or down.
            Point ptLB = Location;
            switch (Agint)
            {
                case ContentAlignment.BottomCenter:
                    ptLB.X += (Size.Width - dNewWidth) / 2;
                    break;

                case ContentAlignment.BottomRight:
                    ptLB.X += (Size.Width - dNewWidth);
                    break;

                case ContentAlignment.MiddleCenter:
                    ptLB.X += (Size.Width - dNewWidth) / 2;
                    ptLB.Y += (Size.Height - dNewHeight) / 2;
                    break;

                case ContentAlignment.MiddleLeft:
                    ptLB.Y += (Size.Height - dNewHeight) / 2;
                    break;

                case ContentAlignment.MiddleRight:
                    ptLB.X += (Size.Width - dNewWidth);
                    ptLB.Y += (Size.Height - dNewHeight) / 2;
                    break;

                case ContentAlignment.TopCenter:
                    ptLB.Y += (Size.Height - dNewHeight);
                    ptLB.X += (Size.Width - dNewWidth) / 2;
                    break;

                case ContentAlignment.TopLeft:
                    ptLB.Y += (Size.Height - dNewHeight);
                    break;

                case ContentAlignment.TopRight:
                    ptLB.Y += (Size.Height - dNewHeight);
                    ptLB.X += (Size.Width - dNewWidth);
                    break;
            }
            return ptLB;
        }

        /// <summary>
        /// 标记属性
        /// </summary>
        [NoSerialize]
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        /// <summary>
        /// 标记属性
        /// </summary>
        object m_tag;
    }
}
