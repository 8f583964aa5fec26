using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Pelretec.Layout.LayoutDesigner
{
    /// <summary>
    /// Lays a designed drawing layout (the layout designer's XML) out again after sizes in it
    /// changed, e.g. a table's height set from its content: each component becomes a control with
    /// its size, position, margin, dock and anchor, in the order the designer reads them
    /// (FromXmlElement), the controls place themselves on the paint area as on the designer's
    /// paper, and the new sizes and positions are written back. Positions are left-bottom corners
    /// relative to the left-bottom corner of the area that holds them.
    /// </summary>
    public static class LayoutDesignerManager
    {
        public static XmlElement UpdateLayout(XmlElement layout)
        {
            foreach (XmlNode child in layout.ChildNodes)
            {
                XmlElement area = child as XmlElement;
                if (area == null || area.Name == "Property")
                    continue;
                Size size = GetSize(layout, area);
                using (Panel panel = new Panel())
                {
                    panel.Size = size;
                    Layout(panel, area);
                }
            }
            return layout;
        }

        /// <summary>The paint area's size: its own, else the paper's less its margins.</summary>
        private static Size GetSize(XmlElement paper, XmlElement area)
        {
            Size size = (Size)ReadValue(area["Property"], "Size", typeof(Size), Size.Empty);
            if (size.IsEmpty)
            {
                XmlElement property = paper["Property"];
                Size paperSize = (Size)ReadValue(property, "PaperMMSize", typeof(Size), Size.Empty);
                size = new Size(
                    paperSize.Width - (int)ReadValue(property, "SpaceLeft", typeof(int), 0) - (int)ReadValue(property, "SpaceRight", typeof(int), 0),
                    paperSize.Height - (int)ReadValue(property, "SpaceTop", typeof(int), 0) - (int)ReadValue(property, "SpaceBottom", typeof(int), 0));
            }
            return size;
        }

        private static void Layout(Control host, XmlElement element)
        {
            host.SuspendLayout();
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null || child.Name == "Property")
                    continue;
                XmlElement property = child["Property"];
                Control control = new Control();
                control.Tag = child;
                control.Size = (Size)ReadValue(property, "Size", typeof(Size), Size.Empty);
                Point leftBottom = (Point)ReadValue(property, "Location", typeof(Point), Point.Empty);
                control.Location = new Point(leftBottom.X, host.Height - leftBottom.Y - control.Height);
                control.Margin = (Padding)ReadValue(property, "Margin", typeof(Padding), Padding.Empty);
                control.Anchor = (AnchorStyles)ReadValue(property, "Anchor", typeof(AnchorStyles), AnchorStyles.Top | AnchorStyles.Left);
                control.Dock = (DockStyle)ReadValue(property, "Dock", typeof(DockStyle), DockStyle.None);
                host.Controls.Add(control);
                Layout(control, child);
            }
            host.ResumeLayout(true);
            foreach (Control control in host.Controls)
            {
                XmlElement property = ((XmlElement)control.Tag)["Property"];
                WriteValue(property, "Size", typeof(Size), control.Size);
                WriteValue(property, "Location", typeof(Point), new Point(control.Left, host.Height - control.Bottom));
            }
        }

        private static object ReadValue(XmlElement property, string strName, System.Type type, object defaultValue)
        {
            XmlElement value = property == null ? null : property[strName];
            if (value == null || value.InnerText.Trim().Length == 0)
                return defaultValue;
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value.InnerText);
        }

        private static void WriteValue(XmlElement property, string strName, System.Type type, object value)
        {
            XmlElement element = property[strName];
            if (element == null)
                return;
            element.InnerText = TypeDescriptor.GetConverter(type).ConvertToInvariantString(value);
        }
    }
}
