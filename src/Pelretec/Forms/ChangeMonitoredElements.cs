/*
 * Holds three id-keyed watch lists that ElementModelChangeMonitor queries when the project reports
 * a change: nodes whose new children matter, nodes whose modification matters, and nodes whose
 * deletion matters. Each public Add method also puts the node's ownership chain into the deletion
 * list, via ElementList.GetOwnershipChain. The private helpers add only the node itself. All
 * additions skip ids already present, so overlapping registrations store each id once.
 */
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    public class ChangeMonitoredElements
    {
        /// <summary>
        /// The monitor looks this list up by a new node's OwnerId, and the other two by the
        /// reported node's own Id.
        /// </summary>
        public ElementList ChildrenCreationMonitoredElements = new ElementList();
        public ElementList ModificationMonitoredElements = new ElementList();
        public ElementList DeletionMonitoredElements = new ElementList();
        #region Public Methods

        /// <summary>
        /// Recurses through the whole subtree, so recursion depth equals the depth of the tree
        /// below the node.
        /// </summary>
        public void AddDescendantsChangeMonitoredElement(NodeObject aElementThatDescendantsChangeIsMonitored)
        {
            AddChildrenChangeMonitoredElement(aElementThatDescendantsChangeIsMonitored);
            foreach (NodeObject i in aElementThatDescendantsChangeIsMonitored.SubObjects)
            {
                AddDescendantsChangeMonitoredElement(i);
            }
        }

        /// <summary>
        /// The node gets creation watching plus its deletion chain. Each current child is watched
        /// only for its own deletion and modification, and children added later are not covered.
        /// </summary>
        public void AddChildrenChangeMonitoredElement(NodeObject aElementThatChildrenChangeIsMonitored)
        {
            AddChildrenCreationMonitoredElement(aElementThatChildrenChangeIsMonitored);
            foreach (NodeObject i in aElementThatChildrenChangeIsMonitored.SubObjects)
            {
                AddDeletionMonitoredElementInternally(i);
                AddModificationMonitoredElementInternally(i);
            }
        }

        public void AddChildrenCreationMonitoredElement(NodeObject aElementThatChildrenCreationIsMonitored)
        {
            AddDeletionMonitoredElement(aElementThatChildrenCreationIsMonitored);
            AddChildrenCreationMonitoredElementInternally(aElementThatChildrenCreationIsMonitored);
        }
        public void AddChildrenModificationMonitoredElement(NodeObject aElementThatChildrenModificationIsMonitored)
        {
            AddDeletionMonitoredElement(aElementThatChildrenModificationIsMonitored);
            foreach (NodeObject i in aElementThatChildrenModificationIsMonitored.SubObjects)
            {
                AddModificationMonitoredElementInternally(i);
            }
        }
        public void AddChildrenDeletionMonitoredElement(NodeObject aElementThatChildrenDeletionIsMonitored)
        {
            AddDeletionMonitoredElement(aElementThatChildrenDeletionIsMonitored);
            foreach (NodeObject i in aElementThatChildrenDeletionIsMonitored.SubObjects)
            {
                AddDeletionMonitoredElementInternally(i);
            }
        }
        public void AddChangeMonitoredElement(NodeObject aElementThatChangeIsMonitored)
        {
            AddDeletionMonitoredElement(aElementThatChangeIsMonitored);
            AddModificationMonitoredElementInternally(aElementThatChangeIsMonitored);
        }
        public void AddModificationMonitoredElement(NodeObject aElementThatModificationIsMonitored)
        {
            AddDeletionMonitoredElement(aElementThatModificationIsMonitored);
            AddModificationMonitoredElementInternally(aElementThatModificationIsMonitored);
        }
        /// <summary>
        /// Overlapping chains from several watched nodes add each id once.
        /// </summary>
        public void AddDeletionMonitoredElement(NodeObject aElementThatDeletionIsMonitored)
        {
            ElementList ownershipChain = ElementList.GetOwnershipChain(aElementThatDeletionIsMonitored);
            DeletionMonitoredElements.AddRangeIfIdDoesNotExist(ownershipChain);
        }

        public NodeObject GetChildrenCreationMonitoredElement(ObjectId aElementId)
        {
            return ChildrenCreationMonitoredElements.GetItem(aElementId);
        }
        public NodeObject GetModificationMonitoredElement(ObjectId aElementId)
        {
            return ModificationMonitoredElements.GetItem(aElementId);
        }
        public NodeObject GetDeletionMonitoredElement(ObjectId aElementId)
        {
            return DeletionMonitoredElements.GetItem(aElementId);
        }

        #endregion

        #region Public Properties

        public bool IsSomethingMonitored
        {
            get
            {
                // When this is false the monitor skips building any event argument.
                return DeletionMonitoredElements.Count > 0 || ModificationMonitoredElements.Count > 0 || ChildrenCreationMonitoredElements.Count > 0;
            }
        }

        #endregion

        #region Private Methods

        private void AddChangeMonitoredElementInternally(NodeObject aElementThatChangeIsMonitored)
        {
            AddDeletionMonitoredElementInternally(aElementThatChangeIsMonitored);
            AddModificationMonitoredElementInternally(aElementThatChangeIsMonitored);
            AddChildrenCreationMonitoredElementInternally(aElementThatChangeIsMonitored);
        }

        private void AddChildrenCreationMonitoredElementInternally(NodeObject aElementThatChildrenCreationIsMonitored)
        {
            ChildrenCreationMonitoredElements.AddIfIdDoesNotExist(aElementThatChildrenCreationIsMonitored);
        }
        private void AddModificationMonitoredElementInternally(NodeObject aElementThatModificationIsMonitored)
        {
            ModificationMonitoredElements.AddIfIdDoesNotExist(aElementThatModificationIsMonitored);
        }
        private void AddDeletionMonitoredElementInternally(NodeObject aElementThatDeletionIsMonitored)
        {
            DeletionMonitoredElements.AddIfIdDoesNotExist(aElementThatDeletionIsMonitored);
        }

        #endregion
    }


}
