/*
 * Rebuilds a selection of nodes into a fresh tree. It climbs each node's Owner chain, clones and
 * clears every ancestor it passes, and hangs each node or clone beneath the copy of its owner. The
 * climb stops at the ancestor whose Type equals the selection's parent type. The constructor
 * indexes the selection by Id, finds that ancestor and calls Retrench, after which Nodes exposes
 * the children of the rebuilt root.
 */
namespace Pelretec.FrameWork.BaseType
{
    using Pelretec.FrameWork;
    using System;
    using System.Collections.Generic;

    internal class NodeObjectCombo
    {
        private NodeObject m_root;
        private PersistAccessor m_accessor;
        private uint m_dbId;
        /// <summary>
        /// Working frontier for Retrench: it starts as the selected nodes and is replaced in each
        /// round by the owner copies made in that round.
        /// </summary>
        private IList<NodeObject> m_list = new List<NodeObject>();
        /// <summary>
        /// Maps an original node's Id to the node that stands for it in the new tree: a selected
        /// node, an owner copy or the new root.
        /// </summary>
        private IDictionary<ObjectId, NodeObject> m_dict = new Dictionary<ObjectId, NodeObject>();
        public IList<NodeObject> Nodes
        {
            get { return m_root.SubObjects; }
        }
        public NodeObjectCombo(SelectSet list, NodeObject parent)
        {
            m_accessor = parent.Accessor;
            // Owner copies and the new root get this database number: the accessor's default when
            // the target is a World, otherwise the target's own DbId.
            m_dbId = (parent is World) ? parent.Accessor.DefaultDbNum : parent.Id.DbId;
            m_list.Clear();
            m_dict.Clear();
            foreach (NodeObject node in list)
            {
                m_dict.Add(node.Id, node);
                m_list.Add(node);
            }
            if (m_list.Count > 0)
            {
                string parentType = list.GetParentType();
                m_root = m_list[0].Owner;
                // Walks up from the first node's owner, so an ancestor whose Type equals the
                // parent type must exist on that chain.
                while (m_root.Type != parentType)
                {
                    m_root = m_root.Owner;
                }
                this.Retrench();
            }
        }

        private void Retrench()
        {
            // When the top ancestor is not in the map, an empty node with the target database
            // number is stored under that ancestor's Id and becomes the root. The climb then stops
            // there, and copies attach to this node rather than to the real ancestor.
            if (!m_dict.ContainsKey(m_root.Id))
            {
                NodeObject root = new NodeObject();
                root.Id.DbId = this.m_dbId;
                m_dict.Add(m_root.Id, root);
                m_root = root;
            }
            m_list.Remove(m_root);
            IList<ObjectId> handled = new List<ObjectId>();
            // Each round moves one level up, and the loop ends once a round makes no new owner
            // copy.
            while (m_list.Count > 0)
            {
                IList<NodeObject> list = new List<NodeObject>();
                foreach (NodeObject member in m_list)
                {
                    NodeObject ownerCopy;
                    if (!m_dict.TryGetValue(member.Owner.Id, out ownerCopy))
                    {
                        // The owner's clone is cleared and given Ids by the member's accessor,
                        // then receives the target database number.
                        ownerCopy = member.Owner.Clone() as NodeObject;
                        ownerCopy.Clear();
                        member.Accessor.BuildObjectsId(ownerCopy);
                        ownerCopy.Id.DbId = this.m_dbId;
                        m_dict.Add(member.Owner.Id, ownerCopy);
                        list.Add(ownerCopy);
                    }
                    if (ownerCopy.SubObjects.IndexOf(member) < 0)
                    {
                        ownerCopy.AddSub(member);
                    }
                    handled.Add(member.Id);
                }
                m_list = list;
            }
            foreach (ObjectId id in handled)
            {
                m_dict.Remove(id);
            }
        }

        private bool IsInclude(NodeObject sub, NodeObject parent)
        {
            // True when parent's Id is found on the Owner chain starting at sub itself; nodes are
            // compared by Id, not by reference.
            while (sub != null)
            {
                if (sub.Id == parent.Id)
                {
                    return true;
                }
                sub = sub.Owner;
            }
            return false;
        }
    }
}
