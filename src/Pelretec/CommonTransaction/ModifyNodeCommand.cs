/*
 * Applies a prepared copy of a node's data to the live node as an undoable command. DataChange
 * swaps the live content with the held copy, so each call flips between the two states. Execute,
 * Undo and Redo all run UpdateNode, which swaps, saves and commits, then notifies and optionally
 * redraws. On a failure before commit the swap is made again to restore the old data, and the
 * transaction is rolled back.
 */
namespace Pelretec.CommonTransaction
{
    using NHibernate;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using System;

    public class ModifyNodeCommand : IUndoCommand
    {
        protected bool m_bDraw;
        protected NodeObject m_destNode;
        protected NodeObject m_srcNode;

        /// <summary>
        /// The first argument is the copy holding the new data; the second is the live node.
        /// </summary>
        public ModifyNodeCommand(NodeObject cloneNode, NodeObject srcNode, bool bDraw)
        {
            this.m_srcNode = srcNode;
            this.m_destNode = cloneNode;
            this.m_bDraw = bDraw;
        }

        public ModifyNodeCommand()
        {
            this.m_srcNode = null;
            this.m_destNode = null;
            this.m_bDraw = false;
        }

        public virtual bool Execute()
        {
            return this.UpdateNode();
        }

        public virtual Module GetModule()
        {
            return this.m_srcNode.GetModule();
        }

        /// <summary>
        /// Saves the live node, or for a pseudo object the ActualObject it exposes.
        /// </summary>
        protected virtual void Update(PersistAccessor accessor, NodeObject obj)
        {
            if (this.m_srcNode is IPseudoObject)
            {
                accessor.Update((this.m_srcNode as IPseudoObject).ActualObject);
            }
            else
            {
                accessor.Update(this.m_srcNode);
            }
        }

        /// <summary>
        /// Example: the live node holds 1 and the copy 2; afterwards the live node holds 2 and the
        /// copy is a clone holding 1, so the next call goes back to 1. With no copy, as after the
        /// parameterless constructor, nothing changes.
        /// </summary>
        protected virtual void DataChange()
        {
            if (this.m_destNode != null)
            {
                NodeObject destNode = (NodeObject) this.m_srcNode.Clone();
                this.m_srcNode.CopyFrom(this.m_destNode);
                this.m_destNode = destNode;
            }
        }

        public virtual void Redo()
        {
            this.UpdateNode();
        }

        public virtual void Undo()
        {
            this.UpdateNode();
        }

        private bool UpdateNode()
        {
            CheckNodeobject.CheckNodeObjectExist(this.m_srcNode);
            PersistAccessor accessor = this.m_srcNode.Accessor;
            ITransaction tran = accessor.BeginTransaction();
            bool committed = false;
            try
            {
                this.DataChange();
                this.Update(accessor, this.m_srcNode);
                tran.Commit();
                committed = true;
                this.GetModule().Owner.ChangedEvent.ModifyNode(this.m_srcNode);
                // Redrawing needs both the flag and a drawable node.
                if (this.m_bDraw && (this.m_srcNode is IDraw))
                {
                    CommonTransInterface.UpdateCE(this.m_srcNode);
                    CommonTransInterface.UpdateLinks(this.m_srcNode as IDraw);
                    CommonTransInterface.HighlightNode(this.m_srcNode);
                }
                return true;
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception, ErrorManager.eAssert);
                if (committed)
                {
                    return true;
                }
                this.DataChange();
                tran.Rollback();
                return false;
            }
        }
    }
}
