/*
 * Builds one ElementGroup for each child type allowed under the edited element. It then puts each
 * existing child into the group whose item class is exactly the child's runtime class, creating
 * groups for classes not yet present. WriteTo reverses this: it removes every child whose class
 * has a group and appends the groups' current items, group by group. This turns edits made through
 * the bound groups into the new child list.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Forms
{
    /// <summary>
    /// 按元素类型把一个元素的子元素分组：每种可作为其子元素的类型一组，
    /// 已有子元素的类型不在其中时也各成一组
    /// </summary>
    public class ElementGroupList : List<ElementGroup>
    {
        public ElementGroupList(NodeObject theOperatingElement, ElementList theChildren)
        {
            ElementType theParentType = ElementTypeManager.Instance.GetElementType(theOperatingElement);
            if (theParentType != null)
            {
                foreach (ElementType aChildType in ElementTypeManager.Instance.GetChildren(theParentType))
                {
                    // Groups are keyed by domain class, so two element types sharing one class get
                    // a single group, for the first of them.
                    if (this[aChildType.DomainType] == null)
                    {
                        this.Add(new ElementGroup(aChildType));
                    }
                }
            }
            foreach (NodeObject aChild in theChildren)
            {
                ElementGroup theGroup = this[aChild.GetType()];
                if (theGroup == null)
                {
                    ElementType theChildType = ElementTypeManager.Instance.GetElementType(aChild);
                    // The element type must have exactly the child's class. A subclass whose
                    // element type resolves to a base class is left out.
                    if (theChildType == null || theChildType.DomainType != aChild.GetType())
                    {
                        // Children of a type without its own element type stay out of the groups
                        // and are kept as they are by WriteTo.
                        continue;
                    }
                    theGroup = new ElementGroup(theChildType);
                    this.Add(theGroup);
                }
                theGroup.Add(aChild);
            }
        }

        /// <summary>
        /// 给定类的组，没有时为 null
        /// </summary>
        public ElementGroup this[Type theItemType]
        {
            // Linear search returning the first group whose class is exactly theItemType.
            get
            {
                foreach (ElementGroup aGroup in this)
                {
                    if (aGroup.ItemType == theItemType)
                    {
                        return aGroup;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 把各组的元素写回子元素表：属于某组类型的子元素换成该组现有的元素，其余子元素不变
        /// </summary>
        public void WriteTo(ElementList theChildren)
        {
            // Uses the same exact-class lookup as the constructor. Children without a group keep
            // their order at the front and the groups' items follow in group order. For example,
            // [A1, X, A2] with group A holding [A2, A1] becomes [X, A2, A1].
            theChildren.RemoveAll(delegate(NodeObject aChild) { return this[aChild.GetType()] != null; });
            foreach (ElementGroup aGroup in this)
            {
                // Items in the binding list that are not NodeObject are dropped.
                foreach (object anItem in aGroup.List)
                {
                    NodeObject aChild = anItem as NodeObject;
                    if (aChild != null)
                    {
                        theChildren.Add(aChild);
                    }
                }
            }
        }
    }
}
