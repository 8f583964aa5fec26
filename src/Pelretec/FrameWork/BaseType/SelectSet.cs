/*
 * Holds an ordered selection of nodes from a single module, in which Add keeps any member from
 * being an ancestor of another. A list keeps the order and a dictionary answers membership, and
 * every mutator updates both. Mutators also reset the cached result of GetParentType, which is the
 * Type of the members' nearest common ancestor. DeepClone copies the members and hands both sets
 * to SmartFixRefId, which gives the copies new Ids and remaps their references. DeepCloneToTree
 * then wraps the copies in rebuilt ancestors through NodeObjectCombo.
 */
namespace Pelretec.FrameWork.BaseType
{
    using Pelretec.FrameWork;
    using System;
    using System.Collections.Generic;

    public class SelectSet : IEnumerable<NodeObject>
    {
        private IList<NodeObject> m_list = new List<NodeObject>();
        private IDictionary<NodeObject, NodeObject> m_dict = new Dictionary<NodeObject, NodeObject>();
        /// <summary>
        /// Cache for GetParentType, reset by each mutation so that it is recomputed on the next
        /// call.
        /// </summary>
        private string m_strParentType = "";

        public void Add(NodeObject node)
        {
            // A rejected node leaves both the set and the cached parent type unchanged.
            if (Check(node))
            {
                this.m_strParentType = "";
                for (int i = 0; i < this.m_list.Count; i++)
                {
                    // Removes every current member that lies below the new node, since the new
                    // node already covers it. The walk up stops at the first owner whose ObjId is
                    // not positive, and i-- keeps the loop on the element that slid into the freed
                    // slot.
                    for (NodeObject ancestor = this.m_list[i]; ancestor.Id.ObjId > 0; ancestor = ancestor.Owner)
                    {
                        if (ancestor == node)
                        {
                            this.m_dict.Remove(this.m_list[i]);
                            this.m_list.RemoveAt(i--);
                            break;
                        }
                    }
                }
                this.m_list.Add(node);
                this.m_dict.Add(node, node);
            }
        }

        public void Add(IEnumerable<NodeObject> list)
        {
            this.m_strParentType = "";
            // Incoming items are first gathered in a temporary set, which drops duplicates and
            // items already covered by this set or by an earlier incoming item. An incoming item
            // that is an ancestor of an earlier one replaces it there.
            SelectSet set = new SelectSet();
            foreach (NodeObject item in list)
            {
                if (this.Check(item))
                {
                    if (!set.ContainsKey(item))
                    {
                        set.Add(item);
                    }
                }
            }

            // Existing members that lie below any accepted incoming item are removed before the
            // new items are appended.
            for (int i = 0; i < this.m_list.Count; i++)
            {
                for (NodeObject ancestor = m_list[i]; ancestor.Id.ObjId > 0; ancestor = ancestor.Owner)
                {
                    if (set.ContainsKey(ancestor))
                    {
                        this.m_dict.Remove(this.m_list[i]);
                        this.m_list.RemoveAt(i--);
                        break;
                    }
                }
            }
            foreach (NodeObject node in set)
            {
                this.m_list.Add(node);
                this.m_dict.Add(node, node);
            }
        }

        private bool Check(NodeObject node)
        {
            // Rejects null, World instances, and nodes whose module differs from the first
            // member's, so a set never mixes modules.
            if (((node == null) || (node is World)) || ((this.m_list.Count > 0) && (node.GetModule() != this.m_list[0].GetModule())))
            {
                return false;
            }
            // Also rejects the node when it, or any ancestor up to the first non-positive ObjId,
            // is already a member.
            for (NodeObject ancestor = node; ancestor.Id.ObjId > 0; ancestor = ancestor.Owner)
            {
                if (this.m_dict.ContainsKey(ancestor))
                {
                    return false;
                }
            }
            return true;
        }

        public bool Remove(NodeObject node)
        {
            this.m_strParentType = "";
            this.m_dict.Remove(node);
            // Returns whether the node was in the list; removing an absent dictionary key does
            // nothing.
            return this.m_list.Remove(node);
        }

        public void RemoveAt(int index)
        {
            this.m_strParentType = "";
            this.m_dict.Remove(this.m_list[index]);
            this.m_list.RemoveAt(index);
        }

        /// <summary>
        /// The setter writes both the list and the dictionary, so ContainsKey agrees with the
        /// indexer after an assignment.
        /// </summary>
        public NodeObject this[int index]
        {
            get
            {
                return this.m_list[index];
            }
            set
            {
                this.m_strParentType = "";
                this.m_dict.Remove(this.m_list[index]);
                // Check is not run here, so the ancestor and module rules are not applied to the
                // assigned node.
                this.m_list[index] = value;
                this.m_dict[value] = value;
            }
        }

        public bool ContainsKey(NodeObject node)
        {
            return this.m_dict.ContainsKey(node);
        }

        public void Clear()
        {
            this.m_strParentType = "";
            this.m_dict.Clear();
            this.m_list.Clear();
        }

        public int Count
        {
            get
            {
                return this.m_list.Count;
            }
        }

        public IEnumerator<NodeObject> GetEnumerator()
        {
            return this.m_list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.m_list.GetEnumerator();
        }

        public string GetParentType()
        {
            // Computes only for a non-empty set whose cache is unset; otherwise the cached field
            // is returned as it is.
            if ((this.m_list.Count != 0) && (this.m_strParentType == ""))
            {
                // Starts from the first member and, for each other member, climbs until that
                // member lies under the candidate, which leaves the nearest common ancestor. For
                // example, members P1 and P2 with owners Z1 and Z2 under S move the candidate from
                // P1 to Z1 and then to S.
                NodeObject owner = this.m_list[0];
                for (int i = 1; i < this.Count; i++)
                {
                    for (; !this.IsInclude(this.m_list[i], owner); owner = owner.Owner)
                    {
                    }
                }
                // A single member has no other to compare with, so its owner is used, and the
                // result is the type of the node that contains it.
                if (this.m_list.Count == 1)
                {
                    owner = owner.Owner;
                }
                this.m_strParentType = owner.Type;
            }
            return this.m_strParentType;
        }

        private bool IsInclude(NodeObject sub, NodeObject parent)
        {
            // Walks up from sub itself and compares by Id, so sub counts as included when it
            // carries parent's Id.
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
        public SelectSet DeepCloneToTree(NodeObject parent)
        {
            // Clones first, so the tree is built from copies that already carry their new Ids.
            SelectSet cloneList = this.DeepClone(parent);

            NodeObjectCombo combo = new NodeObjectCombo(cloneList, parent);
            SelectSet targetList = new SelectSet();

            // Only the rebuilt root's direct children are returned, skipping World instances and
            // bypassing Add's checks.
            foreach (NodeObject node in combo.Nodes)
            {
                if (!(node is World))
                {
                    targetList.m_list.Add(node); 
                    targetList.m_dict.Add(node, node); 
                }

            }
            return targetList;
        }

        public SelectSet DeepClone(NodeObject parent)
        {
            SelectSet set = new SelectSet();
            foreach (NodeObject member in this.m_list)
            {
                NodeObject item = member.DeepClone();
                // Stored at the same index as its source, so SmartFixRefId can pair old and new
                // members by position.
                set.m_list.Add(item); 
                set.m_dict.Add(item, item); 
            }
            // Gives the copies Ids under the parent's accessor and rewrites references between
            // copied nodes so they point at the copies.
            SmartFixRefId.FixIt(this, set, parent);
            return set;
        }

        public SelectSet Clone()
        {
            // The new set holds the same node references in the same order; the nodes themselves
            // are not copied.
            SelectSet set = new SelectSet();
            foreach (NodeObject item in this.m_list)
            {
                set.m_list.Add(item); 
                set.m_dict.Add(item, item); 
            }
            return set;
        }
    }
}
