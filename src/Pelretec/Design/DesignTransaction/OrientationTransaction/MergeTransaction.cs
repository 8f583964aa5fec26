/*
 * Merges selected splittable nodes into one another and commits the result as one combined
 * modify-and-delete operation. Start gets and highlights the selection and calls MergeSelection
 * inside a try block whose finally unhighlights it. MergeSelection compares each node with every
 * later one, and nodes it absorbs are left out of later rounds.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.EditorInput;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 合并任务
    /// </summary>
    public class MergeTransaction:OrientationTransaction
    {
        public override void Start()
        {
            IEditor docEditor = GetEditor();
            docEditor.SetFocusToCad();

            if (GetSelection() == PromptStatus.Cancel)
                return;

            Highlight();
            try
            {
                MergeSelection();
                docEditor.SetFocusToCad();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            finally
            {
                UnHighlight();
            }
        }

        /// <summary>
        /// 合并操作
        /// </summary>
        private void MergeSelection()
        {
            if (m_List == null)
                return;

            MultiModifyOperate modifyOp = new MultiModifyOperate();
            MultiDeleteOperate deleteOp = new MultiDeleteOperate();

            IList<ISplitable> nodeList = new List<ISplitable>();
            foreach (object obj in m_List)
            {
                if (obj is ISplitable)
                {
                    nodeList.Add(obj as ISplitable);
                }
            }


            // Example: with [A, B, C] where only C merges into A, A's clone absorbs C, C is
            // dropped from the list and queued for deletion, A is queued for replacement by its
            // clone, and B then has no later node to try.
            for (int i = 0; i < nodeList.Count; i++)
            {
                ISplitable mergeObj = (nodeList[i] as NodeObject).DeepClone() as ISplitable;
                bool bFlag = false;
                for (int Next = i + 1; Next < nodeList.Count; Next++)
                {
                    ISplitable nextObj = nodeList[Next];
                    if (mergeObj.Merge(nextObj))
                    {
                        bFlag = true;
                        nodeList.RemoveAt(Next);
                        deleteOp.Add(nextObj as NodeObject);
                        // Stepping back keeps the node that moved into the removed slot from being
                        // skipped.
                        Next--;
                    }
                }

                // A node that merged nothing gets no modify entry, so it is left as it is.
                if (bFlag)
                {
                    modifyOp.Add(nodeList[i] as NodeObject, mergeObj as NodeObject, true, true);
                }
            }

            ComboMultiTransaction op = new ComboMultiTransaction();
            op.Add(modifyOp);
            op.Add(deleteOp);
            CommonTransaction.CommonTransInterface.ComboMultiTrans(op);
        }
    }
}
