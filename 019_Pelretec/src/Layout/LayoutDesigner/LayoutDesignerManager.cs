using System.Xml;

namespace Pelretec.Layout.LayoutDesigner
{
    /// <summary>
    /// Lays a designed drawing layout out again after sizes in it changed (e.g. a table's height
    /// set from its content): the layout is loaded onto a layout designer, whose components place
    /// themselves (dock and anchor) on the paper, and read back.
    /// </summary>
    public static class LayoutDesignerManager
    {
        public static XmlElement UpdateLayout(XmlElement layout)
        {
            using (LayoutDesignControl designer = new LayoutDesignControl())
            {
                designer.FromXmlElement(layout);
                XmlDocument doc = new XmlDocument();
                XmlElement element = designer.ToXmlElement(doc);
                doc.AppendChild(element);
                return element;
            }
        }
    }
}
