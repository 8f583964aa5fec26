/*
 * Registers AutoCAD commands that each hand their work to the drafting module by raising a
 * Message, either built from module and command constants with parameters or invoked by name
 * alone. Commands flagged Session run in the application context rather than inside one drawing,
 * which lets AutoPlaneEx create a new paper document and queue the AutoPlane command into it, so
 * AutoPlane then runs against that new document. Commands ending in an underscore are registered
 * without the Session flag and only forward a DoCommand message; their descriptions mark them as
 * not meant for users. Nothing here holds state, since every command reads the active node or
 * current document at the moment it runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.Msg;
using Pelretec.FrameWork;
using Microsoft.Win32;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics;

namespace Pelretec.RegisterCommand
{
    /// <summary>
    /// 注册出图CAD命令
    /// </summary>
    internal class RegisterDraftCommand
    {

        #region 命令
        #region 出轴测图

        /// <summary>
        /// 自动出轴测图。
        /// </summary>
        [CommandMethod("AutoIso", CommandFlags.Session)]
        [Description("自动出轴测图：针对导航栏选择的节点，以默认轴测图规则，在一个新建的AutoCAD文档内出轴测图。")]
        public void DrawAutoIso()
        {
            // The active navigation node is read when the command runs and passed as the only
            // parameter, so the isometric is drawn for whatever node is selected at that moment.
            Message msg = new Message(Pelretec.FrameWork.Modules.MODULE_DRAFT, Pelretec.FrameWork.Commands.DRAW_AUTOISO);
            msg.AddParam(Application.Instance().ActiveObject);
            msg.Invoke();
        }
        [CommandMethod("Iso", CommandFlags.Session)]
        [Description("手动出轴测图：显示出轴测图界面。")]
        public void DrawIso()
        {
            // Unlike AutoIso, no node is passed here; the message only asks the module to show the
            // isometric dialog.
            Message msg = new Message(Pelretec.FrameWork.Modules.MODULE_DRAFT, Pelretec.FrameWork.Commands.SHOW_ISOUI);
            msg.Invoke();
        }
        /// <summary>
        /// Registered without CommandFlags.Session, so it runs in the document context; the
        /// description marks it as not for users.
        /// </summary>
        [CommandMethod("Iso_")]
        [Description("[用户不应使用本命名]")]
        public void DrawIsoCommand()
        {
            Message.Invoke("Draft.Iso.DoCommand");
        }
        [CommandMethod("MdfIso")]
        [Description("修改轴测图规则：显示修改出轴测图规则界面")]
        public void ModifyIsoSpec()
        {
            Message.Invoke("Draft.Modify.IsoSpec");

        }
        //--------------------PCF命令------------
        /// <summary>
        /// 输出PCF文件。
        /// </summary>
        [CommandMethod("PCF")]
        [Description("输出PCF文件")]
        public void Interface_PCF()
        {
            Message.Invoke("Interface.PCF");
        }


        #endregion
        #region 出轴测图符号
        /// <summary>
        /// 修改出图符号。
        /// </summary>
        [CommandMethod("MdfSymbol")]
        [Description("修改出图符号。")]
        public void DrawIsoSymbol()
        {
            Message.Invoke("Draft.Modify.Symbol");
        }
        #endregion
        #region 出平断面图
        /// <summary>
        /// 自动出平断面图。
        /// </summary>
        [CommandMethod("AutoPlaneEx", CommandFlags.Session)]
        [Description("自动出平断面图：针对导航栏当前节点，以默认平断面图规则，在一个新建的AutoCAD文档内出平断面图。")]
        public void AutoDrawPlanEx()
        {
            //产生新文档。
            IGrDocument addDoc = Application.DocumentManager.CreatePaperDocument();
            //激活新文档
            addDoc.Editor.SetFocusToCad();
            //调用命令：
            addDoc.SendStringToExecute("\x1b\x1b", true, false, false);
            // The two escape characters queued before this line clear any pending command in the
            // new document, and the trailing space here submits AutoPlane. Because the string is
            // sent to addDoc, AutoPlane picks up that new document as current when it reads its
            // graphic space.
            addDoc.SendStringToExecute("AutoPlane ", true, false, false);
        }
        /// <summary>
        /// 自动出平断面图。
        /// </summary>
        [CommandMethod("AutoPlane")]
        [Description("自动出平断面图：针对导航栏当前节点，以默认平断面图规则，在当前AutoCAD文档内出图。")]
        public void AutoDrawPlan()
        {
            //获取前台文档；
            IGraphicSpace gs = Application.DocumentManager.CurrentDocument.GraphicSpace;
            //调用命名自动出平断面图命令；
            Message msg = new Message(Pelretec.FrameWork.Modules.MODULE_DRAFT, Pelretec.FrameWork.Commands.DRAW_AUTOPLAN);
            // Parameters are added in this order: the current document's graphic space first, then
            // the active node.
            msg.Params.Add(gs);
            msg.Params.Add(Application.Instance().ActiveObject);

            msg.Invoke();
        }
        /// <summary>
        /// 手动出平断面图
        /// </summary>
        [CommandMethod("PlaneEx", CommandFlags.Session)]
        [Description("手动出平断面图：显示平断面图出图对话框，通过操作可视化界面出平断面图。")]
        public void DrawPlanEx()
        {
            // Only opens the plan and section dialog by message name; no document or node is
            // passed from here.
            Message.Invoke("Draft.Plan");
        }
        /// <summary>
        /// 假命令：用化用于获取CAD的输入。
        /// </summary>
        [CommandMethod("Plan_")]
        [Description("[用户不应使用本命名]")]
        public void DrawPlanEx_()
        {
            Message.Invoke("Draft.Plan.DoCommand");
        }
        /// <summary>
        /// 修改出平断面图规则规则。
        /// </summary>
        [CommandMethod("MdfPlane")]
        [Description("修改平断面图规则：显示修改平断面图规则对话框。")]
        public void ModifyPlaneSpec()
        {
            Message.Invoke("Draft.Modify.PlanSpec");
        }


        #endregion
        #region 修改表格模板
        [CommandMethod("MdfTable")]
        [Description("修改表格模板。")]
        public void ModifyTable()
        {
            Message.Invoke("Draft.Modify.TableTemplete");
        }

        /// <summary>
        /// 根据表格方案表生成表格。
        /// </summary>
        [CommandMethod("TableScheme")]
        [Description("生成表格架构")]
        public void TableScheme()
        {
            Message.Invoke("DRAFT.TableScheme");
        }
        #endregion
        #region 出报表

        /// <summary>
        /// 修改报表规则
        /// </summary>
        [CommandMethod("ReportsConfig")]
        [Description("显示修改报表规则对话框。")]
        public void ReportsConfig()
        {
            Message.Invoke("Draft.Modify.ReportSpec").Invoke();
        }

        /// <summary>
        /// 产生一个新报表。
        /// </summary>
        [CommandMethod("NewReport")]
        [Description("新的报表程序：将出现报表对话框。")]
        public void NewReport()
        {
            // A Message built from a name alone carries no parameters, so the report module works
            // without a node from this command.
            new Message("DRAFT.Report.NewReport").Invoke();
        }

        /// <summary>
        /// 调出报表。
        /// </summary>
        [CommandMethod("Report")]
        [Description("手动报表：将出现报表对话框。")]
        public void Report()
        {
            new Message("DRAFT.Report.ShowReportUI").Invoke();
        }

        /// <summary>
        /// 自动出报表
        /// </summary>
        [CommandMethod("AutoReport", CommandFlags.Session)]
        [Description("自动报表：针对导航栏当前节点，以及当前的报表配置，生成报表。")]
        public void AutoReport()
        {
            NodeObject tn = Application.Instance().ActiveObject;
            // Returns silently with no report when no node is active, the node has no Id, or its
            // FullId is zero.
            if (tn == null || tn.Id == null || tn.Id.FullId == 0) return;
            // The single active node is wrapped in a one-item list, and that list is the message's
            // only parameter.
            List<NodeObject> tnList = new List<NodeObject>();
            tnList.Add(tn);

            Message msg = new Message("DRAFT.AutoReport");
            msg.AddParam(tnList);
            msg.Invoke();
        }

        [CommandMethod("Report_")]
        [Description("[用户不应使用本命名]")]
        public void DoReport()
        {
            // Same pattern as Iso_ and Plan_: a document-context entry point that only forwards
            // the report DoCommand message.
            Message.Invoke("DRAFT.Report.DoCommand");
        }
        #endregion
        #region 出图配置
        /// <summary>
        /// 修改出图全局配置
        /// </summary>
        [CommandMethod("DraftSetting")]
        [Description("打开‘出图全局配置’对话框。")]
        public void DraftSetting()
        {
            // Opens the global drafting settings dialog by message name, with no parameters.
            Message.Invoke("Draft.Setting");
        }
        #endregion

        #endregion
    }
}
