/*
 * Pastes a moved copy of the clipboard selection. Execute highlights the selected nodes and asks
 * for a base point and a second point. It deep-clones the selection under the first node's owner,
 * renames each clone and moves it by the vector between the two points, then creates all clones in
 * one multi-node operation. Highlight and UnHighlight send catalogue-domain messages that carry
 * the node list. The finally block unhighlights whether the prompt is cancelled, an error occurs
 * or the paste succeeds.
 */
using System;
using System.Collections.Generic;

using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignTransaction.OrientationTransaction;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Msg;

namespace Pelretec.Design.DesignTransaction
{
    public class DesignCopyOffsetSimple
    {
        protected static void Highlight(IList<NodeObject> list)
        {
            Message message = new Message(PelretecEnum.CatalogueDomain, PelretecEnum.MultiHighLightSelectNode);
            message.AddParam(list);
            message.Invoke();
        }

        protected static void UnHighlight(IList<NodeObject> list)
        {
            Message message = new Message(PelretecEnum.CatalogueDomain, PelretecEnum.MultiUnHighLightSelectNode);
            message.AddParam(list);
            message.Invoke();
        }

        public static void Execute()
        {
            SelectSet selSet = PelretecClipboard.Value;
            // An empty clipboard returns before anything is highlighted, so there is nothing to
            // unhighlight.
            if (selSet.Count == 0)
            {
                return;
            }
            // The same list object is passed to both Highlight and UnHighlight.
            List<NodeObject> list = new List<NodeObject>();
            list.AddRange(selSet);

            Highlight(list);
            try
            {
                SelectPointManager pointManage = new SelectPointManager();
                PromptPointResult retRes = pointManage.GetBasePoint();
                // Any non-OK status for the base point ends the command, and the finally block
                // still unhighlights.
                if (retRes.Status != PromptStatus.OK)
                {
                    return;
                }
                GePoint3d basePoint = retRes.Value;

                PromptPointResult pointRes = pointManage.GetNextPoint("\n指定第二个点", basePoint);
                // A keyword result, or the point of a directional move (OKReuse), is also accepted
                // here, unlike the base point, which must be OK.
                if (pointRes.Status != PromptStatus.OK && pointRes.Status != PromptStatus.Keyword && pointRes.Status != CustomPromptStatus.OKReuse)
                {
                    return;
                }
                // The offset is the second point minus the base point. For example, a base point
                // of (0,0,0) and a second point of (100,50,0) move each clone by (100,50,0).
                GeTransformation3d transform = GeTransformation3d.Translation(pointRes.Value - retRes.Value);

                MultiCreateOperate multiOperate = new MultiCreateOperate();
                multiOperate.IsImport = true;
                Module module = selSet[0].GetModule();
                IList<DesignNodeObject> retList = new List<DesignNodeObject>();
                // Clones that are not DesignNodeObject instances are dropped and are neither
                // renamed, moved nor created.
                foreach (NodeObject obj in selSet.DeepClone(selSet[0].Owner))
                {
                    DesignNodeObject desObj = obj as DesignNodeObject;
                    if (desObj != null)
                    {
                        retList.Add(desObj);
                    }
                }

                // Walks the list from last to first, so clones are added to the operation in
                // reverse clone order.
                for (int i = retList.Count - 1; i >= 0; i--)
                {
                    DesignNodeObject desObj = retList[i];
                    desObj.Name = desObj.Name + " 复件";
                    retList[i].TransformBy(transform);
                    multiOperate.Add(retList[i], retList[i].Owner);
                }

                // All clones are created in one call, after every clone has been renamed and
                // transformed.
                CommonTransInterface.CreateMultiNode(multiOperate);
                Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
            }
            catch (Exception ex)
            {
                // The exception is passed to the error manager and a failure message is written to
                // the editor, so nothing is rethrown.
                ErrorManager.Error(ex);
                Application.DocumentManager.CurrentDocument.Editor.WriteMessage("粘贴失败");
            }
            finally
            {
                UnHighlight(list);
            }
        }
    }
}
