using System;
using System.Collections.Generic;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    // **
    // 元素列表及元素变化明细
    // **
    /// <summary>
    /// Element object with unique identification and additional
    /// indexed methods. 
    /// </summary>
    public class ElementList : List<NodeObject>
    {

        /// <summary>
        /// The default construct.
        /// </summary>
        public ElementList()
        {
        }

        /// <summary>
        /// The 2nd overloading constructor
        /// </summary>
        /// <param name="collection">
        /// Source of the enumerable collection.
        /// </param>
        public ElementList(IEnumerable<NodeObject> collection)
        {
            foreach (NodeObject rEO in collection)
            {
                this.Add(rEO);
            }
        }

        /// <summary>
        /// Given an element find itself and all (recursively upward) its owners.
        /// </summary>
        /// <param name="aElement">Element</param>
        public static ElementList GetFullOwnershipChain(NodeObject aElement)
        {
            ElementList aElementList = new ElementList();
            NodeObject anElement = aElement;
            while (anElement != null)
            {
                aElementList.Add(anElement);
                anElement = anElement.Owner;
            }
            return aElementList;
        }

        /// <summary>
        /// 返回Elements的所有ANCESTORS(祖先)
        /// </summary>
        /// <param name="descendant">THIS Elements</param>
        public static ElementList GetFullAncestorsChain(NodeObject descendant)
        {
            ElementList aElementList = new ElementList();
            NodeObject anElement = descendant.Owner;
            while (anElement != null)
            {
                aElementList.Add(anElement);
                anElement = anElement.Owner;
            }
            return aElementList;
        }


        /// <summary>
        /// Given an element find all (recursively upward) the parent till
        /// the level of owner world (CoordWorld).
        /// </summary>
        /// <param name="aElement">Element</param>
        public static ElementList GetOwnershipChain(NodeObject aElement)
        {
            ElementList aElementList = new ElementList();
            NodeObject anElement = aElement;
            // Stops at the first World owner, which is not included in the list. If an element has
            // no World above it, anElement becomes null and the next Owner access throws.
            while (!(anElement is World))
            {
                aElementList.Add(anElement);
                anElement = anElement.Owner;
            }
            return aElementList;
        }

        /// <summary>
        /// 返回Elements在World之下的ANCESTORS(祖先)
        /// </summary>
        /// <param name="descendant">THIS Elements</param>
        public static ElementList GetAncestorsChain(NodeObject descendant)
        {
            ElementList aElementList = new ElementList();
            NodeObject anElement = descendant.Owner;
            // Same rule as GetOwnershipChain, but the element itself is left out.
            while (!(anElement is World))
            {
                aElementList.Add(anElement);
                anElement = anElement.Owner;
            }
            return aElementList;
        }

        /// <summary>
        /// 返回Elements的SONS(子孙)
        /// </summary>
        /// <param name="ancestor">THIS Elements</param>
        public static ElementList GetDescendantList(NodeObject ancestor)
        {
            ElementList aElementList = new ElementList();
            GetDescendantListRecursively(ancestor, ref aElementList);
            return aElementList;
        }
        private static void GetDescendantListRecursively(NodeObject parent
            , ref ElementList descendants)
        {
            // Depth-first pre-order: each child is added before its own descendants.
            foreach (NodeObject rEO in parent.SubObjects)
            {
                descendants.Add(rEO);
                GetDescendantListRecursively(rEO, ref descendants);
            }
        }
        /// <summary>
        /// Given an element add it to the ElementList if 
        /// there's no other elment has the same Id.
        /// </summary>
        /// <param name="aElement"></param>
        public void AddIfIdDoesNotExist(NodeObject aElement)
        {
            // Avoid adding an element where Id is not set at that time.
            if (aElement.Id == null)
                return;

            // The Id check is a linear scan, so adding n items costs O(n²). Elements with a null
            // Id are never added.
            if (this.GetItem(aElement.Id) == null)
            {
                this.Add(aElement);
            }
        }

        /// <summary>
        /// Add the IEnumerable list of elements with no duplicated Id.
        /// </summary>
        /// <param name="aElementList">IEnumerable ElementList</param>
        public void AddRangeIfIdDoesNotExist(IEnumerable<NodeObject> aElementList)
        {
            foreach (NodeObject rEO in aElementList)
            {
                AddIfIdDoesNotExist(rEO);
            }
        }
        /// <summary>
        /// Merging with other element list by checking the Id
        /// - all else elements will be added.
        /// </summary>
        /// <param name="otherElementList">IEnumerable other ElementList</param>
        public void MergeById(IEnumerable<NodeObject> otherElementList)
        {
            this.AddRangeIfIdDoesNotExist(otherElementList);
        }

        /// <summary>
        /// Substracting with other element list by checking Id
        /// - all others on the right will be removed. Similar
        /// to Conventional Substract method.
        /// </summary>
        /// <param name="otherElementList">IEnumerable other ElementList</param>
        public void SubstractById(IEnumerable<NodeObject> otherElementList)
        {
            NodeObject anElement = null;
            foreach (NodeObject rElement in otherElementList)
            {
                // Removes only the first element with that Id. Duplicate Ids already in this list
                // survive.
                anElement = this.GetItem(rElement.Id);
                if (anElement != null)
                {
                    this.Remove(anElement);
                }
            }
        }

        /// <summary>
        /// Intersection of this ElementList with the other ElementList
        /// and return the result.
        /// </summary>
        /// <param name="otherElementList">IEnumerable other ElementList</param>
        public void IntersectById(IEnumerable<NodeObject> otherElementList)
        {
            // Using a tempoarary element list to store element which
            // is found in both sides.
            ElementList aElementList = new ElementList();
            NodeObject anElement = null;

            // Loop through the other element list, look up
            // element of the same Id in this element list,
            // put it to temp element list if yes.
            foreach (NodeObject otherElement in otherElementList)
            {
                anElement = this.GetItem(otherElement.Id);
                if (anElement != null)
                {
                    // The temporary list keeps the order of otherElementList and removes duplicate
                    // Ids. Clearing first means elements found in only one list are dropped.
                    aElementList.AddIfIdDoesNotExist(anElement);
                }
            }
            // Intersection means only elements found in both side remain.
            // So this element list has to be cleared before adding elements
            // in the temp element list.
            this.Clear();
            this.AddRange(aElementList);
        }

        /// <summary>
        /// Return a new element list after merging with another element list.
        /// </summary>
        /// <param name="otherElementList">IEnumerable other ElementList</param>
        /// <returns>ElementList</returns>
        public ElementList MergedById(IEnumerable<NodeObject> otherElementList)
        {
            ElementList aElementList = new ElementList(this);
            aElementList.MergeById(otherElementList);
            return aElementList;
        }

        /// <summary>
        /// Return a new element list after substracting with another element list.
        /// </summary>
        /// <param name="otherElementList">IEnumerable other ElementList</param>
        /// <returns>ElementList</returns>
        public ElementList SubstractedById(IEnumerable<NodeObject> otherElementList)
        {
            ElementList aElementList = new ElementList(this);
            aElementList.SubstractById(otherElementList);
            return aElementList;
        }

        /// <summary>
        /// Return a new element list after intersecting with another element list.
        /// </summary>
        /// <param name="otherElementList">IEnumerable other ElementList</param>
        /// <returns>ElementList</returns>
        public ElementList IntersectedById(IEnumerable<NodeObject> otherElementList)
        {
            ElementList aElementList = new ElementList(this);
            aElementList.IntersectById(otherElementList);
            return aElementList;

        }

        /// <summary>
        /// Find element by Id.
        /// </summary>
        /// <param name="aElementId">Element Id</param>
        public NodeObject GetItem(ObjectId aElementId)
        {
            foreach (NodeObject rEO in this)
            {
                // Ids are compared with ==, so the result depends on how ObjectId defines that
                // operator, or on reference identity if it does not.
                if (rEO.Id == aElementId)
                    return rEO;
            }
            return null;
        }

        /// <summary>
        /// Find elements with specific parent Id.
        /// </summary>
        /// <param name="parentId">Parent Id</param>
        public ElementList GetChildren(ObjectId parentId)
        {
            ElementList aElementList = new ElementList();
            foreach (NodeObject rEO in this)
            {
                // Only direct children are matched, through OwnerId. Deeper descendants need
                // GetDescendants.
                if (rEO.OwnerId == parentId)
                {
                    aElementList.Add(rEO);
                }
            }
            return aElementList;
        }

        /// <summary>
        /// 返回ElementList中以给定元素为祖先的元素
        /// </summary>
        /// <param name="ancestor">ElementList's Owner</param>
        public ElementList GetDescendants(NodeObject ancestor)
        {
            ElementList aElementList = new ElementList();
            ElementList anAncestorElementList;
            foreach (NodeObject rEO in this)
            {
                // Rebuilds the whole ancestor chain for every element, so the cost grows with list
                // size times depth.
                anAncestorElementList = GetFullAncestorsChain(rEO);
                if (anAncestorElementList.GetItem(ancestor.Id) != null)
                {
                    aElementList.Add(rEO);
                }
            }
            return aElementList;
        }
    }
    /// <summary>
    /// Wrapper class to log two elements with one-to-one ralation.
    /// </summary>
    public class Element2Element
    {
        /// <summary>
        /// Element A.
        /// </summary>
        public NodeObject ElementA = null;
        /// <summary>
        /// Element B.
        /// </summary>
        public NodeObject ElementB = null;
        /// <summary>
        /// The default construct.
        /// </summary>
        public Element2Element()
        {
        }

        /// <summary>
        /// The 2nd overloading constructor
        /// </summary>
        /// <param name="aElementA">Element A</param>
        /// <param name="aElementB">Element B</param>
        public Element2Element(NodeObject aElementA, NodeObject aElementB)
        {
            ElementA = aElementA;
            ElementB = aElementB;
        }

        /// <summary>
        /// Alias of ElementA
        /// </summary>
        public NodeObject OldElement
        {
            // The old element to be replaced with the new element.
            get { return ElementA; }
            set { ElementA = value; }
        }

        /// <summary>
        /// Alias of ElementB
        /// </summary>
        public NodeObject NewElement
        {
            // The new element replacing the old element.
            get { return ElementB; }
            set { ElementB = value; }
        }

        /// <summary>
        /// Alias of ElementA
        /// </summary>
        public NodeObject ParentElement
        {
            // The parent element of this element to be detached
            get { return ElementA; }
            set { ElementA = value; }
        }

        /// <summary>
        /// Alias of ElementB
        /// </summary>
        public NodeObject ChildElement
        {
            // The element to be detached from its parent element.
            get { return ElementB; }
            set { ElementB = value; }
        }
    }
    /// <summary>
    /// This class will log all elements created, deleted
    /// and modified so as to identify changes of each element
    /// and display its change status in the view.
    /// </summary>
    public class ElementModelChangeDetails
    {
        /// <summary>
        /// List of all elements created (parent-child relation is preserved).
        /// </summary>
        public ElementList CreatedElements = new ElementList();

        /// <summary>
        /// List of all elements modified, as old and new element pairs.
        /// </summary>
        public List<Element2Element> ModifiedElements = new List<Element2Element>();

        /// <summary>
        /// List of all elements deleted (parent-child relation is preserved).
        /// </summary>
        public ElementList DeletedElements = new ElementList();

        /// <summary>
        /// Find element created, deleted or modified.
        /// </summary>
        /// <param name="aElement">Element to be dectected upon.</param>
        /// <returns>
        /// Element change status.
        /// </returns>
        public ElementChangeStatus GetChangeStatus(NodeObject aElement)
        {
            // To check change status for an element:
            // - An element deleted means all its ancestors CANNOT be changed
            // - NOT deleted 
            //      -> check if it has been modified;
            //      -> MODIFIED means all its ancestors CAN be modified
            //      -> check further the element is created.
            // - NOT deleted, NOT modified, NOT created means no change! Simple.
            ElementList anElementList = ElementList.GetOwnershipChain(aElement);
            
            // The chain runs from the element up to, but not including, World. A deleted ancestor
            // therefore marks the whole subtree as Deleted, before the element's own modified or
            // created state is checked.
            foreach (NodeObject anElement in anElementList)
            {
                // Deleted always has a higher priority than others,
                // if any of this element's ancestor is deleted,
                // this elements is deleted indeed.
                if (this.GetDeletedElement(anElement.Id) != null)
                {
                    return ElementChangeStatus.Deleted;
                }
            }

            // Elment modified if its state change.
            if (this.GetModifiedElement(aElement.Id) != null)
            {
                return ElementChangeStatus.Modified;
            }

            // Elment created if its stored in the list of created element.
            if (this.GetCreatedElement(aElement.Id) != null)
            {
                return ElementChangeStatus.Created;
            }

            return ElementChangeStatus.NoChange;
        }

        /// <summary>
        /// Find change status of an element by its Id.
        /// </summary>
        /// <param name="aElementId">Element Id</param>
        private ElementChangeStatus GetChangeStatus(ObjectId aElementId)
        {
            // The algorithm is same as the GetChangeStatus above.
            if (this.GetDeletedElement(aElementId) != null)
            {
                return ElementChangeStatus.Deleted;
            }

            if (this.GetModifiedElement(aElementId) != null)
            {
                return ElementChangeStatus.Modified;
            }

            if (this.GetCreatedElement(aElementId) != null)
            {
                return ElementChangeStatus.Created;
            }

            return ElementChangeStatus.NoChange;

        }

        /// <summary>
        /// Find combined change status of the direct children.
        /// </summary>
        /// <param name="parentId">Parent Element Id</param>
        private ElementChangeStatus GetChildrenChangeStatus(ObjectId parentId)
        {
            // Children change status = element chane status combined.
            ElementChangeStatus aChangeStatus = ElementChangeStatus.NoChange;

            ElementList anElementList = null;

            // Deleted elements.
            anElementList = this.GetDeletedChildren(parentId);
            if (anElementList.Count > 0)
            {
                // The statuses are OR-ed together, which works only if ElementChangeStatus is a
                // flags enum. With no changed children the result is NoChange.
                aChangeStatus |= ElementChangeStatus.Deleted;
            }

            // Created elements.
            anElementList = this.GetCreatedChildren(parentId);
            if (anElementList.Count > 0)
            {
                aChangeStatus |= ElementChangeStatus.Created;
            }

            // Modified elements.
            anElementList = this.GetModifiedChildren(parentId);
            if (anElementList.Count > 0)
            {
                aChangeStatus |= ElementChangeStatus.Modified;
            }

            return aChangeStatus;
        }


        /// <summary>
        /// Tell if element has any children changed direclty.
        /// </summary>
        /// <param name="parentId">Parent Element Id</param>
        public bool IsChildrenChanged(ObjectId parentId)
        {
            // Deleted elements.
            ElementList anElementList = this.GetDeletedChildren(parentId);
            if (anElementList.Count > 0)
            {
                return true;
            }

            // Created elements.
            anElementList = this.GetCreatedChildren(parentId);
            if (anElementList.Count > 0)
            {
                return true;
            }

            // Modified elements.
            anElementList = this.GetModifiedChildren(parentId);
            if (anElementList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tell if children can be changed - includes modify and attach/detach elements.
        /// </summary>
        /// <param name="ancestor">Ancestor of Element</param>
        public bool IsDescendantsChanged(NodeObject ancestor)
        {
            // Recurses through the current SubObjects. Deleted elements that are no longer under
            // the ancestor are still found, because each level checks its direct children's Ids in
            // the deleted list.
            if (this.IsChildrenChanged(ancestor.Id))
            {
                return true;
            }

            foreach (NodeObject anObj in ancestor.SubObjects)
            {
                if (this.IsDescendantsChanged(anObj))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Add a new element into created elements list.
        /// </summary>
        /// <param name="child">Child Element Object</param>
        public void AddCreatedElement(NodeObject child)
        {
            this.CreatedElements.Add(child);
        }

        /// <summary>
        /// Add a new element into modified elements list.
        /// </summary>
        /// <param name="oldElement">Old Element</param>
        /// <param name="newElement">New Element</param>
        public void AddModifiedElement(NodeObject oldElement, NodeObject newElement)
        {
            this.ModifiedElements.Add(new Element2Element(oldElement, newElement));
        }

        /// <summary>
        /// Add a new element into deleted elements list.
        /// </summary>
        /// <param name="theDeletedElement">Deleted Element Object</param>
        public void AddDeletedElement(NodeObject theDeletedElement)
        {
            this.DeletedElements.Add(theDeletedElement);
        }

        /// <summary>
        /// Get list of direct children created.
        /// </summary>
        /// <param name="parentId">Parent Element Id</param>
        public ElementList GetCreatedChildren(ObjectId parentId)
        {
            // Making use of the general purpose implemented by the 
            // Element List object that lists children of a parent.
            return this.CreatedElements.GetChildren(parentId);
        }

        /// <summary>
        /// Get list of direct children modified.
        /// </summary>
        /// <param name="parentId">Parent Element Id</param>
        public ElementList GetModifiedChildren(ObjectId parentId)
        {
            // The modified elements in ModifiedElements stored the old and new 
            // element in pair. It's trivial to find children modified.
            ElementList anElementList = new ElementList();
            foreach (Element2Element e2e in this.ModifiedElements)
            {
                // Matches on the new element's owner, so a modified element counts under its
                // current parent, not under the parent it had before.
                if (e2e.NewElement.OwnerId == parentId)
                {
                    anElementList.Add(e2e.NewElement);
                }
            }
            return anElementList;
        }

        /// <summary>
        /// Get list of direct children deleted.
        /// </summary>
        /// <param name="parentId">Parent Element Id</param>
        public ElementList GetDeletedChildren(ObjectId parentId)
        {
            // The deleted children are kept in another element list
            // Making use of the general purpose implemented by the 
            // Element List object that lists children of a parent.
            return this.DeletedElements.GetChildren(parentId);
        }

        /// <summary>
        /// Find created element.
        /// </summary>
        /// <param name="childId">
        /// Id of child element.
        /// </param>
        /// <returns>
        /// Found element object.
        /// </returns>
        public NodeObject GetCreatedElement(ObjectId childId)
        {
            return this.CreatedElements.GetItem(childId);
        }
        
        /// <summary>
        /// Find modified element.
        /// </summary>
        /// <param name="aElementId">
        /// Id of modified element.
        /// </param>
        /// <returns>
        /// Found element in one-to-one object for comparison.
        /// </returns>
        public Element2Element GetModifiedElement(ObjectId aElementId)
        {
            foreach (Element2Element rElement2Element in this.ModifiedElements)
            {
                if (rElement2Element.NewElement.Id == aElementId)
                    return rElement2Element;
            }
            return null;
        }

        /// <summary>
        /// Find deleted element.
        /// </summary>
        /// <param name="aElementId">
        /// Id of deleted element.
        /// </param>
        /// <returns>
        /// Found element object.
        /// </returns>
        public NodeObject GetDeletedElement(ObjectId aElementId)
        {
            return this.DeletedElements.GetItem(aElementId);
        }

        /// <summary>
        /// Check  perisitent updates existing.
        /// </summary>
        public bool IsSomethingChanged
        {
            get {
                return this.DeletedElements.Count > 0
                    || this.ModifiedElements.Count > 0 
                    || this.CreatedElements.Count > 0; }
        }
    }
}
