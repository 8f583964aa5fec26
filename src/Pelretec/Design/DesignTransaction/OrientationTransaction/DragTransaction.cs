/*
 * Moves a selection of nodes by a displacement given as two picked points. The user selects nodes,
 * which are highlighted and checked by DragElementAction; a base point and a second point are then
 * read through SelectPointManager, and their difference is passed to DragElementAction.DragSth.
 * Exceptions are reported through ErrorManager, and the finally block unhighlights the selection
 * on every exit path, including the early returns inside the try block.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    /// <summary>
    /// 拖动操作
    /// </summary>
    public class DragTransaction : OrientationTransaction
    {
        public override void Start()
        {
            try
            {
                IEditor docEditor = GetEditor();
                docEditor.SetFocusToCad();

                if (GetSelection() == PromptStatus.Cancel)
                    return;

                Highlight();

                SelectSet set = new SelectSet();
                set.Add(m_List);
                // CheckNodes rejects the whole set if it holds a node kind that cannot be dragged,
                // and nothing is moved in that case.
                if (!DragElementAction.CheckNodes(set))
                {
                    System.Windows.Forms.MessageBox.Show("不能对该节点进行拖动操作，\n只能对设备、管嘴和管件进行该操作！");
                    return;
                }

                SelectPointManager manager = new SelectPointManager();

                PromptPointResult resPointBase = manager.GetBasePoint();
                // Any status other than OK, such as a cancel, ends the command with no move.
                if (resPointBase.Status != PromptStatus.OK)
                    return;

                GePoint3d ptBase = resPointBase.Value;
                PromptPointResult resPoint = manager.GetNextPoint("\n指定第二个点", ptBase);
                if (resPoint.Status == PromptStatus.OK || resPoint.Status == CustomPromptStatus.OKReuse)
                {
                    // The displacement is the second point minus the base point; the point of a
                    // directional move (OKReuse) also counts as a valid point.
                    DragElementAction.DragSth(set, resPoint.Value - ptBase);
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
    }
}
