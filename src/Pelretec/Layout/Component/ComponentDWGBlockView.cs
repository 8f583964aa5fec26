/*
 * Draws a layout component as a placeholder box for a DWG block instead of drawing the block
 * itself. The constructor creates the component's property object, bound to this control, and
 * IComponent exposes it. OnPaint fills the box and outlines it. When ShowInformation is set, it
 * centres one status line in the box: a red message if no block path is set or the file does not
 * exist, otherwise the block file's name in dark blue.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Pelretec.Layout.Component
{
    [ToolboxBitmap(typeof(ComponentDWGBlockView), "Block.ico"), DisplayName("图块视图")]
    public class ComponentDWGBlockView : Label, IComponent
    {
        private Pelretec.Layout.Propertys.PropertyForDWGBlock m_property;
        public Pelretec.Layout.Propertys.Property Property
        {
            get { return m_property; }
        }

        #region 构造函数
        public ComponentDWGBlockView()
        {
            m_property = new Pelretec.Layout.Propertys.PropertyForDWGBlock(this);
            
            this.BorderStyle = BorderStyle.None;
            this.AutoSize = false;
            this.Size = new Size(150, 100);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.SkyBlue, this.ClientRectangle);
            // Width - 1 and Height - 1 keep the right and bottom edges inside the client area; at
            // the default 150 x 100 the outline runs from 0 to 149 and from 0 to 99.
            e.Graphics.DrawRectangle(Pens.DarkBlue, new Rectangle(0, 0, this.Width - 1, this.Height - 1));

            if (this.Property.ShowInformation)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                // Null and empty both count as unset; any other text goes on to the File.Exists
                // check.
                if (m_property.BlockPath == null || m_property.BlockPath == string.Empty)
                {
                    e.Graphics.DrawString("没有指定要显示的图块！", this.Font, Brushes.Red, this.ClientRectangle, sf);
                }
                else if (!File.Exists(m_property.BlockPath))
                {
                    e.Graphics.DrawString("指定的图块文件不存在！", this.Font, Brushes.Red, this.ClientRectangle, sf);
                }
                else
                {
                    // Only the bare name is shown, so a path ending in "door.dwg" is drawn as
                    // "door".
                    string strName = Path.GetFileNameWithoutExtension(m_property.BlockPath);
                    e.Graphics.DrawString("图块：" + strName, this.Font, Brushes.DarkBlue, this.ClientRectangle, sf);
                }
                // StringFormat holds a GDI+ resource, so it is released after each paint.
                sf.Dispose();
            }
        }
        #endregion
    }
}
