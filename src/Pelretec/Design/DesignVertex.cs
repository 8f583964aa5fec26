/*
 * Stores a single 3D position for a design node, starting at the origin and exposed through a
 * virtual Pos property whose attributes give it a display name, a category, a description and a
 * redraw-on-change flag.
 */
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design
{
    /// <summary>
    /// 设计顶点类
    /// </summary>
    public class DesignVertex : NodeObject
    {
        /// <summary>
        /// 顶点的位置
        /// </summary>
        protected GePoint3d m_pos = GePoint3d.Origin;

        /// <summary>
        /// 顶点的位置属性
        /// </summary>
        [DisplayName("位置"), Category("基本属性"), Pelretec.PropertyEditor.Attributes.RedrawWhenChanged,Description("设计元件中心点的笛卡尔坐标")]
        public virtual GePoint3d Pos
        {
            set { m_pos = value; }
            get { return m_pos; }
        }

    }
}
