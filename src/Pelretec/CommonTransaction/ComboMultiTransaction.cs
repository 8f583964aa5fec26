/*
 * Collects batches of create, cut, delete and modify operations for one change and hands them to
 * CommonTransInterface.ComboMultiTrans when Execute runs. Each AddX call wraps one node in a new
 * batch. Just before running, AdjustTrans merges neighbouring batches that Combo accepts, so runs
 * of like operations on one module travel as single batches. Batches from another instance can be
 * moved in with Add, which empties that instance.
 */
namespace Pelretec.CommonTransaction
{
    using Pelretec.FrameWork;
    using System;
    using System.Collections.Generic;

    public class ComboMultiTransaction
    {
        public static readonly ComboMultiTransaction Empty = new ComboMultiTransaction();
        internal List<BaseMultiOperate> TheTransList = new List<BaseMultiOperate>();

        public void Add(ComboMultiTransaction trans)
        {
            // Moves rather than copies: the source list is cleared after its batches are appended,
            // so each batch ends up in one transaction only.
            if (((trans != null) && (trans.TheTransList != null)) && (trans.TheTransList.Count > 0))
            {
                foreach (BaseMultiOperate operate in trans.TheTransList)
                {
                    this.TheTransList.Add(operate);
                }
                trans.TheTransList.Clear();
            }
        }

        public void Add(BaseMultiOperate multiTrans)
        {
            // Empty batches are dropped; a cut batch reports Count 1, so it is always kept.
            if ((multiTrans != null) && (multiTrans.Count > 0))
            {
                this.TheTransList.Add(multiTrans);
            }
        }

        public void AddCreated(NodeObject newNode, NodeObject parent)
        {
            MultiCreateOperate item = new MultiCreateOperate();
            item.Add(newNode, parent);
            this.TheTransList.Add(item);
        }

        /// <summary>
        /// Same as AddCreated but with IsImport set; Combo keeps such a batch apart from create
        /// batches without the flag.
        /// </summary>
        public void AddCreatedNotAssignId(NodeObject newNode, NodeObject parent)
        {
            MultiCreateOperate item = new MultiCreateOperate();
            item.IsImport = true;
            item.Add(newNode, parent);
            this.TheTransList.Add(item);
        }

        public void AddCut(NodeObject node, NodeObject desParentNode)
        {
            CutOperate item = new CutOperate(node, desParentNode);
            this.TheTransList.Add(item);
        }

        public void AddDelete(NodeObject nodeToDelete)
        {
            MultiDeleteOperate item = new MultiDeleteOperate();
            item.Add(nodeToDelete);
            this.TheTransList.Add(item);
        }

        public void AddModify(NodeObject beforeModify, NodeObject afterModify)
        {
            MultiModifyOperate item = new MultiModifyOperate();
            item.Add(beforeModify, afterModify, false);
            this.TheTransList.Add(item);
        }

        public void AddModify(NodeObject beforeModify, NodeObject afterModify, bool isDraw)
        {
            MultiModifyOperate item = new MultiModifyOperate();
            item.Add(beforeModify, afterModify, isDraw);
            this.TheTransList.Add(item);
        }

        /// <summary>
        /// Compares adjacent pairs. When the later batch merges into the earlier one it is removed
        /// and i steps back, so the grown batch is tried against the next one as well. Example:
        /// [C1, C2, D1] with C1 and C2 mergeable becomes [C12, D1], and C12 is then compared with
        /// D1. An exception is reported and leaves the list as merged so far.
        /// </summary>
        private void AdjustTrans()
        {
            try
            {
                for (int i = 1; i < this.TheTransList.Count; i++)
                {
                    if (this.TheTransList[i - 1].Combo(this.TheTransList[i]))
                    {
                        this.TheTransList.RemoveAt(i--);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        public void Clear()
        {
            this.TheTransList.Clear();
        }

        public ExecuteResulte Execute()
        {
            // An empty list returns eNoTransaction without calling the interface; otherwise the
            // interface result picks eSeccessful or eUnsuccessful.
            if (this.TheTransList.Count == 0)
            {
                return ExecuteResulte.eNoTransaction;
            }
            this.AdjustTrans();
            if (!CommonTransInterface.ComboMultiTrans(this))
            {
                return ExecuteResulte.eUnsuccessful;
            }
            return ExecuteResulte.eSeccessful;
        }

        public enum ExecuteResulte
        {
            eNoTransaction = 3,
            eSeccessful = 1,
            eUnsuccessful = 2
        }
    }
}
