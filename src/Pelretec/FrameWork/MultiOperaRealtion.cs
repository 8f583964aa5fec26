/*
 * Records a batch of tree edits without changing the nodes themselves: a dictionary maps each
 * original node that an edit touched to a Relation holding its last state, its current parent and
 * its current children. A node's Relation is made the first time it is touched, by copying its
 * Owner and SubObjects, so every later edit applies on top of the tree as it stood then. Add, Cut
 * and Delete update the node's own Relation and the Children lists of its old and new parents,
 * Modify records only a replacement node, and GetParent and GetChildren read the resulting tree
 * back.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 多次操作的结果关系
    /// </summary>
    public sealed class MultiOperaRealtion
    {
        //缓存修改项的映射关系,key为原始的旧的对象,值为修改后留下的父子关系
        private Dictionary<NodeObject, Relation> m_ModifiedDic = new Dictionary<NodeObject, Relation>();

        /// <summary>
        /// 获取修改后的新的父节点
        /// </summary>
        /// <param name="node">原始节点</param>
        /// <returns>节点修改后的引用父</returns>
        public NodeObject GetParent(NodeObject node)
        {
            // A node that has not been recorded gives null here, not its live Owner.
            if (!m_ModifiedDic.ContainsKey(node))
                return null;

            Relation rel = m_ModifiedDic[node];
            return rel.Parent;
        }

        /// <summary>
        /// 获取修改后的子节点列表
        /// </summary>
        /// <param name="node">原始节点</param>
        /// <returns>节点修改后的子节点</returns>
        public List<NodeObject> GetChildren(NodeObject node)
        {
            // An unrecorded node falls back to a new copy of its live SubObjects; a recorded node
            // returns the Relation's own list, so any change a caller makes to that list changes
            // the record.
            if (!m_ModifiedDic.ContainsKey(node))
            {
                List<NodeObject> onlyChildrenList = new List<NodeObject>();
                foreach (NodeObject child in node.SubObjects)
                    onlyChildrenList.Add(child);

                return onlyChildrenList;
            }

            Relation rel = m_ModifiedDic[node];
            return rel.Children;
        }

        /// <summary>
        /// 添加新建项
        /// </summary>
        /// <param name="newNode">新建节点</param>
        /// <param name="parent">父节点</param>
        public void Add(NodeObject newNode, NodeObject parent)
        {
            // Recurses depth-first, so the node and every descendant are recorded as created.
            // Example: Add(A, P), where A holds B, records A under P with Children [B] and appends
            // A to P's list; Add(B, A) then records B under A, and the Contains check keeps B from
            // appearing twice in A's copied list.
            AddSingle(newNode, parent);
            foreach (NodeObject child in newNode.SubObjects)
                Add(child, newNode);
        }

        /// <summary>
        /// 添加新建项
        /// </summary>
        /// <param name="newNode">新建节点</param>
        /// <param name="parent">父节点</param>
        private void AddSingle(NodeObject newNode, NodeObject parent)
        {
            // newNode must not be null, because GetRelation returns null for it and State is then
            // set on that result.
            Relation modifiedRel = GetRelation(newNode);
            modifiedRel.State = NodeState.eCreate;
            modifiedRel.Parent = parent;

            // A null parent makes a top-level entry, with no parent list to update.
            Relation parentRel = GetParentRelation(parent);
            if (parentRel != null && !parentRel.Children.Contains(newNode))
                parentRel.Children.Add(newNode);
        }

        /// <summary>
        /// 获取关系,若不存在该对象的关系则添加
        /// </summary>
        /// <param name="node">原始节点</param>
        /// <returns>与该节点对应的新节点关系</returns>
        private Relation GetRelation(NodeObject node)
        {
            // A null node gives null, so every caller that sets fields on the result needs a
            // non-null node.
            if (node == null)
                return null;
            if (m_ModifiedDic.ContainsKey(node))
                return m_ModifiedDic[node];

            Relation rel = new Relation();
            // The first touch copies the live Owner and SubObjects; later calls return this same
            // Relation, so edits build on one another.
            rel.Parent = node.Owner;
            foreach (NodeObject child in node.SubObjects)
                rel.Children.Add(child);
            m_ModifiedDic.Add(node, rel);
            return rel;
        }

        /// <summary>
        /// 获取父节点的关系
        /// </summary>
        /// <param name="parent">父节点</param>
        /// <returns>该父节点的关系</returns>
        private Relation GetParentRelation(NodeObject parent)
        {
            // Does the same lookup-or-copy as GetRelation, so a parent recorded here shares one
            // Relation with any later edit of that node.
            if (parent == null)
                return null;
            Relation parentRel = null;
            if (m_ModifiedDic.ContainsKey(parent))
            {
                parentRel = m_ModifiedDic[parent];
            }
            else
            {
                parentRel = new Relation();
                parentRel.Parent = parent.Owner;
                foreach (NodeObject child in parent.SubObjects)
                {
                    parentRel.Children.Add(child);
                }
                m_ModifiedDic.Add(parent, parentRel);
            }
            return parentRel;
        }

        /// <summary>
        /// 剪切项
        /// </summary>
        /// <param name="newNode">新建节点</param>
        /// <param name="parent">新父节点</param>
        public void Cut(NodeObject newNode, NodeObject parent)
        {
            // Unlike Add, only this node is recorded; its descendants are not visited, and any
            // Relations they already have still name it as their parent.
            Relation modifiedRel = GetRelation(newNode);
            modifiedRel.State = NodeState.eCut;
            NodeObject oldParent = modifiedRel.Parent;
            modifiedRel.Parent = parent;

            // parent must not be null here, since the result is used without a null check.
            Relation parentRel = GetParentRelation(parent);
            if (!parentRel.Children.Contains(newNode))
                parentRel.Children.Add(newNode);

            // Removes the node from the parent recorded before this cut.
            if (oldParent != null && oldParent != parent)
            {
                // The check above skips this when the parent is unchanged, because removing would
                // otherwise drop the node that was just added.
                parentRel = GetParentRelation(oldParent);
                parentRel.Children.Remove(newNode);
            }
        }

        /// <summary>
        /// 删除项列表
        /// </summary>
        /// <param name="list">清除列表</param>
        public void Delete(IList<NodeObject> list)
        {
            // Each node is deleted on its own, with no ordering between parents and children.
            foreach (NodeObject node in list)
                Delete(node);
        }
        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="node">待清除节点</param>
        public void Delete(NodeObject node)
        {
            // The node's own Children list is left as it was, so GetChildren on a deleted node
            // still lists them.
            Relation modifiedRel = GetRelation(node);
            modifiedRel.State = NodeState.eDelete;
            NodeObject oldParent = modifiedRel.Parent;
            modifiedRel.Parent = null;

            // The old parent is the recorded one, which on a first touch is the node's Owner; a
            // null parent skips the removal.
            Relation parentRel = GetParentRelation(oldParent);
            if (parentRel != null)
                parentRel.Children.Remove(node);
        }

        /// <summary>
        /// 修改项
        /// </summary>
        /// <param name="beforeModify">修改前的节点</param>
        /// <param name="afterModify">修改后的节点</param>
        public void Modify(NodeObject beforeModify, NodeObject afterModify)
        {
            // Only the state and the replacement node are stored; Parent and Children stay as the
            // first copy or earlier edits left them, and afterModify gets no Relation of its own.
            Relation modifiedRel = GetRelation(beforeModify);
            modifiedRel.State = NodeState.eModify;
            modifiedRel.ModifiedNode = afterModify;
        }

        #region 两两条记录的关系
        /// <summary>
        /// There is one Relation per original node touched; Children starts empty and is filled
        /// when the Relation is made.
        /// </summary>
        private class Relation
        {
            public NodeState State;            //改变的状态,该状态为最后一次的状态
            public NodeObject ModifiedNode;    //修改后的新节点
            //修改后的父子关系,当状态为eDelete时,Parent为null
            public NodeObject Parent;          //原始节点的当前父母
            public List<NodeObject> Children = new List<NodeObject>();  //原始节点的当前子孙
        }
        #endregion

        private enum NodeState
        {
            eCreate,
            eModify,
            eCut,
            eDelete
        }
    }
}
