/*
 * Implements the paper control. Its size comes straight from PropertyPaper.PaperMMSize, one
 * control unit per millimetre. A drawing area assigned to PaintAera is sized and placed inside the
 * paper's four spacing margins. UpdateProperty is the refresh path after a property change: it
 * resizes the paper, recomputes the area and then repaints both. When ShowInformation is set,
 * OnPaint writes the paper size as vertical text into the left margin strip.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.Layout.Propertys;
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
namespace Pelretec.Layout.Component
{
    /// <summary>
    /// 图纸的组件
    /// </summary>
    [DisplayName("图纸")]
    public class ComponentPaper : UserControl, IComponent
    {
        /// <summary>
        /// This is null until an area is assigned through PaintAera, and UpdatePaintAera skips its
        /// work while it is null.
        /// </summary>
        private ComponentPaintAera m_paintAera = null;
        private PropertyForPaper m_property = null;
        /// <summary>
        /// 返回图纸的属性
        /// </summary>
        public Property Property { get { return m_property; } } 
        /// <summary>
        /// 返回图纸的属性
        /// </summary>
        public PropertyForPaper PropertyPaper { get { return m_property; } }
        /// <summary>
        /// 图纸内绘图区
        /// </summary>
        public ComponentPaintAera PaintAera
        {
            get { return m_paintAera; }
            set
            {
                m_paintAera = value;
                // Assigning an area immediately fits it to the current paper size and margins, so
                // no separate call is needed.
                UpdatePaintAera();
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public ComponentPaper()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            // The property object must exist before UpdateSize runs, because UpdateSize reads
            // PaperMMSize from it.
            this.m_property = new PropertyForPaper(this);
            UpdateSize();
            
        }
        /// <summary>
        /// 处理绘图区组件大小
        /// </summary>
        protected void UpdatePaintAera()
        {
            if (this.PaintAera != null)
            {
                Size size = PropertyPaper.PaperMMSize;
                // The area is the paper size minus the opposing margins. For example, a 210×297
                // paper with left 20 and right, top and bottom 5 gives a 185×287 area placed at
                // (20,5).
                Size sizeArea = new Size(size.Width - PropertyPaper.SpaceLeft - PropertyPaper.SpaceRight,
                    size.Height - PropertyPaper.SpaceTop - PropertyPaper.SpaceBottom);

                PaintAera.Size = sizeArea;
                // Pinning the minimum and maximum to the same size stops layout or resizing from
                // moving the area away from the computed size.
                PaintAera.MinimumSize = sizeArea;
                PaintAera.MaximumSize = sizeArea;
                PaintAera.SetLocation(new Point(PropertyPaper.SpaceLeft, PropertyPaper.SpaceTop));
                // The margin repeats the spacing values, so a parent that arranges children by
                // margin places the area at the same offset as its Location.
                PaintAera.Margin = new Padding(PropertyPaper.SpaceLeft, PropertyPaper.SpaceTop,
                    PropertyPaper.SpaceRight, PropertyPaper.SpaceBottom);
            }
        }
        /// <summary>
        /// 处理本图纸控件的大小
        /// </summary>
        protected void UpdateSize()
        {
            Size = PropertyPaper.PaperMMSize;
        }
        /// <summary>
        /// 当图纸属性更新时响应
        /// </summary>
        public void UpdateProperty()
        {
            // The paper's own size is set before the area is recomputed from it. Both controls are
            // then invalidated so the new sizes and texts are redrawn.
            UpdateSize();
            UpdatePaintAera();
            this.Invalidate(false);
            PaintAera.Invalidate(false);
        }
        /// <summary>
        /// 绘制图纸
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With information off, only the base painting runs. With it on, the base OnPaint is
            // not called and only the text is drawn.
            if (!Property.ShowInformation)
            {
                base.OnPaint(e);
                return;
            }
            string strInfo = "图纸 大小" + PropertyPaper.PaperMMSize.Width + "×" + PropertyPaper.PaperMMSize.Height + "mm.";
            strInfo += " (点击查看图纸属性)";
            // The text box is the left margin strip: one pixel in from the edge, SpaceLeft−2 wide,
            // and spanning the same vertical range as the drawing area.
            Rectangle rect = new Rectangle(1, PropertyPaper.SpaceTop, PropertyPaper.SpaceLeft - 2, PropertyPaper.PaperMMSize.Height - PropertyPaper.SpaceTop - PropertyPaper.SpaceBottom);
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionVertical;
            e.Graphics.DrawString(strInfo, this.Font, Brushes.LightSkyBlue, rect, format);
            format.Dispose();
        }
    }
}
