/*
 * A binding source holding one element type's children, exposing that type, its domain class as
 * ItemType and its name as Description.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Forms
{
    /// <summary>
    /// 同一元素类型的一组子元素，作为表格的数据源
    /// </summary>
    public class ElementGroup : BindingSource
    {
        private ElementType m_ElementType;

        /// <summary>
        /// The type given here fixes ItemType and Description for the whole life of the group.
        /// Items are added through BindingSource.Add.
        /// </summary>
        public ElementGroup(ElementType theElementType)
        {
            m_ElementType = theElementType;
        }

        /// <summary>
        /// 组内元素的元素类型
        /// </summary>
        public ElementType ElementType
        {
            get { return m_ElementType; }
        }

        /// <summary>
        /// 组内元素的类
        /// </summary>
        public Type ItemType
        {
            get { return m_ElementType.DomainType; }
        }

        /// <summary>
        /// 组的显示名称
        /// </summary>
        public string Description
        {
            get { return m_ElementType.Name; }
        }
    }
}
