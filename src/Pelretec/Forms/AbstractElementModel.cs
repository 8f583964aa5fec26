/*
 * Edits a document node on a detached copy and writes the difference back through
 * CommonTransaction. SetSource picks the mode: a node that already has an Owner is cloned into
 * OperatingElement (edit mode), and a node without one is kept as the new element to create
 * (create mode). It then calls UpdateChangeMonitor, which builds the watch set for that mode.
 * SaveToSource or CreateToSource pushes the edits to the tree. GetChangeStatus reads the change
 * details reported for the watched nodes, and RebuildOnSourceChanged reloads the source by id.
 * IsElementEqual compares nodes by reflection to decide whether anything needs saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Forms
{
    public abstract class AbstractElementModel
    {
        //被监视要素对象，用于判断要素数据改变过后是否要重新加载数据
        public ElementModelChangeMonitor ChangeMonitor;

        public abstract void BuildFromSource();
        public abstract bool SaveToSource();
        public abstract bool CreateToSource();
        public abstract void RebuildOnSourceChanged();

        //获取被监视的要素详细信息。
        protected virtual ChangeMonitoredElements GetChangedMonitoredElements()
        {
            // A null set means nothing is watched; the monitor returns early when
            // MonitoredElements is null.
            return null;
        }

        public virtual ElementChangeStatus GetChangeStatus(ElementModelChangeDetails modelChangeDetails)
        {
            // Models that do not override this never report a change, whatever the details
            // contain.
            return ElementChangeStatus.NoChange;
        }
        /// <summary>
        /// Call only after the source fields are set, because GetChangedMonitoredElements reads
        /// them to decide between create and edit mode.
        /// </summary>
        protected void UpdateChangeMonitor()
        {
            if (this.ChangeMonitor != null)
            {
                this.ChangeMonitor.MonitoredElements = GetChangedMonitoredElements();
            }
            else
            {
                this.ChangeMonitor = new ElementModelChangeMonitor(GetChangedMonitoredElements());
            }
        }
    }

    //只对单一要素进行操作的模型，这种类型的模型只需管理其操作的一个要素：
    //     1、比如各种MARK的编辑（用到BasePointEdit）等；
    //     2、比如POINT序列、Boundary自身的设计；
    //     3、其它
    //否则不应该是这种类型：
    //     1、父子关系类型的编辑：\PELRETEC\PARAMETERS下关于SDT的数据编辑
    //     2、有复杂子项的模型：Flashing的编辑
    public class ElementItself : AbstractElementModel
    {
        /// <summary>
        /// The owner in the document tree. In create mode it is the parent the new element will be
        /// created under.
        /// </summary>
        public NodeObject SourceParentElement;
        /// <summary>
        /// The live node being edited. It is null in create mode until CreateToSource succeeds.
        /// </summary>
        public NodeObject SourceOperatingElement;
        /// <summary>
        /// The editable node. It is a clone of the source in edit mode, or the new node itself in
        /// create mode.
        /// </summary>
        public NodeObject OperatingElement;

        //无参构造以便与Designer兼容
        public ElementItself()
        { }

        public ElementItself(NodeObject theSourceOperatingElement)
        {
            SetSource(theSourceOperatingElement);
        }

        public ElementItself(NodeObject theSourceOperatingElement, NodeObject theParentElement)
        {
            SetSource(theSourceOperatingElement, theParentElement);
        }

        public override void BuildFromSource()
        {
            // Edits go to this clone, so the source stays untouched until SaveToSource sends the
            // difference.
            this.OperatingElement = this.SourceOperatingElement.Clone() as NodeObject;
        }

        public sealed override void RebuildOnSourceChanged()
        {
            // Requires that a child with the source's id still exists under SourceParentElement,
            // since SetSource reads the Owner of the node found. Reloading re-clones from the
            // current node and discards unsaved edits in OperatingElement.
            SetSource(ElementUtil.FindChildById(SourceParentElement, SourceOperatingElement.Id));
        }
        public override bool SaveToSource()
        {
            // Nothing is sent when the copy still equals the source. A false result therefore
            // covers both "no change" and a failed modify.
            if (!IsElementEqual(SourceOperatingElement, OperatingElement))
            {
                return CommonTransaction.CommonTransInterface.ModifyNodeBy(this.SourceOperatingElement, this.OperatingElement, false);
            }
            return false;
        }

        public override bool CreateToSource()
        {
            // The operating node itself is inserted, not a copy.
            bool result = CommonTransaction.CommonTransInterface.CreateNodeToParent(this.OperatingElement, this.SourceParentElement, false);
            // From here on the created node counts as the source, so the create/edit mode test and
            // GetChangeStatus refer to it.
            this.SourceOperatingElement = this.OperatingElement;
            return result;
        }

        protected sealed override ChangeMonitoredElements GetChangedMonitoredElements()
        {
            // Any node without an Owner is treated as not yet created, except a World, which
            // counts as existing even though it has no owner.
            if (this.SourceOperatingElement == null || (this.SourceOperatingElement.Owner == null && !(this.SourceOperatingElement is World)))
            {
                //现在是创建模式
                //如果是创建，父对象发生变化时，通知EditForm去获得新的父对象，并刷新编辑界面。（如果是使用SetSource(element, parent)那么父对象就无所谓变化了）
                return GetChangeMonitoredElementsOnCreateMode();
            }
            return GetChangeMonitoredElementsOnEditMode();
        }

        public override ElementChangeStatus GetChangeStatus(ElementModelChangeDetails modelChangeDetails)
        {
            // Status is looked up for the live source node, not the editing copy.
            return modelChangeDetails.GetChangeStatus(this.SourceOperatingElement);
        }

        /// <summary>
        /// An ownerless node is new: it is kept uncloned as OperatingElement and the given parent
        /// is recorded. A node that already has an owner goes to the edit path, where its real
        /// Owner replaces theParentElement.
        /// </summary>
        public void SetSource(NodeObject theSourceOperatingElement, NodeObject theParentElement)
        {
            if (theSourceOperatingElement.Owner == null)
            {
                this.SourceParentElement = theParentElement;
                this.SourceOperatingElement = null;
                this.OperatingElement = theSourceOperatingElement;
                UpdateChangeMonitor();
            }
            else
            {
                SetSource(theSourceOperatingElement);
            }
        }
        /// <summary>
        /// BuildFromSource must run before UpdateChangeMonitor, because edit-mode monitoring
        /// registers OperatingElement. It is virtual, so ElementAndChildren clones the children
        /// here too.
        /// </summary>
        public void SetSource(NodeObject theSourceOperatingElement)
        {
            this.SourceParentElement = theSourceOperatingElement.Owner;
            this.SourceOperatingElement = theSourceOperatingElement;
            BuildFromSource();
            UpdateChangeMonitor();
        }
        /// <summary>
        /// Compares public instance read/write properties of two nodes of the same runtime type. If
        /// anything throws, including a null argument, the exception goes to ErrorManager.Error and
        /// the result is false.
        /// </summary>
        public static bool IsElementEqual(NodeObject elementA, NodeObject elementB)
        {
            try
            {
                Type typeOfElementA = elementA.GetType();
                // Matching property values are not enough; nodes of different runtime types are
                // always unequal.
                if (typeOfElementA != elementB.GetType())
                {
                    return false;
                }

                System.Reflection.PropertyInfo[] propertyInfos = typeOfElementA.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                foreach (System.Reflection.PropertyInfo propertyInfo in propertyInfos)
                {
                    // A setter taking more than one parameter belongs to an indexer, so such
                    // properties are skipped. Sub-lists, node references, the DesiParamEditor type
                    // and NoCopy properties are left out of the comparison.
                    if (propertyInfo.GetGetMethod() == null || propertyInfo.GetSetMethod() == null || propertyInfo.GetGetMethod().GetParameters().Length > 1 || propertyInfo.GetSetMethod().GetParameters().Length > 1
                        || (propertyInfo.PropertyType == typeof(StdSubList))
                        || (propertyInfo.PropertyType == typeof(NodeObject))
                        || (propertyInfo.PropertyType.Name == "DesiParamEditor")
                        || (propertyInfo.GetCustomAttributes(typeof(NoCopyAttribute), true).Length > 0)
                        )
                    {
                        continue;
                    }
                    else
                    {
                        object[] attributes = propertyInfo.GetCustomAttributes(typeof(BrowsableAttribute), true);
                        // Only the first BrowsableAttribute is read; a property marked
                        // Browsable(false) does not take part in equality.
                        if (attributes.Length > 0)
                        {
                            if (!(attributes[0] as BrowsableAttribute).Browsable)
                            {
                                continue;
                            }
                        }
                    }
                    if (propertyInfo.Name == "ListKey")//平面属性编辑对话框==>检查removeListKeyFromClass函数，去掉ListKey。
                    {
                        continue;
                    }

                    // List properties are compared item by item in order. For example, [1,2]
                    // against [2,1] is unequal at index 0, and two null lists count as equal.
                    if (propertyInfo.PropertyType.GetInterface("IList", false) != null)
                    {
                        System.Collections.IList pA = propertyInfo.GetValue(elementA, null) as System.Collections.IList;
                        System.Collections.IList pB = propertyInfo.GetValue(elementB, null) as System.Collections.IList;

                        if (pA == null)
                        {
                            if (pB != null)
                            {
                                return false;
                            }
                            else
                            {
                                continue;
                            }
                        }

                        if (pB == null)
                        {
                            return false;
                        }

                        if (pA.Count != pB.Count)
                        {
                            return false;
                        }

                        for (int i = 0; i < pA.Count; i++)
                        {
                            if (!pA[i].Equals(pB[i]))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        System.Reflection.ParameterInfo[] indexParameterArray = propertyInfo.GetIndexParameters();
                        if (indexParameterArray.Length <= 0)//无参数
                        {
                            Object pA = propertyInfo.GetValue(elementA, null);
                            Object pB = propertyInfo.GetValue(elementB, null);
                            if (pA == null)
                            {
                                if (pB != null)
                                {
                                    return false;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // This uses the value's own Equals. A reference type without an
                            // override compares by reference, so two separately cloned nested
                            // objects are unequal.
                            if (!pA.Equals(pB))
                            {
                                return false;
                            }

                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// In create mode only the parent and its ownership chain are watched for deletion. With no
        /// parent, null is returned and nothing is monitored.
        /// </summary>
        private ChangeMonitoredElements GetChangeMonitoredElementsOnCreateMode()
        {
            if (this.SourceParentElement != null)
            {
                ChangeMonitoredElements result = new ChangeMonitoredElements();
                result.AddDeletionMonitoredElement(this.SourceParentElement);
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Watches the copy for modification and its ownership chain for deletion. The lookup is by
        /// id, so the clone stands for the source because it shares its id.
        /// </summary>
        protected virtual ChangeMonitoredElements GetChangeMonitoredElementsOnEditMode()
        {
            ChangeMonitoredElements result = new ChangeMonitoredElements();
            result.AddModificationMonitoredElement(this.OperatingElement);
            return result;
        }
    }

    //操作带有子项的模型。
    public class ElementAndChildren : ElementItself
    {
        /// <summary>
        /// Field initializers run before the base constructor, so this list exists when the base
        /// constructor calls the overridden BuildFromSource.
        /// </summary>
        public ElementList Children = new ElementList();

        public ElementAndChildren(NodeObject theSourceOperatingElement)
            : base(theSourceOperatingElement)
        {
        }

        public ElementAndChildren(NodeObject theSourceOperatingElement, NodeObject theParentElement)
            : base(theSourceOperatingElement, theParentElement)
        {
        }

        /// <summary>
        /// Clears Children first so a rebuild does not append duplicates, then clones each direct
        /// child separately from the parent.
        /// </summary>
        public sealed override void BuildFromSource()
        {
            OperatingElement = this.SourceOperatingElement.Clone() as NodeObject;
            Children.Clear();
            foreach (NodeObject subObject in this.SourceOperatingElement.SubObjects)
            {
                Children.Add(subObject.Clone() as NodeObject);
            }
        }
        /// <summary>
        /// Children are matched by id. Example: source children {1,2,3} and edited {2,3',4} give
        /// delete 1, create 4, and modify 3 if unequal. The batches are sent in the order delete,
        /// create, modify.
        /// </summary>
        public sealed override bool SaveToSource()
        {
            try
            {
                // The element's own values (its name) first, then its children.
                bool bModified = base.SaveToSource();
                //SourceChildren.Clone
                ElementList theSourceChildren = new ElementList(this.SourceOperatingElement.SubObjects);
                NodeObject theSourceChild = null;
                CommonTransaction.MultiCreateOperate createOperates = new CommonTransaction.MultiCreateOperate();
                CommonTransaction.MultiModifyOperate modifyOperates = new CommonTransaction.MultiModifyOperate();
                foreach (NodeObject aChild in this.Children)
                {
                    theSourceChild = theSourceChildren.GetItem(aChild.Id);
                    if (theSourceChild == null)
                    {
                        // A clone is created, so the entry kept in Children is not the object
                        // placed in the tree.
                        createOperates.Add(aChild.Clone() as NodeObject, this.SourceOperatingElement);
                    }
                    else if (!IsElementEqual(theSourceChild, aChild))
                    {
                        modifyOperates.Add(theSourceChild, aChild, false);
                    }
                }
                // Source children whose ids no longer appear in Children are the ones to delete.
                List<NodeObject> deleteNodes = theSourceChildren.SubstractedById(this.Children);
                if (deleteNodes.Count > 0)
                {
                    CommonTransaction.CommonTransInterface.DeleteMultiNode(deleteNodes);
                }

                if (createOperates.Count > 0)
                {
                    CommonTransaction.CommonTransInterface.CreateMultiNode(createOperates);
                }

                if (modifyOperates.Count > 0)
                {
                    CommonTransaction.CommonTransInterface.ModifyMultiNode(modifyOperates);
                }

                // True if the element or any child changed. After an exception the result is
                // false, even though earlier batches may already have been sent.
                if (bModified || createOperates.Count > 0 || modifyOperates.Count > 0 || deleteNodes.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return false;
        }

        public sealed override bool CreateToSource()
        {
            // Children are attached to the new node before it is created, so the node goes under
            // the parent together with them. The Children entries themselves are attached, not
            // clones.
            foreach (NodeObject aChild in this.Children)
            {
                OperatingElement.AddSub(aChild);
            }
            return base.CreateToSource();
        }

        protected override ChangeMonitoredElements GetChangeMonitoredElementsOnEditMode()
        {
            ChangeMonitoredElements result = new ChangeMonitoredElements();
            // Also watches for new children under the element, and for deletion or modification of
            // each current child.
            result.AddChildrenChangeMonitoredElement(this.OperatingElement);
            result.AddModificationMonitoredElement(this.OperatingElement);
            return result;
        }

        public override ElementChangeStatus GetChangeStatus(ElementModelChangeDetails modelChangeDetails)
        {
            // The element's own status wins. Otherwise any change recorded among its children
            // counts as Modified.
            ElementChangeStatus elementStatus = modelChangeDetails.GetChangeStatus(this.SourceOperatingElement);
            if (elementStatus != ElementChangeStatus.NoChange)
            {
                return elementStatus;
            }
            if (modelChangeDetails.IsChildrenChanged(this.SourceOperatingElement.Id))
            {
                return ElementChangeStatus.Modified;
            }
            return ElementChangeStatus.NoChange;
        }
    }



}
