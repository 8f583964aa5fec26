/*
 * Shared logic for undoable commands that either put one node under an owner at a stored index or
 * take it out. CreateNode and RemoveNode each run inside a transaction from the owner's accessor
 * and change the in-memory tree and the database together. Once committed, they notify the
 * module's ChangedEvent, optionally redraw, and set the active node. A failure before commit
 * restores the tree, rolls back and returns false; a failure after commit is reported but returns
 * true because the stored data has changed. Pseudo objects skip all of this and return true.
 */
namespace Pelretec.CommonTransaction
{
    using NHibernate;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using System;

    public abstract class CreateAndeRemoveCommand : IUndoCommand
    {
        protected bool m_bDraw;
        protected NodeObject m_curNode;
        protected NodeObject m_curNodeOwner;
        /// <summary>
        /// Position under the owner; subclass constructors set it, and both CreateNode and
        /// RemoveNode rely on it.
        /// </summary>
        protected int m_index;

        public CreateAndeRemoveCommand(NodeObject curNode, NodeObject owner, bool bDraw)
        {
            this.m_curNode = curNode;
            this.m_curNodeOwner = owner;
            this.m_bDraw = bDraw;
        }

        protected bool CreateNode(bool isImport)
        {
            // Only the owner is checked, since the new node is not yet in the project.
            CheckNodeobject.CheckNodeObjectExist(this.m_curNodeOwner);
            if (this.m_curNode is IPseudoObject)
            {
                return true;
            }
            PersistAccessor accessor = this.m_curNodeOwner.Accessor;
            ITransaction tran = accessor.BeginTransaction();
            bool committed = false;
            try
            {
                // The in-memory insert comes first so that the owner update below saves the new
                // child list in the same transaction.
                this.m_curNodeOwner.Insert(this.m_curNode, this.m_index);
                if (isImport)
                {
                    accessor.SaveFromImport(this.m_curNode);
                }
                else
                {
                    accessor.Save(this.m_curNode);
                }
                accessor.Update(this.m_curNodeOwner, UpdateOptions.SelfAndBusinessChain);
                tran.Commit();
                committed = true;
                if (this.m_bDraw)
                {
                    CommonTransInterface.AddCE(this.m_curNode);
                    CommonTransInterface.UpdateLinks(this.m_curNode as IDraw);
                }
                this.GetModule().Owner.ChangedEvent.CreateNode(this.m_curNode);
                CommonTransInterface.ActiveNode(this.m_curNode);
                return true;
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception, ErrorManager.eAssert);
                if (committed)
                {
                    return true;
                }
                // The in-memory insert is undone before the rollback so that tree and database
                // agree again.
                this.m_curNodeOwner.Remove(this.m_curNode);
                tran.Rollback();
                return false;
            }
        }

        protected bool RemoveNode()
        {
            // Here the node itself must still exist, because it is the one being deleted.
            CheckNodeobject.CheckNodeObjectExist(this.m_curNode);
            if (this.m_curNode is IPseudoObject)
            {
                return true;
            }
            PersistAccessor accessor = this.m_curNodeOwner.Accessor;
            ITransaction tran = accessor.BeginTransaction();
            bool committed = false;
            try
            {
                // Only the database delete happens inside the transaction; the node leaves the
                // owner's list after the commit.
                accessor.Delete(this.m_curNode);
                tran.Commit();
                committed = true;
                CommonTransInterface.UpdateLinks(this.m_curNode as IDraw);
                this.m_curNodeOwner.Remove(this.m_curNode);
                this.GetModule().Owner.ChangedEvent.DeleteNode(this.m_curNode);
                CommonTransInterface.RemoveCE(this.m_curNode);
                // If the removed node was active, activation moves to the owner when no children
                // remain, otherwise to the sibling now before its old slot, otherwise to the first
                // child. Example: removing index 2 of four children activates the new child at
                // index 1.
                if (Application.Instance().ActiveObject == this.m_curNode)
                {
                    if (this.m_curNodeOwner.SubObjects.Count == 0)
                    {
                        CommonTransInterface.ActiveNode(this.m_curNodeOwner);
                    }
                    else if (this.m_index > 0)
                    {
                        CommonTransInterface.ActiveNode(this.m_curNodeOwner.SubObjects[this.m_index - 1]);
                    }
                    else
                    {
                        CommonTransInterface.ActiveNode(this.m_curNodeOwner.SubObjects[0]);
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception, ErrorManager.eAssert);
                if (committed)
                {
                    // The delete is saved, so the node leaves the parent if it is still there.
                    if (this.m_curNodeOwner.SubObjects.IndexOf(this.m_curNode) >= 0)
                    {
                        this.m_curNodeOwner.Remove(this.m_curNode);
                    }
                    return true;
                }
                tran.Rollback();
                // Reinserts at the stored index only when the node is absent, so it never appears
                // twice.
                if (this.m_curNodeOwner.SubObjects.IndexOf(this.m_curNode) < 0)
                {
                    this.m_curNodeOwner.Insert(this.m_curNode, this.m_index);
                }
                return false;
            }
        }

        public virtual Module GetModule()
        {
            return this.m_curNode.GetModule();
        }

        public abstract bool Execute();
        public abstract void Redo();
        public abstract void Undo();
    }
}
