/*
 * Defines the drawing-area panel that sits inside a paper. The constructor creates its property
 * object and takes the background colour from the shared component configuration. OnPaint draws a
 * black frame and, when ShowInformation is set, a centred hint with the panel size. The panel can
 * only be moved through SetLocation, because assignments through this type's Location are dropped.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.Layout.Propertys;
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Layout.Component;
using System.Drawing.Design;

namespace Pelretec.Layout.Component
{
    /// <summary>
    /// 图纸的绘图区域组件
    /// </summary>
    [DisplayName("绘图区域")]
    public class ComponentPaintAera : Panel, IComponent
    {
        private PropertyForPaintAera    m_property = null;

        /// <summary>
        /// 获取组件的属性
        /// </summary>
        public Property Property { get { return m_property; } }
        /// <summary>
        /// 组件位置
        /// </summary>
        [Browsable(false)]
        public Point Location
        {
            get { return base.Location; }
            // Assignments are discarded. Because the base Control.Location is hidden rather than
            // overridden, a reference typed as Control still reaches the real setter.
            set { } // 不更改
        }
        /// <summary>
        /// 设置组件位置
        /// </summary>
        /// <param name="value"></param>
        public void SetLocation(Point value)
        {
            // This is the only way to move the panel through this type.
            // ComponentPaper.UpdatePaintAera uses it to place the area at the paper's left and top
            // spacing.
            base.Location = value;
        }

        /// <summary>
        /// ctor
        /// </summary>
        public ComponentPaintAera()
        {
            this.m_property = new PropertyForPaintAera(this);
            this.BorderStyle = BorderStyle.None;
            this.BackColor = ComponentConfig.Instance.PaperDrawAeraColor;
        }
        /// <summary>
        /// 绘制本视图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Width-1 and Height-1 keep the right and bottom edges inside the client area, so all
            // four sides of the frame are visible.
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new System.Drawing.Rectangle(0, 0, this.Width-1, this.Height-1));
            if (!Property.ShowInformation)
            {
                return;
            }
            // The size is labelled mm because the paper maps millimetre sizes one to one onto
            // control sizes; for example, a 190×277 panel shows 190×277mm.
            string strInfo = "图纸绘图区 " + this.Size.Width + "×" + this.Size.Height + "mm";
            strInfo += "\n请在 组件箱 内拖放 容器 或 视图 到本区域";
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(strInfo, this.Font, Brushes.LightSkyBlue, this.ClientRectangle, format);
            format.Dispose();
        }
    }
}
