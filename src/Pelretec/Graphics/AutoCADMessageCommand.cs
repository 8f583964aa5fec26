/*
 * Registers two AutoCAD commands that pass an entity chosen in the drawing to the element tree
 * module through a Message. One prompts for a single entity through the wrapped editor. The other
 * reads the pick-first selection, resolves its last object to an element by full name, and then
 * sets Turn3DContinuousOrbitMonitorOn on the current graphic space from a background thread.
 */
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.EditorInput;
using Pelretec.Msg;
using Exception = System.Exception;

namespace Pelretec.Graphics
{
    public class AutoCADMessageCommand
    {
        /// <summary>
        /// Errors from prompting or messaging go to ErrorManager instead of leaving the command.
        /// </summary>
        [CommandMethod("SelectDraftEntity")]
        public void SelectPlanEntity()
        {
            try
            {
                IEditor editor = FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                PromptEntityResult per = editor.GetEntity("");
                // A cancelled prompt or a pick without an object ends the command without a
                // message.
                if (per.Status != PromptStatus.OK || per.PickObject == null)
                    return;

                Pelretec.Msg.Message msg =
                    new Message(Pelretec.FrameWork.PelretecEnum.SetSelectedObject,
                                   Pelretec.FrameWork.PelretecEnum.ElementTreeNodeModule);
                // The picked object goes through an as-cast, so a pick that is not a NodeObject is
                // sent as null.
                msg.AddParam(per.PickObject as Pelretec.FrameWork.NodeObject);
                msg.Invoke();
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// UsePickSet lets SelectImplied see the objects selected before the command started.
        /// </summary>
        [CommandMethod("pelretecSelectedObjects", CommandFlags.UsePickSet)]
        public void SelectedObject()
        {
            // Unwraps the current document through GrDocument and ArxDocument to reach the AutoCAD
            // document and its editor.
            Autodesk.AutoCAD.ApplicationServices.Document acadDoc =
                    ((FrameWork.Application.DocumentManager.CurrentDocument as Pelretec.Graphics.GrDocument).WrappedDocument.WrappedDocument
                    as AcadImplement.ApplicationServices.ArxDocument).WrappedDocument;

            Autodesk.AutoCAD.EditorInput.PromptSelectionResult psr =
                        acadDoc.Editor.SelectImplied();
            if (psr.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                return;
            if (psr.Value.Count == 0)
                return;

            // Only the last object of the implied selection is resolved.
            string longName =
                  GraphicSpace.GetElementFullNameForModelObject(
                    (AcadImplement.DatabaseServices.ArxObjectId)psr.Value[psr.Value.Count - 1].ObjectId);

            FrameWork.NodeObject hostNode = GraphicSpace.GetElementByFullName(longName);
            if (hostNode != null)
            {
                // The same message is sent twice: first with the node so that it is selected, then
                // reset to SetFocusToAutoCAD.
                new Message(FrameWork.PelretecEnum.SetSelectedObject,
                                    FrameWork.PelretecEnum.ElementTreeNodeModule)
                 .AddParam(hostNode).Invoke()
                 .Reset("SetFocusToAutoCAD").Invoke();
            }
            else if (longName.Length > 0)
            {
                // The object has a name but no matching element, so its name is written to the
                // command line instead.
                acadDoc.Editor.WriteMessage("该实体信息:" + longName + "。如需和Pdmax交互，请打开相应工程和模块！\n");
            }

            // Runs whenever the selection checks pass, whether or not a node was found.
            System.Threading.Thread thread = new System.Threading.Thread(AttachDocumentMessage);
            thread.Start();
        }

        public static void AttachDocumentMessage()
        {
            try
            {
                // Exceptions here are caught and dropped, so the command reports no failure from
                // this thread.
                System.Threading.Thread.Sleep(1);
                (FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace as GraphicSpace).Turn3DContinuousOrbitMonitorOn
                    = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
