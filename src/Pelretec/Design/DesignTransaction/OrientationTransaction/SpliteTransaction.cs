/*
 * Splits the selected splittable nodes at two picked points. Start gets and highlights the
 * selection, reads a first and a second point through SelectPointManager, and calls
 * SpliteSelection unless the two points coincide. SpliteSelection gathers every resulting change
 * into one combined modify-and-create operation. Errors go to ErrorManager, and the highlight is
 * removed in finally.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 打断操作
    /// </summary>
    public class SpliteTransaction : OrientationTransaction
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
                SelectPointManager manager = new SelectPointManager();

                PromptPointResult resPointBase = manager.GetBasePoint();
                if (resPointBase.Status != PromptStatus.OK)
                    return;

                GePoint3d ptFirst = resPointBase.Value;
                PromptPointResult resPoint = manager.GetNextPoint("\n指定第二个点", ptFirst);
                // A MoveDirection status asks for a directional move, which is repeated until it
                // gives some other status.
                while (resPoint.Status == PromptStatus.MoveDirection)
                {
                    resPoint = manager.GetPointByDirectionalMove(manager.PromptTransformOptions);
                }

                if (resPoint.Status == PromptStatus.OK || resPoint.Status == CustomPromptStatus.OKReuse)
                {
                    // Equal points are rejected with a message, and nothing is split.
                    if (ptFirst == resPoint.Value)
                        docEditor.WriteMessage("分割的两个点重合在一起，输入数据错误!");
                    else
                    { 
                        SpliteSelection(ptFirst, resPoint.Value);
                    }
                }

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

        private void SpliteSelection(GePoint3d ptFirst, GePoint3d ptSecond)
        {
            if (m_List == null)
                return;

            MultiModifyOperate modifyOp = new MultiModifyOperate();
            MultiCreateOperate createOp = new MultiCreateOperate();

            foreach (object obj in m_List)
            {
                if (obj is ISplitable)
                {
                    ISplitable splite = obj as ISplitable;
                    ISplitable spliteClone = (splite as NodeObject).DeepClone() as ISplitable;
                    // Splite works on the clone: the returned pieces become new nodes, and the
                    // clone, as Splite leaves it, replaces the original.
                    IList<ISplitable> list = spliteClone.Splite(ptFirst, ptSecond);
                    // A null result means this node is not split, and it gets no entry in either
                    // operation.
                    if (list != null)
                    {
                        foreach (ISplitable part in list)
                        {
                            // Each new piece is created under the same owner as the original node.
                            createOp.Add(part as NodeObject, (splite as NodeObject).Owner);
                        }
                        modifyOp.Add(splite as NodeObject, spliteClone as NodeObject, true, true);
                    }
                }
            }

            // Modifications and creations are committed together through ComboMultiTrans.
            ComboMultiTransaction op = new ComboMultiTransaction();
            op.Add(modifyOp);
            op.Add(createOp);
            CommonTransaction.CommonTransInterface.ComboMultiTrans(op);
        }
    }
}
