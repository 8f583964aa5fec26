/*
 * Every member forwards straight to m_list, so the list keeps no rules of its own. It does not
 * sort, refuse duplicates or nulls, or set a child's Owner; only DeepClone sets Owner. The generic
 * and non-generic IList members share the same inner list, so a change made through either one
 * shows through the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pelretec.FrameWork.BaseType
{
    /// <summary>
    /// 子节点列表: NodeObject keeps its children here in ListKey order and changes m_list itself.
    /// </summary>
    [Serializable]
    public class StdSubList : IList<NodeObject>, IList
    {
        /// <summary>
        /// Public so outside code can work on the inner List directly; it is the only storage and
        /// is serialized with the object.
        /// </summary>
        public List<NodeObject> m_list = new List<NodeObject>();

        /// <summary>
        /// A new list holding the same children.
        /// </summary>
        public StdSubList Clone()
        {
            StdSubList list = new StdSubList();
            // Shallow: both lists hold the same node objects, so a change to a child shows in
            // both, while adding or removing in one leaves the other as it was.
            list.m_list.AddRange(m_list);
            return list;
        }

        /// <summary>
        /// A new list of deep clones of the children, each owned by owner.
        /// </summary>
        public StdSubList DeepClone(NodeObject owner)
        {
            StdSubList list = new StdSubList();
            foreach (NodeObject node in m_list)
            {
                NodeObject newNode = node.DeepClone();
                // Each copy is re-owned by owner, and the original children and their Owner are
                // not touched.
                newNode.Owner = owner;
                list.m_list.Add(newNode);
            }
            return list;
        }

        public NodeObject this[int index]
        {
            get { return m_list[index]; }
            set { m_list[index] = value; }
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int IndexOf(NodeObject item)
        {
            return m_list.IndexOf(item);
        }

        public void Insert(int index, NodeObject item)
        {
            m_list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_list.RemoveAt(index);
        }

        public void Add(NodeObject item)
        {
            m_list.Add(item);
        }

        public void Clear()
        {
            m_list.Clear();
        }

        public bool Contains(NodeObject item)
        {
            return m_list.Contains(item);
        }

        public void CopyTo(NodeObject[] array, int arrayIndex)
        {
            m_list.CopyTo(array, arrayIndex);
        }

        public bool Remove(NodeObject item)
        {
            return m_list.Remove(item);
        }

        public IEnumerator<NodeObject> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #region IList
        object IList.this[int index]
        {
            get { return m_list[index]; }
            // A value that is not a NodeObject throws InvalidCastException, and the list is left
            // unchanged.
            set { m_list[index] = (NodeObject)value; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return ((ICollection)m_list).SyncRoot; }
        }

        int IList.Add(object value)
        {
            m_list.Add((NodeObject)value);
            // The new item is last, so its index is Count - 1: with three children before the
            // call, Add returns 3.
            return m_list.Count - 1;
        }

        bool IList.Contains(object value)
        {
            // With "as", a value that is not a NodeObject becomes null, so the search is for a
            // null entry instead of raising a cast error; IndexOf and Remove below do the same.
            return m_list.Contains(value as NodeObject);
        }

        int IList.IndexOf(object value)
        {
            return m_list.IndexOf(value as NodeObject);
        }

        void IList.Insert(int index, object value)
        {
            m_list.Insert(index, (NodeObject)value);
        }

        void IList.Remove(object value)
        {
            m_list.Remove(value as NodeObject);
        }

        /// <summary>
        /// Goes through List's own ICollection.CopyTo, so the target array may be typed as object[]
        /// as well as NodeObject[].
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)m_list).CopyTo(array, index);
        }
        #endregion
    }
}
