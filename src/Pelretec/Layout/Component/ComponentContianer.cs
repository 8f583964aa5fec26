/*
 * A Windows Forms panel that serves as a layout container and exposes its settings through the
 * Property object it creates for itself. When painted, it always draws a one-pixel black border,
 * and then draws a centred hint text only while Property.ShowInformation is set.
 */
using Pelretec.Layout.Propertys;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Pelretec.Layout.Component
{
    /// <summary>
    /// 容器组件类。
    /// </summary>
    [ToolboxBitmap(typeof(ComponentContianer),"Container.gif"),DisplayName("容器")]
    public class ComponentContianer:Panel,Pelretec.Layout.Component.IComponent
    {
        Pelretec.Layout.Propertys.PropertyForContianer m_property;
        #region IComponent 成员
        public Pelretec.Layout.Propertys.Property Property
        {
	        get { return m_property; }

        }
        #endregion

         public ComponentContianer():base()
        {
            // The property object is created before anything else, so it is already set by the
            // time OnPaint reads Property.ShowInformation.
            m_property = new PropertyForContianer(this);
            // The visible frame comes from OnPaint, not from the panel's own border style.
            this.BorderStyle = BorderStyle.None;
            this.Location = new Point(20, 20);
        }

         protected override void OnPaint(PaintEventArgs e)
         {
             // The width and height are reduced by one because a one-pixel pen covers Width+1
             // pixels. For a 200x100 panel, the frame runs from (0,0) to (199,99) and stays inside
             // the client area. The frame is drawn before the ShowInformation check, so it shows
             // even when the hint is hidden.
             e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
             if (!Property.ShowInformation)
             {
                 return;
             }
             string title = "布局容器\n请拖放'视图'或'容器'到本区域";
             StringFormat format = new StringFormat();
             format.LineAlignment = StringAlignment.Center;
             format.Alignment = StringAlignment.Center;
             e.Graphics.DrawString(title, this.Font, Brushes.LightSkyBlue, this.ClientRectangle, format);
             format.Dispose();
         }
    }
}
