/*
 * Handles framework messages that drive AutoCAD for the rest of the program. Each method marked
 * with RegisterMessage is bound to a message name or an action pair, reads its inputs from
 * msg.Params, and answers either with a return value or by appending to msg.Returns. The drawing
 * handlers take IDraw nodes or lists of NodeObject and show, create, update, erase or highlight
 * them in the current document's graphic space, then repaint and often give focus back to AutoCAD.
 * Other handlers set the main window title, zoom to a node's extents by sending a ZOOM command
 * string, let the user pick a polyline for its key points while other forms are disabled, and
 * measure text with a temporary MText. Many handlers catch failures and log them through
 * ErrorManager or show them in a message box instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Msg;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.AcadImplement.ApplicationServices;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricTranslator;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Draft.Transaction.Plan.API;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Microsoft.VisualBasic;
using Message = Pelretec.Msg.Message;
using PromptSelectionOptions = Autodesk.AutoCAD.EditorInput.PromptSelectionOptions;
using PromptSelectionResult = Autodesk.AutoCAD.EditorInput.PromptSelectionResult;
using PromptStatus = Autodesk.AutoCAD.EditorInput.PromptStatus;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;

namespace Pelretec.BaseCommand
{
    /// <summary>
    /// 本类为实现AutoCAD功能的基类。
    /// </summary>
    public class BaseMessageHandler 
    {
        /// <summary>
        /// Win32 SetFocus import: gives keyboard focus to the window with the given handle and
        /// returns the handle that had focus before.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Per-instance flag that is true until the first SetLicence message has been handled, so
        /// the editor line in Plan runs at most once per handler instance.
        /// </summary>
        private bool m_bFristLMCheck = true;

        [RegisterMessage("SetLicence")]
        private void Plan(Message msg)
        {
            string strInfo = null; ;
            // Params[0] is the module text and Params[1] is the client text; both are cast with
            // as, so a non-string becomes null.
            string strModule = (msg.Params[0] as string);
            string strClient = (msg.Params[1] as string);
            // Removes NUL characters from both ends of the client text before it is put into the
            // title.
            strClient = strClient.Trim('\0');
            // The module prefix ends with the \x07 marker character, which lets the search further
            // down find and drop an earlier prefix when this message arrives again.
            strModule = string.Format("Pelretec 1.3 {0}({1}) \x07", strModule, strClient);
            string strText = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Text;
            // Cuts the current title just before the first '-', dropping the character in front of
            // it (normally the separating space) and everything after it; a '-' at index 0 or 1 is
            // ignored.
            int nIndex = strText.IndexOf('-');
            if (nIndex > 1)
            {
                strText = strText.Substring(0, nIndex - 1);
            }
            // Drops everything up to and including the first ']', again only when it is found past
            // index 1.
            nIndex = strText.IndexOf(']');
            if (nIndex > 1)
            {
                strText = strText.Substring(nIndex + 1);
            }
            //删除激活程序
            nIndex = strText.IndexOf('\x07');
            // Whatever remains after the last marker-ending prefix is kept. For example "M(C)
            // \x07Name" becomes "Name", so repeated calls replace the prefix instead of stacking
            // prefixes.
            if (nIndex >= 0)
            {
                strText = strText.Substring((nIndex + 1));
            }
            Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Text = strModule + strText;
            // Only the first call after the handler is created reaches this branch; the flag is
            // cleared first so later calls skip it.
            if (m_bFristLMCheck)
            {
                m_bFristLMCheck = false;
                Autodesk.AutoCAD.ApplicationServices.Document CurDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                CurDoc.Editor.WriteMessage(strInfo);
            }
        }

        /// <summary>
        /// 激活AutoCAD，刷新AutoCAD界面
        /// </summary>
        [RegisterMessage("RefreshAutoCAD")]
        protected static void FocusToCADAndRefresh()
        {
            // Repaints first, then gives focus to the drawing through the framework editor.
            Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen();
            Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
        }

        /// <summary>
        /// 刷新AutoCAD界面
        /// </summary>
        protected static void RefreshAutoCAD()
        {
            Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen();
        }

        /// <summary>
        /// 激活AutoCAD
        /// </summary>
        [RegisterMessage("SetFocusToAutoCAD")]
        public static void SetFocusToAutoCAD()
        {
            Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
        }

        /// <summary>
        /// 得到AutoCAD的主窗体
        /// </summary>
        /// <returns>IWin32Window</returns>
        [RegisterMessage("GetAutoCADMainWindow")]
        public IWin32Window GetAutoCADMainWindow()
        {
            // Wraps the native main window handle in an IWin32Window, so callers can use AutoCAD
            // as the owner of modal dialogs.
            return new Vs08Windows(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle);
        }

        /// <summary>
        /// 写入AutoCAD信息
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage("WriteCadMessage")]
        public void WriteCadMessage(Message msg)
        {
            // An empty parameter list does nothing. Otherwise only Params[0] is written, followed
            // by a newline.
            if (msg.Params.Count <= 0)
                return;
            GrDocument curDoc = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument as GrDocument;
            curDoc.Editor.WriteMessage(msg.Params[0].ToString() + "\n");
        }

        /// <summary>
        /// 获取NodeObject的范围框信息，并缩放到该范围
        /// </summary>
        [RegisterMessage("GetNodeExtents")]
        public void GetNodeExtents(Message msg)
        {
            if (msg.Params.Count <= 0)
                return;
            NodeObject node = msg.Params[0] as NodeObject;
            // Only nodes whose module is the design module are zoomed to; others are ignored.
            if ((node == null) || node.GetModule().Name != Module.DesignModule)
                return;
            GeExtents3d ext = ProcessorUntities.Instance.ExtentsFromNode(node);

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // Skips zero-size extents (min equals max) because a window zoom needs two distinct
            // corners.
            if (ext.MinPoint == ext.MaxPoint || doc == null)
                return;
            //获得当前坐标系统
            Matrix3d ucs0 = doc.Editor.CurrentUserCoordinateSystem;
            Point3d WorldOrigin = Point3d.Origin;
            Vector3d WorldX = Vector3d.XAxis, WorldY = Vector3d.YAxis, WorldZ = Vector3d.ZAxis;
            Point3d position = ucs0.CoordinateSystem3d.Origin;
            Vector3d xaxis = ucs0.CoordinateSystem3d.Xaxis;
            Vector3d yaxis = ucs0.CoordinateSystem3d.Yaxis;
            Vector3d zaxis = ucs0.CoordinateSystem3d.Zaxis;

            // Builds the matrix that maps the world frame onto the current UCS. Its inverse turns
            // world points into UCS coordinates, the frame in which the ZOOM window points are
            // read. For example, with the UCS origin at (100,0,0) and world axes, a world point
            // (150,10,0) becomes (50,10,0).
            Matrix3d makelcs = Matrix3d.AlignCoordinateSystem(WorldOrigin,WorldX,WorldY,WorldZ, position,xaxis,yaxis,zaxis) ;
            Point3d p1 = TranslatorForAcad.ToPoint3d(ext.MinPoint);
            Point3d p2 = TranslatorForAcad.ToPoint3d(ext.MaxPoint);
            // The extents come from ExtentsFromNode and are converted from the program's point
            // type before this transform.
            p1 = p1.TransformBy(makelcs.Inverse());
            p2 = p2.TransformBy(makelcs.Inverse());

            // The invariant culture keeps the decimal point, so the command line splits the
            // coordinates at the commas only.
            string s1 = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", p1.X, p1.Y, p1.Z);
            string s2 = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", p2.X, p2.Y, p2.Z);
            // With "f" formatting, each coordinate gets two decimals, e.g. "_.ZOOM _W
            // 50.00,10.00,0.00 60.00,20.00,0.00 ". The trailing space ends the second point.
            string strZoom = "_.ZOOM _W " + s1 + " " + s2 + " ";
            try
            {
                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.SendStringToExecute(strZoom, true, false, true);
                // Focus moves to AutoCAD after the command is queued, so the zoom runs without the
                // user clicking into the drawing.
                SetFocusToAutoCAD();
            }
            catch (System.Exception err)
            {
                ErrorManager.Error(err);
            }
        }

        /// <summary>
        /// 新建图形文档
        /// </summary>
        /// <returns>IGraphicSpace</returns>
        [RegisterMessage("NewGraphic")]
        protected static IGraphicSpace NewGraphic()
        {
            // Creates a model document through the framework document manager and returns only its
            // graphic space.
            return Pelretec.FrameWork.Application.DocumentManager.CreateModelDocument().GraphicSpace;
        }

        [RegisterMessage("GetCurGraphicSpace")]
        public IGraphicSpace GetCurGraphicSpace()
        {
            return Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
        }

        /// <summary>
        /// Sends the string to execute .
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage("SendStringToExecute")]
        public static void SendStringToExecute(Message msg)
        {
            try
            {
                // Gives focus to AutoCAD first, then sends two escape characters so that any
                // command still in progress is cancelled before the requested string is queued.
                BaseMessageHandler.SetFocusToAutoCAD();
                IGrDocument doc = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument;
                doc.SendStringToExecute("\x1b\x1b", true, false, false);
                // Params[0] must be the command string and Params[1] to Params[3] booleans passed
                // straight through; a missing or wrongly typed parameter throws and is logged by
                // the catch. The appended space acts as the final Enter.
                doc.SendStringToExecute((string)msg.Params[0] + " ", (bool)msg.Params[1], (bool)msg.Params[2], (bool)msg.Params[3]);
            }
            catch (System.Exception err)
            {
                ErrorManager.Error(err);
            }
        }


        /// <summary>
        /// Writes the message.
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage("WriteMessage")]
        public static void WriteMessage(Message msg)
        {
            IEditor Editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            // Writes every string parameter in order, with no added newline, and skips nulls and
            // non-strings.
            foreach (object p in msg.Params)
            {
                if (p == null || !(p is string))
                    continue;
                Editor.WriteMessage(p as string);
            }
        }

        /// <summary>
        /// 获得设计相关的命令的API
        /// </summary>
        /// <returns></returns>
        [RegisterMessage("GetPlanAPI")]
        public static IPlanAPI GetPlanAPI()
        {
            return PlanAPI.Instance;
        }


        #region  绘图Commands.

        #region public Add... Commands
        /// <summary>
        /// Draw object to the graph space.
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.Add)]
        public static void Addce(Message msg)
        {
            // Only Params[0] is read; anything that is not an IDraw makes the handler do nothing.
            IDraw node = msg.Params[0] as IDraw;
            if (node != null)
            {
                try
                {
                    // For a NodeObject, the node's tree is loaded through its accessor first. The
                    // progress bar is given the grandchildren (two levels below the node) as its
                    // list of items.
                    if (node is NodeObject)
                    {
                        ProgressBarManager.Show();
                        ProgressBarManager.SetTitle("正在读取数据库...");
                        ProgressBarManager.CurrentScale = 20;
                        NodeObject nodeTree = node as NodeObject;
                        nodeTree.Accessor.GetTree(nodeTree.Id);
                        IList<object> subList = new List<object>();
                        // Assumes every child and grandchild is a NodeObject; the foreach cast
                        // throws otherwise, and the catch below reports it.
                        foreach (NodeObject child in nodeTree.SubObjects)
                        {
                            foreach (NodeObject grandchild in child.SubObjects)
                            {
                                subList.Add(grandchild);
                            }
                        }
                        ProgressBarManager.SetAutoChangeList(subList);
                    }
                    IGraphicSpace graphics = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
                    // The node is made the current element before it is shown.
                    graphics.SetCurrentElement(node);
                    node.Show(graphics);
                    FocusToCADAndRefresh();
                }
                catch (System.Exception err)
                {
                    // Failures are both logged as an assertion and shown to the user; the progress
                    // bar is closed in finally on either path, even when it was never shown.
                    ErrorManager.Error(err, ErrorManager.eAssert);
                    MessageBox.Show(err.Message, "操作失败",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                }
                finally
                {
                    ProgressBarManager.Close();
                }
            }
        }

        /// <summary>
        /// 绘制新的实体到图形区间 NewAddce
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage("NewAddce")]
        public static void NewAddce(Message msg)
        {
            IDraw node = msg.Params[0] as IDraw;
            if (node != null)
            {
                try
                {
                    // Same loading and progress steps as Addce; the only difference is that the
                    // node is created in the graphic space instead of shown.
                    if (node is NodeObject)
                    {
                        ProgressBarManager.Show();
                        ProgressBarManager.SetTitle("正在读取数据库...");
                        ProgressBarManager.CurrentScale = 20;
                        NodeObject nodeTree = node as NodeObject;
                        nodeTree.Accessor.GetTree(nodeTree.Id);
                        IList<object> subList = new List<object>();
                        foreach (NodeObject child in nodeTree.SubObjects)
                        {
                            foreach (NodeObject grandchild in child.SubObjects)
                            {
                                subList.Add(grandchild);
                            }
                        }
                        ProgressBarManager.SetAutoChangeList(subList);
                    }
                    IGraphicSpace graphics = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
                    graphics.SetCurrentElement(node);
                    node.Create(graphics);
                    FocusToCADAndRefresh();
                }
                catch (System.Exception err)
                {
                    ErrorManager.Error(err, ErrorManager.eAssert);
                    MessageBox.Show(err.Message, "操作失败",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                }
                finally
                {
                    ProgressBarManager.Close();
                }
            }
        }
        #endregion

        #region public Update... Commands
        /// <summary>
        /// Update the Node's drawing elements to Application
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.Updata)]
        public static void Update(Message msg)
        {
            IDraw node = msg.Params[0] as IDraw;
            if (node != null)
            {
                try
                {
                    // Redraws the node's elements in the current graphic space. A failure is only
                    // shown in a message box, not logged.
                    node.Update(Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace);
                    FocusToCADAndRefresh();
                }
                catch (System.Exception err)
                {
                    MessageBox.Show(err.Message, "操作失败",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region public Hide... Commands

        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.Hide)]
        public static void Hidece(Message msg)
        {
            // Params[0] may be a single IDraw or an IEnumerable of NodeObject; any other value
            // erases nothing but the view is still refreshed.
            IGraphicSpace graphic = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
            try
            {
                if (msg.Params[0] is IDraw)
                {
                    IDraw node = msg.Params[0] as IDraw;
                    node.Erase(graphic);
                }
                else if(msg.Params[0] is IEnumerable<NodeObject>)
                {
                    IDraw node;
                    foreach(NodeObject n in (msg.Params[0] as IEnumerable<NodeObject>))
                    {
                        node = n as IDraw;
                        if(node != null)
                        {
                            node.Erase(graphic);
                        }
                    }
                }
                // Only repaints, leaving focus where it is, unlike the add handlers.
                RefreshAutoCAD();
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message, "操作失败",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
                // Failure is reported to the sender by appending PelretecEnum.Failure to Returns;
                // on success nothing is appended.
                msg.Returns.Add(PelretecEnum.Failure);
            }
        }

        #endregion

        #region public Highlight... Commands
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.Hilight)]
        public static void Highlight(Message msg)
        {
            IGraphicSpace graphic = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
            // Starts with the configured highlight colour; a second parameter replaces it. That
            // parameter is cast with as, so anything that is not a Color becomes null.
            Pelretec.Graphics.GeometricModel.Color color = new Color(GlobalConfig.Instance.ColorConfig.HighlightColor);
            if(msg.Params.Count >= 2)
            {
                color = msg.Params[1] as Color;
            }
            try
            {
                if (msg.Params[0] is IDraw)
                {
                    IDraw node = msg.Params[0] as IDraw;
                    node.Highlight(graphic, color);
                    // Each highlighted node is also made the current and highlight element, so
                    // with a list the last valid node ends up current.
                    graphic.SetCurrentElement(node);
                    graphic.SetHighlightElement(node);
                }
                else if (msg.Params[0] is IEnumerable<NodeObject>)
                {
                    IDraw node;
                    foreach (NodeObject n in (msg.Params[0] as IEnumerable<NodeObject>))
                    {
                        node = n as IDraw;
                        if (node != null)
                        {
                            node.Highlight(graphic, color);
                            graphic.SetCurrentElement(node);
                            graphic.SetHighlightElement(node);
                        }
                    }
                }
                RefreshAutoCAD();
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message, "操作失败",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region public ModelEditor... Commands
        /// <summary>
        ///  进行模型编辑命令空回答，不是死循环问题!
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.AnswerReturn)]
        public static void AnswerReturn(Message msg)
        {
            // Sets the flag that ModelEditorProcessor clears before each handle prompt. A
            // cancelled or failed prompt with this flag set is treated as an empty answer and
            // returned as such, not as a user cancel.
            ModelEditorProcessor.Instance.IsReturn = true;

        }
        /// <summary>
        /// 显示模型编辑命令
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.ModelEditor)]
        public static void ModelEditor(Message msg)
        {
            // The editing loop and its results (the empty-answer flag and the accumulated
            // transformation) are handled entirely by the processor, which appends them to
            // msg.Returns.
            ModelEditorProcessor.Instance.ModelEditor(msg);
        }

        #endregion

        #region public NoHighlight... Commands
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.NoHighlight)]
        public static void NoHighlight(Message msg)
        {
            IGraphicSpace graphic = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
            try
            {
                if (msg.Params[0] is IDraw)
                {
                    IDraw node = msg.Params[0] as IDraw;
                    // A null colour is passed to remove the highlight; the current and highlight
                    // elements are not changed.
                    node.Highlight(graphic, null);
                }
                else if (msg.Params[0] is IEnumerable<NodeObject>)
                {
                    IDraw node;
                    foreach (NodeObject n in (msg.Params[0] as IEnumerable<NodeObject>))
                    {
                        node = n as IDraw;
                        if (node != null)
                        {
                            node.Highlight(graphic, null);
                        }
                    }
                }
                RefreshAutoCAD();
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message, "操作失败",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
                // As in Hidece, only failure adds an entry to Returns.
                msg.Returns.Add(PelretecEnum.Failure);
            }
        }

        #endregion

        #region public List... Commands
        /// <summary>
        /// Draw specified list of node.
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.Addlist)]
        [RegisterMessage(PelretecEnum.MESSAGE_TYPE_PRIM, PelretecEnum.MODEL_INSERT_CHILD)]
        public static void Addlist(Message msg)
        {
            // Requires an IList of NodeObject; any other value, including another enumerable type,
            // returns without redrawing.
            IList<NodeObject> node = msg.Params[0] as IList<NodeObject>;
            if (node == null)
                return;
            IGraphicSpace graphics = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
            foreach (NodeObject nodeTemp in node)
            {
                IDraw draw = nodeTemp as IDraw;
                if (draw != null)
                {
                    try
                    {
                        // Each node is shown on its own, so one failure is logged and the
                        // remaining nodes are still drawn; refresh and focus happen once at the
                        // end.
                        draw.Show(graphics);
                    }
                    catch (System.Exception err)
                    {
                        ErrorManager.Error(err);
                    }
                }
            }
            FocusToCADAndRefresh();
        }

        [RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.Hidelist)]
        [RegisterMessage(PelretecEnum.MESSAGE_TYPE_PRIM, PelretecEnum.MODEL_REMOVE_CHILD)]
        public static void Hidelist(Message msg)
        {
            IList<NodeObject> node = msg.Params[0] as IList<NodeObject>;
            if (node == null)
                return;
            IGraphicSpace graphics = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace;
            foreach (NodeObject nodeTemp in node)
            {
                IDraw draw = nodeTemp as IDraw;
                if (draw != null)
                {
                    try
                    {
                        // Same per-node pattern as Addlist, but each node is erased.
                        draw.Erase(graphics);
                    }
                    catch (System.Exception err)
                    {
                        ErrorManager.Error(err);
                    }
                }
            }
            FocusToCADAndRefresh();
        }

        #endregion
        #endregion 

        /// <summary>
        /// 获得单根多段线的各个墨基点顶点[Vertex]
        /// </summary>
        /// <returns>IList(GmVertex)</returns>
        [RegisterMessage("GetPolyline")]
        public IList<GmVertex> GetPolyline()
        {
            // Returns null when no document or graphic space is open.
            if (Pelretec.FrameWork.Application.DocumentManager.CurrentDocument == null || Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace == null)
                return null;
            // Unwraps the framework document twice to reach the ArxDocument, then its AutoCAD
            // document, whose editor is used for the pick.
            ArxDocument db = ((Pelretec.FrameWork.Application.DocumentManager.CurrentDocument as GrDocument).WrappedDocument.WrappedDocument) as ArxDocument;
            Autodesk.AutoCAD.ApplicationServices.Document doc = db.WrappedDocument;
            // Returns null after a command-line notice while AutoCAD is busy with a command and
            // this code runs in application context, where a selection prompt could not be issued.
            if (!Autodesk.AutoCAD.ApplicationServices.Application.IsQuiescent && Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.IsApplicationContext)
            {
                doc.Editor.WriteMessage("当前正在执行" + doc.CommandInProgress + "命令，请先退出！\n");
                return null;
            }
            // 聚焦到当前CAD
            SetFocusToAutoCAD();
            //使窗体失效
            Message unEbaleFormMsg = new Message("UnEnableForms");
            // Other forms are disabled while the user picks, and enabled again afterwards using
            // the same message object. This is done in finally, so even if GetSelection throws
            // they are enabled again and the transaction is disposed.
            unEbaleFormMsg.Invoke();
            IList<GmVertex> vertexList = null;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            // Only one object can be picked, so the result holds at most one entry.
            pso.SingleOnly = true;
            ArxTransaction trans = null;
            try
            {
                trans = ArxTransaction.StartTransaction();
                PromptSelectionResult psr = doc.Editor.GetSelection(pso);
                // If the pick is cancelled or fails, vertexList stays null and the transaction is
                // still committed, since it only read data.
                if (psr.Status == PromptStatus.OK)
                {
                    // The picked object is opened read-only. If it is not an Entity, null is
                    // passed to getKeyPoints.
                    Entity ent = trans.GetObject(psr.Value[0].ObjectId, OpenMode.ForRead) as Entity;
                    vertexList = SelectionResultProcessor.getKeyPoints(ent);
                }
                trans.Commit();
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                //使窗体可用
                unEbaleFormMsg.Reset("EnableForms");
                unEbaleFormMsg.Invoke();
            }

            return vertexList;
        }
        /// <summary>
        /// Add indirect-directed compass to AutoCAD.
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage("DrawDirectCompass")]
        public void DrawDirectCompass(Message msg)
        {
            DirectionCompassManager.DrawHandle(msg);
            //激活AutoCAD.
            Form activeForm = Form.ActiveForm;
            SetFocusToAutoCAD();
            if (activeForm != null)
            {
                activeForm.Focus();
            }
        }

        /// <summary>
        /// Removes the indirect-directed compass from AutoCAD.
        /// </summary>
        /// <param name="msg">The message.</param>
        [RegisterMessage("EraseDirectCompass")]
        public void EraseDirectCompass(Message msg)
        {
            // Same focus handling as DrawDirectCompass, after the compass is removed.
            DirectionCompassManager.EraseHandle();
            //激活AutoCAD.
            Form activeForm = Form.ActiveForm;
            SetFocusToAutoCAD();
            if (activeForm != null)
            {
                activeForm.Focus();
            }
        }

        [RegisterMessage("GetDocumentManager")]
        public void GetDocumentManager(Message msg)
        {
            // Answers through Returns instead of a return value; the singleton document manager is
            // appended.
            msg.Returns.Add(GrDocumentManager.Instance);
        }

        [RegisterMessage("GetTextSize")]
        public void GetTextSize(Message msg)
        {
            GmText text = new GmText();
            // Params[0] must be a string and Params[1] a boxed double; a boxed int or other type
            // throws InvalidCastException here, outside the try.
            text.Context = (string)msg.Params[0];
            text.Height = (double)msg.Params[1];
            try
            {
                // Measures the text by adding a temporary MText to model space, reading its actual
                // size, and deleting it. Returns receives the width and then the height. If a step
                // fails after the add, Returns may hold only part of the result.
                GrMText mtext = new GrMText(text);
                mtext.AddToModelSpace();
                msg.Returns.Add(mtext.ActualWidth);
                msg.Returns.Add(mtext.ActualHeight);
                mtext.Delete();
            }
            catch (System.Exception err)
            {
                ErrorManager.Error(err);
            }
        }
    }
}
