/*
 * Holds a load point as plain stored data: a position, a reference id and a description. It has no
 * logic beyond get and set. Position and description carry property-grid attributes, and changing
 * the position marks the point for a redraw.
 */
namespace Pelretec.Design.Equip
{
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.FrameWork.Config;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.Graphics.CADExtensions.DatabaseServices;
    using Pelretec.Design.StructDomain;
    using Pelretec.PropertyEditor.Attributes;
    using System.ComponentModel;

    /// <summary>
    /// 装载点
    /// </summary>
    public class EquipLoadPoint : NodeObject
    {
        protected ObjectId m_strCref;
        protected string m_strDescription;					//描述
        /// <summary>
        /// Starts at the origin, so a load point whose position is never set reads as (0,0,0).
        /// </summary>
        protected GePoint3d m_pos = GePoint3d.Origin;

        public EquipLoadPoint()
        {

        }

        #region 属性
        [Category("基本属性")]
        [Description("设计元件中心点的笛卡尔坐标")]
        [RedrawWhenChanged]
        [DisplayName("位置")]
        public virtual GePoint3d Pos
        {
            get
            {
                return m_pos;
            }
            set
            {
                m_pos = value;
            }
        }

        /// <summary>
        /// Stores the id as given; nothing here checks that it refers to an existing object.
        /// </summary>
        public virtual ObjectId Cref
        {
            get { return this.m_strCref; }
            set { m_strCref = value; }
        }

        [Description("描述")]
        [DisplayName("描述")]
        [Category("基本属性")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        #endregion
    }
}
