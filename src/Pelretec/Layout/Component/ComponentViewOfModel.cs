/*
 * Implements the model view placeholder, a fixed 160×120 label with a 3-pixel margin that owns a
 * PropertyForViewOfModel. OnPaint draws a black frame and, when ShowInformation is set, lists the
 * view name, projection direction, alignment and output scale taken from the property. GetFormat
 * converts the property's ContentAlignment into the horizontal and vertical alignments of a
 * StringFormat, so the text block sits where the alignment setting says. The caller of GetFormat
 * owns the returned StringFormat and disposes it after drawing.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.Layout.Propertys;
using System.Drawing;

namespace Pelretec.Layout.Component
{
    /// <summary>
    /// 视图的组件
    /// </summary>
    [DisplayName("模型视图")]
    [ToolboxBitmap(typeof(ComponentViewOfModel), "Model.bmp")]
    public class ComponentViewOfModel : Label, IComponent
    {
        /// <summary>
        /// This is assigned only in the constructor, so Property and the paint code read it without
        /// a null check.
        /// </summary>
        private PropertyForViewOfModel   m_property = null;

        /// <summary>
        /// 获取组件的属性
        /// </summary>
        public Property Property { get { return m_property; } }
        /// <summary>
        /// ctor
        /// </summary>
        public ComponentViewOfModel()
        {
            this.m_property = new PropertyForViewOfModel(this);
            this.BorderStyle = BorderStyle.None;
            // AutoSize is switched off so the label keeps the fixed size set next instead of
            // fitting itself to its Text.
            this.AutoSize = false;
            this.Size = new Size(160, 120);
            this.Margin = new Padding(3, 3, 3, 3);
        }
        /// <summary>
        /// 绘制本视图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The frame is drawn before the ShowInformation check, so it appears even when the
            // text is hidden.
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new System.Drawing.Rectangle(0, 0, this.Width-1, this.Height-1));
            if (!Property.ShowInformation)
            {
                return;
            }
            StringFormat format = GetFormat();
            string strInfo = "模型视图\n";
            strInfo += string.Format("视图名称: {0}\n", m_property.Name);
            strInfo += string.Format("投影方向: {0}\n", m_property.Direction);
            strInfo += string.Format("对齐方式: {0}\n", m_property.Agint);
            // When AutoScale is on, the scale line shows 自动设置 instead of the Scale value.
            strInfo += string.Format("出图比例: {0}", m_property.AutoScale ? "自动设置" : m_property.Scale.ToString());
            e.Graphics.DrawString(strInfo, this.Font, Brushes.LightSkyBlue, this.ClientRectangle, format);
            format.Dispose();
        }
        /// <summary>
        /// 获取StringFormat对象
        /// </summary>
        /// <returns></returns>
        protected StringFormat GetFormat()
        {
            StringFormat format = new StringFormat();
            // The column part of the alignment (Left, Center, Right) maps to Alignment Near,
            // Center or Far. The row part (Top, Middle, Bottom) maps to LineAlignment Near, Center
            // or Far. For example, BottomRight gives Far and Far, putting the text in the lower
            // right corner.
            switch (m_property.Agint)
            {
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                // Any value outside the nine named members, such as a cast integer, falls back to
                // centring in both directions.
                default:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
            }
            return format;
        }
    }
}
