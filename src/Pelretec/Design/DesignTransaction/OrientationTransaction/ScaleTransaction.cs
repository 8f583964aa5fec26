/*
 * Scales the selected nodes about a picked base point, either by a typed factor or by the ratio of
 * a new length to a reference length. Start drives the prompts, and ScaleSelection replaces each
 * IScaleable node with a scaled deep clone in one multi-node modification. The last factor used is
 * kept in a static field and offered as the default the next time.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 缩放操作
    /// </summary>
    public class ScaleTransaction : OrientationTransaction
    {
        /// <summary>
        /// Static, so the last scale factor is shared by every instance and kept between runs of
        /// the command; it starts at 1.
        /// </summary>
        private static double m_DefaultScale = 1;

        public override void Start()
        {
            IEditor docEditor = GetEditor();
            docEditor.SetFocusToCad();

            if (GetSelection() == PromptStatus.Cancel)
                return;

            Highlight();
            try
            {
                // 设置基准点
                PromptPointOptions pppoBasePoint = new PromptPointOptions("\n请指定基点:");
                // Any status other than OK ends the command, and finally still removes the
                // highlight.
                PromptPointResult pprBasePoint = docEditor.GetPoint(pppoBasePoint);
                if (pprBasePoint.Status != PromptStatus.OK)
                    return;

                GePoint3d ptBasePoint = pprBasePoint.Value;

                string strMsg = string.Format("\n请输入缩放的比例因子[或参照(R)]:");
                PromptDistanceOptions pddoDistance = new PromptDistanceOptions(strMsg);
                pddoDistance.BasePoint = ptBasePoint;
                pddoDistance.UseBasePoint = true;
                pddoDistance.UseDashedLine = true;
                pddoDistance.DefaultValue = m_DefaultScale;
                pddoDistance.Keywords.Add("R");

                PromptDoubleResult pddrDouble = docEditor.GetDistance(pddoDistance);
                // Only an OK value or a keyword goes on; a keyword other than R matches neither
                // branch below, so nothing is scaled.
                if (pddrDouble.Status != PromptStatus.OK && pddrDouble.Status != PromptStatus.Keyword)
                    return;

                if (pddrDouble.Status == PromptStatus.OK)
                {
                    m_DefaultScale = pddrDouble.Value;
                    ScaleSelection(ptBasePoint, m_DefaultScale);
                }
                else if (pddrDouble.Status == PromptStatus.Keyword && pddrDouble.StringResult.ToUpper() == "R")
                {
                    pddrDouble = docEditor.GetDistance("\n指定参照长度:");
                    if (pddrDouble.Status != PromptStatus.OK)
                        return;

                    double dReferenceLen = pddrDouble.Value;

                    pddrDouble = docEditor.GetDistance("\n指定新的长度:");
                    if (pddrDouble.Status != PromptStatus.OK)
                        return;

                    // Example: a reference length of 200 and a new length of 500 give a factor of
                    // 2.5, which also becomes the next default.
                    m_DefaultScale = pddrDouble.Value / dReferenceLen;
                    ScaleSelection(ptBasePoint, m_DefaultScale);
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

        /// <summary>
        /// 进行缩放
        /// </summary>
        /// <param name="ptBasePoint"></param>
        /// <param name="dScale"></param>
        private void ScaleSelection(GePoint3d ptBasePoint, double dScale)
        {
            if (m_List == null)
                return;

            MultiModifyOperate op = new MultiModifyOperate();
            // Nodes that are not IScaleable are skipped, and scaling is done on a deep clone, so
            // this loop does not change the original node.
            foreach (object obj in m_List)
            {
                if (obj is IScaleable)
                {
                    NodeObject node = obj as NodeObject;
                    NodeObject nodeClone = node.DeepClone();
                    (nodeClone as IScaleable).Scale(ptBasePoint, dScale);
                    op.Add(node, nodeClone, true, true);
                }
            }

            // A false return from ModifyMultiNode is reported in a message box and raises no
            // exception.
            if (!CommonTransaction.CommonTransInterface.ModifyMultiNode(op))
            {
                System.Windows.Forms.MessageBox.Show("缩放操作失败");
            }
        }
    }
}
