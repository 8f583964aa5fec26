/*
 * Runs the interactive model-editing loop for one node. It sizes a drag handle from the node's
 * extents, repeatedly prompts the user to pick parts of the handle, and multiplies each accepted
 * handle result into one transformation. The shared instance keeps an m_IsReturn flag that the
 * AnswerReturn message handler sets while a prompt is open; the loop reads it to tell an empty
 * answer from a user cancel. The empty-answer flag and the transformation are appended to the
 * message's Returns, and 3D continuous orbit monitoring is switched off while the loop runs.
 */
using System;
using Pelretec.FrameWork;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;
using Autodesk.AutoCAD.GraphicsInterface;
using Pelretec.Graphics.AcadImplement.Assistant;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Msg;
using Autodesk.AutoCAD.GraphicsSystem;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Graphics.AcadImplement
{
    /// <summary>
    /// 模型编辑命令处理器。
    /// </summary>
    public class ModelEditorProcessor
    {
        #region 属性

        /// <summary>
        /// One shared instance, so the flag set by the AnswerReturn handler is the same one the
        /// running loop reads.
        /// </summary>
        private static ModelEditorProcessor m_Instance = new ModelEditorProcessor();
        public static ModelEditorProcessor Instance
        {
            get
            {
                return m_Instance;
            }
        }
        /// <summary>
        /// Cleared before each prompt and set from outside through IsReturn while the prompt waits.
        /// </summary>
        private bool m_IsReturn;

        public bool IsReturn
        {
            get { return m_IsReturn; }
            set { m_IsReturn = value; }
        }
        #endregion

        #region 方法

        public void ModelEditor(Message msg)
        {
            try
            {
                (Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace as GraphicSpace).Turn3DContinuousOrbitMonitorOn = false;
                // Needs the node in Params[0] and its insertion coordinate system in Params[1];
                // the cast of Params[1] throws if it is of another type.
                if (msg.Params.Count <= 1)
                    return; 
                NodeObject node = msg.Params[0] as NodeObject;
                GeCoordinateSystem3d insertCoordinateSystem = (GeCoordinateSystem3d)msg.Params[1];
                GeExtents3d ext = ProcessorUntities.Instance.ExtentsFromNode(node);
                double dbz = Math.Abs(ext.MaxPoint.Z - ext.MinPoint.Z);
                double dby = Math.Abs(ext.MaxPoint.Y - ext.MinPoint.Y);
                double dbx = Math.Abs(ext.MaxPoint.X - ext.MinPoint.X);
                // The handle is sized by the largest side of the node's extents, e.g. extents of
                // 10 by 4 by 2 give 10.
                double dbMax = Math.Max(Math.Max(dbz, dby), dbx);
                BRefVALocatorHandle bRVALH = new BRefVALocatorHandle((GeGeneralCoordinateSystem3d)insertCoordinateSystem, dbMax);

                bRVALH.DraggingTarget = ProcessorUntities.Instance.IGrentitiesFromNode(node);
                bRVALH.Visible = true;
                bool isReturn = false;
                GeTransformation3d editTrans = GeTransformation3d.Identity;
                while (true)
                {
                    PromptNestedEntityResult pir = null;
                    PromptNestedEntityOptions pno = new PromptNestedEntityOptions("\n请选择模型编辑器的操作手柄");
                    pno.AllowNone = false;
                    m_IsReturn = false;
                    pir = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.GetNestedEntity(pno);
                    // A prompt that ends in error or cancel after the flag was set means an empty
                    // answer: the loop ends with isReturn true. A plain cancel ends it with
                    // isReturn false.
                    if (pir.Status == PromptStatus.Error && m_IsReturn == true)
                    {
                        isReturn = true;
                        break;
                    }
                    else if (pir.Status == PromptStatus.Cancel && m_IsReturn == true)
                    {
                        isReturn = true;
                        break;
                    }
                    else if (pir.Status == PromptStatus.Cancel)
                    {
                        break;
                    }

                    // Lets the handle run its own follow-up interaction for the picked member; its
                    // result is used only when that interaction was not cancelled.
                    bRVALH.OnPickMember(pir.ObjectId);
                    if (bRVALH.LastPromptResult.Status != PromptStatus.Cancel)
                    {
                        if (pir.Status != PromptStatus.Error)
                        {
                            // Each new result is multiplied on the left, so it applies after the
                            // earlier ones: moving by A and then rotating by B gives B * A.
                            editTrans = bRVALH.ResultTransformation * editTrans;
                        }
                    }
                }

                bRVALH.Visible = false;
                // Returns holds the empty-answer flag and then the accumulated transformation; it
                // stays empty if too few parameters were given or an exception was caught.
                msg.Returns.Add(isReturn);
                msg.Returns.Add(editTrans);
               
            }
            catch (System.Exception err)
            {
                ErrorManager.Error(err);
            }
            (Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace as GraphicSpace).Turn3DContinuousOrbitMonitorOn = true;
        }

        #endregion
    }

}
