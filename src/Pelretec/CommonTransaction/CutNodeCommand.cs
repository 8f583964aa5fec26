/*
 * Moves a set of sibling nodes to another parent, or reorders them within their parent, as one
 * undoable command. Init builds cloned backup copies of the source and target parents that hold
 * the child lists after the move. CutMove swaps each live parent's content with its backup,
 * renumbers the children and saves both in one transaction. The swap is symmetric, so the backup
 * then holds the previous state, and Undo and Redo simply call CutMove again. Execute runs Init
 * before the first CutMove.
 */
namespace Pelretec.CommonTransaction
{
    using NHibernate;
    using Pelretec.FrameWork;
    using System;
    using System.Collections.Generic;

    internal class CutNodeCommand : IUndoCommand
    {
        private NodeObject m_desParent;
        /// <summary>
        /// Stays null for a move within one parent; CutMove then swaps only the source.
        /// </summary>
        private NodeObject m_desParentBackup;
        private Module m_module;
        private NodeObject m_srcParent;
        private NodeObject m_srcParentBackup;
        private Pelretec.FrameWork.BaseType.SelectSet m_srcSet;

        public CutNodeCommand(NodeObject srcNode, NodeObject desNode)
        {
            Pelretec.FrameWork.BaseType.SelectSet set = new Pelretec.FrameWork.BaseType.SelectSet();
            set.Add(srcNode);
            this.m_srcSet = set;
            this.m_desParent = desNode;
            this.m_module = this.m_desParent.GetModule();
        }

        /// <summary>
        /// The set must not be empty, and its first node must share the target's DbId; nodes from
        /// different databases throw.
        /// </summary>
        public CutNodeCommand(Pelretec.FrameWork.BaseType.SelectSet srcSet, NodeObject desNode)
        {
            if (srcSet.Count == 0)
            {
                throw new Exception("选择剪切的节点集合为空");
            }
            this.m_srcSet = srcSet;
            this.m_desParent = desNode;
            this.m_module = this.m_desParent.GetModule();
            if (this.m_srcSet[0].Id.DbId != this.m_desParent.Id.DbId)
            {
                throw new Exception(string.Format("不同数据库之间不允许剪切节点", new object[0]));
            }
        }

        public virtual bool Execute()
        {
            this.Init();
            return this.CutMove();
        }

        private bool CutMove()
        {
            // Both parents must still exist before anything is swapped.
            CheckNodeobject.CheckNodeObjectExist(this.m_srcParent);
            CheckNodeobject.CheckNodeObjectExist(this.m_desParent);
            PersistAccessor accessor = this.m_module.Accessor;
            ITransaction tran = accessor.BeginTransaction();
            bool committed = false;
            try
            {
                // Three-way swap. Example: live children [A,B,C] with backup [B,C] leave live
                // [B,C] and backup [A,B,C], so the next call restores them.
                NodeObject srcClone = this.m_srcParent.Clone() as NodeObject;
                this.m_srcParent.CopyFrom(this.m_srcParentBackup);
                this.m_srcParentBackup.CopyFrom(srcClone);
                // After the copy, each child is pointed at the live parent and given ListKey equal
                // to its position, e.g. 0 and 1 for [B,C].
                for (int i = 0; i < this.m_srcParent.SubObjects.Count; i++)
                {
                    this.m_srcParent.SubObjects[i].Owner = this.m_srcParent;
                    this.m_srcParent.SubObjects[i].ListKey = i;
                }
                accessor.Update(this.m_srcParent, UpdateOptions.SelfAndBusinessChain);
                if (this.m_desParentBackup != null)
                {
                    NodeObject desClone = this.m_desParent.Clone() as NodeObject;
                    this.m_desParent.CopyFrom(this.m_desParentBackup);
                    this.m_desParentBackup.CopyFrom(desClone);
                    for (int j = 0; j < this.m_desParent.SubObjects.Count; j++)
                    {
                        this.m_desParent.SubObjects[j].Owner = this.m_desParent;
                        this.m_desParent.SubObjects[j].ListKey = j;
                    }
                    accessor.Update(this.m_desParent, UpdateOptions.SelfAndBusinessChain);
                }
                tran.Commit();
                committed = true;
                Pelretec.Graphics.GeometricModel.IDraw newTreeNode = this.m_desParent as Pelretec.Graphics.GeometricModel.IDraw;
                Pelretec.Graphics.GeometricModel.IDraw sourceTreeNode = this.m_srcParent as Pelretec.Graphics.GeometricModel.IDraw;
                Pelretec.Graphics.GeometricModel.IGraphicSpace graphicSpace = Application.DocumentManager.CurrentDocument.GraphicSpace;
                // Both parents are redrawn only when both are drawable and a graphic space exists.
                if (((newTreeNode != null) && (sourceTreeNode != null)) && (graphicSpace != null))
                {
                    newTreeNode.Update(graphicSpace);
                    sourceTreeNode.Update(graphicSpace);
                }
                // One event covers both parents; for a move within one parent the same node is
                // listed twice.
                this.m_module.Owner.ChangedEvent.ModifyNode(new NodeObject[] { this.m_srcParent, this.m_desParent });
                return true;
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception, ErrorManager.eAssert);
                // A failure after commit still returns true, since the move is already stored.
                if (committed)
                {
                    return true;
                }
                tran.Rollback();
                return false;
            }
        }

        private void Init()
        {
            // Every selected node must share the first node's owner, or Init throws.
            foreach (NodeObject node in this.m_srcSet)
            {
                if (node.Owner != this.m_srcSet[0].Owner)
                {
                    throw new Exception("选择的节点不在同一节点下,不允许剪切");
                }
            }
            this.m_srcParent = this.m_srcSet[0].Owner;
            int index = 0;
            // If the target can take the node as a child, the nodes are appended at its end. For a
            // move within the same parent the shift from removing the entry is made at the insert
            // below.
            if (Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.IsParent(this.m_srcSet[0], this.m_desParent))
            {
                if (this.m_desParent != this.m_srcParent)
                {
                    index = this.m_desParent.SubObjects.Count;
                }
                else
                {
                    index = this.m_desParent.SubObjects.Count;
                }
            }
            else
            {
                // A target that cannot be the nodes' parent must be their sibling; the nodes then
                // go to that sibling's index under its owner, which becomes the target.
                if (!Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.IsBrother(this.m_srcSet[0], this.m_desParent))
                {
                    throw new Exception("剪贴事务初始化异常！");
                }
                index = this.m_desParent.Owner.SubObjects.IndexOf(this.m_desParent);
                this.m_desParent = this.m_desParent.Owner;
            }
            if (this.m_srcParent != this.m_desParent)
            {
                this.m_srcParentBackup = this.m_srcParent.Clone() as NodeObject;
                this.m_desParentBackup = this.m_desParent.Clone() as NodeObject;
                foreach (NodeObject cutNode in this.m_srcSet)
                {
                    // Remove and Insert act on the backups only; owner and ListKey are set back
                    // afterwards so that the live nodes keep their current values until CutMove.
                    double listKey = cutNode.ListKey;
                    this.m_srcParentBackup.Remove(cutNode);
                    this.m_desParentBackup.Insert(cutNode, index++);
                    cutNode.Owner = this.m_srcParent;
                    cutNode.ListKey = listKey;
                }
            }
            else
            {
                this.m_srcParentBackup = this.m_srcParent.Clone() as NodeObject;
                foreach (NodeObject movedNode in this.m_srcSet)
                {
                    double movedListKey = movedNode.ListKey;
                    // Example of a reorder: with index 4 and the node at 1, it is removed and
                    // inserted at 3, because the removal shifted later entries down by one.
                    int sourceIndex = this.m_srcParentBackup.SubObjects.IndexOf(movedNode);
                    this.m_srcParentBackup.RemoveAt(sourceIndex);
                    this.m_srcParentBackup.Insert(movedNode, (sourceIndex < index) ? (index - 1) : index);
                    movedNode.ListKey = movedListKey;
                }
            }
        }

        public virtual void Redo()
        {
            this.CutMove();
        }

        public virtual void Undo()
        {
            this.CutMove();
        }
    }
}
