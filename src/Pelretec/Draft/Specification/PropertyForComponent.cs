/*
 * Property subclass describing a component's size, lower-left location, docking and anchoring,
 * using the Windows Forms DockStyle and AnchorStyles enums. The System.ComponentModel attributes
 * give each value a display name, category or description for tools that read them.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Pelretec.Graphics.GeometricModel;

using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Layout;

namespace Pelretec.Draft.Specification
{
    public class PropertyForComponent : Property
    {
        /// <summary>
        /// 初始化组件的属性信息。
        /// </summary>
        public PropertyForComponent()
            : base()
        {
        }

        /// <summary>
        /// Starts as Size.None, and Location starts as Point.Origion; nothing here computes them,
        /// so they hold whatever is assigned.
        /// </summary>
        private Size m_sizeOfComponent = Size.None;
        /// <summary>
        /// 组件的大小信息。
        /// </summary>
        [Description("组件的大小(宽，高)")]
        public virtual Size Size
        {
            get { return m_sizeOfComponent; }
            set { m_sizeOfComponent = value; }
        }

        private Point m_leftBottom = Point.Origion;
        /// <summary>
        /// 组件的左下角位置信息。
        /// </summary>
        [Description("组件的左下角相对图纸坐下角的坐标")]
        public Point Location
        {
            get { return m_leftBottom; }
            set { m_leftBottom = value; }
        }

        private System.Windows.Forms.DockStyle m_eDockStyle = DockStyle.None;
        /// <summary>
        /// 嵌入风格。
        /// </summary>
        [DisplayName("停靠")]
        [Category("布局")]
        [Description("要绑定到的父容器的边框")]
        public System.Windows.Forms.DockStyle Dock
        {
            get { return m_eDockStyle; }
            set { m_eDockStyle = value; }
        }

        /// <summary>
        /// Dock and Anchor both start at None and are stored separately; this class does no
        /// checking between them.
        /// </summary>
        private AnchorStyles m_eAnchorStyles = AnchorStyles.None;
        /// <summary>
        /// 锚定风格。
        /// </summary>
        [DisplayName("锚定")]
        [Category("布局")]
        [Description("定义某个组件绑定到的容器的边缘。当组件锚定到某个边缘时，指定边缘与组件最接近的边缘之间的距离将保持不变。与此属性只在Dock属性值为None时有效。")]
        public AnchorStyles Anchor
        {
            get { return m_eAnchorStyles; }
            set { m_eAnchorStyles = value; }
        }
    }
}
