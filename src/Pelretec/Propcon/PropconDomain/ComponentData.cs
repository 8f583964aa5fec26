/*
 * Property-grid record of component data. It adds three flexibility arrays, for displacement
 * force, displacement moment and rotational moment, to the shared component data fields. Its Type
 * always reads "CMPD" regardless of assignment.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Converters;


namespace Pelretec.Propcon.PropconDomain
{
    [DisplayName("元件数据（Component Data）")]
    public class ComponentData : PropconComponentData
    {
        /// <summary>
        /// All three arrays start null and are only ever replaced whole through their setters.
        /// Nothing here checks the element counts that the descriptions give.
        /// </summary>
        protected StdArrayList m_strDfflexArray;
        protected StdArrayList m_strDmflexArray;
        protected StdArrayList m_strRmflexArray;

       [Category("节点属性"),DisplayName("位移应力\nDisplacement Force Flexibility"),Description("位移应力数组,此数组有6个元素")]
        [TypeConverter(typeof(DoubelArrayListConverter))]
        public virtual StdArrayList DfflexArray
        {
            get { return m_strDfflexArray; }
            set { m_strDfflexArray = value; }
        }

        [Category("节点属性"),DisplayName("位移力矩\nDisplacement Moment Flexibility"), Description("位移力矩数组,此数组有9个元素")]
        [TypeConverter(typeof(DoubelArrayListConverter))]
        public virtual StdArrayList DmflexArray
        {
            get { return m_strDmflexArray; }
            set { m_strDmflexArray = value; }
        }

        [Category("节点属性"),DisplayName("旋转力矩\nRotational Moment Flexibility"),Description("旋转力矩数组,此数组有9个元素")]
        [TypeConverter(typeof(DoubelArrayListConverter))]
        public virtual StdArrayList RmflexArray
        {
            get { return m_strRmflexArray; }
            set { m_strRmflexArray = value; }
        }

        public override string Type
        {
            get
            {
                return "CMPD";
            }
            // Any assigned value is discarded, so Type stays "CMPD" for every instance.
            set
            {
                // Do nothing.
            }
        }
    }
}
