using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.Layout.Propertys.Attributes;
using Pelretec.Layout.Propertys.Converters;

namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// 图块组件的属性: the layout designer's side of a DWG block placed on the sheet (read into
    /// Pelretec.Draft.Specification.PropertyForDWGBlock). The path is shown on the component, so
    /// setting it repaints it.
    /// </summary>
    public class PropertyForDWGBlock : PropertyForComponent
    {
        /// <summary>
        /// 图块文件的路径
        /// </summary>
        [Category("选项")]
        [DisplayName("图块文件")]
        [Description("放置到图纸上的图块(AutoCAD的dwg文件)。")]
        [Editor(typeof(DWGPathEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PathProperty]
        public string BlockPath
        {
            get { return m_strBlockPath; }
            set
            {
                m_strBlockPath = value;
                Control.Invalidate(false);
            }
        }
        private string m_strBlockPath;

        public PropertyForDWGBlock(Control control)
            : base(control)
        {
        }
    }
}
