/*
 * Defines two loop primitives that report fixed type codes. The polygon also keeps a display level
 * list and an obstruction value. The polyhedron point list adds nothing beyond its type code.
 */
namespace Pelretec.Design.Primitives
{
    using System;
    using Pelretec.FrameWork.BaseType;
    using Pelretec.Design;
    using System.ComponentModel;
    using Pelretec.Converters;
    using DomainFramework = Pelretec.FrameWork;
    using Pelretec.PropertyEditor.Attributes;

    /// <summary>
    /// 设计图元 = 多边形，设计图元(对象名：POGO)
    /// </summary>
    public class EquipPolygon : DesignLoop
    {
        #region Data Member
        protected int				 m_nObstruct;
        /// <summary>
        /// Created empty, so Level does not read null on a new object; the setter accepts any list,
        /// null included.
        /// </summary>
        protected StdArrayList		m_strLevelArray = new StdArrayList();    //几何实体横截面可见等级
        #endregion

        #region Constructors
        /** Default constructor. */
        public EquipPolygon()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Always returns POGO; there is no setter here.
        /// </summary>
        public override string Type
        {
            get
            {
                return "POGO";
            }
        }

        /// <summary>
        /// Shown through LevelConverter, and a change marks the polygon for a redraw.
        /// </summary>
        [Category("显示属性")]
        [TypeConverter(typeof(LevelConverter))]
        [RedrawWhenChanged]
        [DisplayName("显示标准")]
        [Description("是一个整数区间,用来控制是否显示")]
        public virtual StdArrayList Level
        {
            get { return m_strLevelArray; }
            set { m_strLevelArray = value; }
        }

        public virtual int Obstruct
        {
            get { return m_nObstruct; }
            set { m_nObstruct = value; }
        }

        #endregion

    }

    /// <summary>
    /// 设计图元 = 多面体，设计图元(对象名：POLPTL)
    /// </summary>
    public class EquipPolyhedronPointList : DesignLoop
    {
        public EquipPolyhedronPointList()
        {
        }

        #region Properties
        /// <summary>
        /// Always returns POLPTL; there is no setter here.
        /// </summary>
        public override string Type
        {
            get
            {
                return "POLPTL";
            }
        }
        #endregion
    }
}
