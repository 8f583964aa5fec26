/*
 * Exposes AutoCAD commands, each marked with a CommandMethod attribute, and most of them only hand
 * their work to the application's message system. They do this by building a Message from a name
 * string or a pair of PelretecEnum values, adding the active object or the module selection as
 * parameters, and calling Invoke. A few commands act directly instead: undo and redo go through
 * the active module's command manager, one command loads an ARX module before queuing a command
 * string, and one opens the log file through a static Process field that persists between calls.
 * CommandReport is registered as a message rather than a command. It walks the loaded assemblies
 * by reflection and returns a text summary of their extension applications and command methods.
 * Commands that read Application.Instance().ActiveProject or ActiveObject rely on a project,
 * module or object having been made active first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.Msg;
using System.ComponentModel;
using Autodesk.AutoCAD.Runtime;
using Pelretec.FrameWork;

namespace Pelretec.RegisterCommand
{
    #region CoordinatorCommon
    /// <summary>
    /// 协调管理共同调用的命令
    /// </summary>
    public class RegisterPropconCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public RegisterPropconCommand()
        {

        }
    }
    #endregion

    /// <summary>
    /// Pdmax内部注册命令
    /// </summary>
    public class RegisterCommonCommand
    {
        /// <summary>
        /// 显示帮助文件
        /// </summary>
        [CommandMethod("Hlp")]
        public void ShowHelp()
        {
            // The message carries only its name and no parameters, and the reply from Invoke is
            // discarded, so the help display depends entirely on whichever handler answers
            // "ShowHelp".
            Message message = new Message("ShowHelp");
            message.Invoke();
        }

        /// <summary>
        /// 设置基础类型参数信息界面
        /// </summary>
        [CommandMethod("AppSetting")]
        public void ApplicationSetting()
        {
            // This message is addressed by a category and a command enum value instead of a name
            // string; the pair must match what the message system maps to the settings handler.
            Message message = new Message(PelretecEnum.Common, PelretecEnum.ApplicationSetting);

            message.Invoke();
        }

        /// <summary>
        /// 设置模型表示设置界面
        /// </summary>
        [CommandMethod("ModelRepresentationSettings")]
        public void ModelRepresentationSettings()
        {
            // The name string is passed exactly as written, and nothing here checks that a handler
            // exists for it, so renaming it breaks the command.
            Message msg = new Message("Common.ModelRepresentationSettings");
            msg.Invoke();
        }

        /// <summary>
        /// 全局颜色设置
        /// </summary>
        [CommandMethod("GlobalColorSetting")]        
        public void GlobalColorSetting()
        {
            Message msg = new Message("Common.GlobalColorSetting");
            msg.Invoke();
        }

        /// <summary>
        /// Sends a parameterless message; the point snap filter setting is handled entirely by its
        /// receiver.
        /// </summary>
        [CommandMethod("PointSnapFilterSetting")]
        public void PointSnapFilterSetting()
        {
            Message message = new Message("Common.PointSnapFilterSetting");
            message.Invoke();
        }

        /// <summary>
        /// Sends a parameterless message; the select filter setting is handled entirely by its
        /// receiver.
        /// </summary>
        [CommandMethod("SelectFilterSetting")]
        public void SelectFilterSetting()
        {
            Message message = new Message("Common.SelectFilterSetting");
            message.Invoke();
        }

        /// <summary>
        /// 显示Pdmax的关于对框
        /// </summary>
        [CommandMethod("PelretecAboutDlg")]
        public void ShowAboutDlg()
        {
            // The about dialog is opened through the message system rather than being created
            // here.
            Message message = new Message("ShowAboutDlg");
            message.Invoke();
        }

        [CommandMethod("PelretecLicenceDlg")]
        public void ShowLicenceDlg()
        {
            // The licence dialog is opened through the message system, with no parameters.
            Message message = new Message("ShowLicenceDlg");
            message.Invoke();
        }

        /// <summary>
        /// 查询参数信息
        /// </summary>
        [CommandMethod("QATT", CommandFlags.UsePickSet)]
        public void QueryAttribute()
        {
            // The try block covers both the lookup and the dispatch, so an exception from the
            // project, the editor or the handler goes to ErrorManager.Error instead of escaping
            // into AutoCAD.
            try
            {
                //根据当前控件活动对象运行。
                Project project = Application.Instance().ActiveProject;
                // Copies the module's current selection into a new list, so the objects picked
                // below are added to this list and not to the module's own SelectNodes collection.
                List<NodeObject> nList = new List<NodeObject>();
                nList.AddRange(project.ActiveModule.SelectNodes);
                // The user is prompted only when the module has no selection; for example, with 3
                // nodes already selected the list holds those 3 and no prompt appears.
                if (nList.Count == 0)
                {
                    Pelretec.Graphics.EditorInput.PromptSelectionResult SelResult = Application.DocumentManager.CurrentDocument.Editor.GetSelection();
                    // Cancelling the selection prompt ends the command without sending
                    // EditAttribute.
                    if (SelResult.Status == Pelretec.Graphics.EditorInput.PromptStatus.Cancel)
                    {
                        return;
                    }

                    // The foreach casts each selected object to NodeObject, so an object of
                    // another type throws InvalidCastException, which the catch below reports.
                    foreach (NodeObject node in SelResult.Value.GetObjects())
                    {
                        nList.Add(node);
                    }
                }
                // The list is sent even if it holds no nodes, so the EditAttribute handler must
                // cope with an empty list.
                Message message = new Message("EditAttribute");
                message.AddParam(nList);
                message.Invoke(); 
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 配置子项列表
        /// </summary>
        [CommandMethod("EditChildren")]
        public void EditChildren()
        {
            // Without an active object the command does nothing, so EditChildren is never sent
            // with a null parameter.
            NodeObject obj = Application.Instance().ActiveObject;
            if (obj == null)
            {
                return;
            }

            Message message = new Message("EditChildren");
            message.AddParam(obj);
            message.Invoke();
        }

        /// <summary>
        /// 显示树形类导航器
        /// </summary>
        [CommandMethod("Show")]
        public void ShowTreeNavigatioin()
        {
            // Shows the project's main form directly instead of going through the message system.
            Application.Instance().ActiveProject.MainForm.Show();
        }

        /// <summary>
        /// 显示控件
        /// </summary>
        [CommandMethod("AddCE")]
        public void ShowNode()
        {
            // There is no null check here, so the parameter list always holds one entry, which is
            // null when nothing is active.
            Pelretec.FrameWork.NodeObject obj = Application.Instance().ActiveObject;
            Message message = new Message(PelretecEnum.Common, PelretecEnum.ShowNode);
            message.Params.Add(obj);
            message.Invoke();
        }

        /// <summary>
        /// 显示控件
        /// </summary>
        [CommandMethod("NewAddCE")]
        public void NewShowNode()
        {
            NodeObject obj = Application.Instance().ActiveObject;
            // Same shape as ShowNode, but the message is addressed by the name "NewAddce" rather
            // than by enum values.
            Pelretec.Msg.Message msg = new Pelretec.Msg.Message("NewAddce");
            msg.Params.Add(obj);
            msg.Invoke();
        }

        /// <summary>
        /// 摄像选择集
        /// </summary>
        [CommandMethod("ZE")]
        public void CeNode()
        {
            NodeObject obj = Application.Instance().ActiveObject;
            // The active object is sent, null or not, for the handler to compute its extents.
            Message message = new Message("GetNodeExtents");
            message.Params.Add(obj);
            message.Invoke();
        }

        /// <summary>
        /// 隐藏节点
        /// </summary>
        [CommandMethod("RemoveCE", CommandFlags.UsePickSet)]
        public void HideNode()
        {
            // The null-conditional yields null when there is no active project, so this single
            // check covers both a missing project and a missing module.
            Module module = Application.Instance().ActiveProject?.ActiveModule;
            // With no project or no module open, the user is told so and nothing is sent.
            if (module == null)
            {
                System.Windows.Forms.MessageBox.Show("目前没有活动的工程和模块,请打开相应的Pdmax工程和模块!");
                return;
            }

            // Passes the module's SelectNodes collection itself, not a copy as QueryAttribute
            // does, so the handler sees the live selection.
            Message message = new Message(PelretecEnum.Common, PelretecEnum.HideNode);
            message.Params.Add(module.SelectNodes);
            message.Invoke();
        }

        /// <summary>
        /// 显示当前控件内所有图元节点
        /// </summary>
        [CommandMethod("ShowRefNodes")]
        public void ShowRefNodes()
        {
            Module module = Application.Instance().ActiveProject?.ActiveModule;
            // With no project or no module open, the user is told so and nothing is sent.
            if (module == null)
            {
                System.Windows.Forms.MessageBox.Show("目前没有活动的工程和模块,请打开相应的Pdmax工程和模块!");
                return;
            }

            // This uses the Tree category instead of Common, so it reaches a different handler
            // than HideNode even though both send the module selection.
            Message message = new Message(PelretecEnum.Tree, PelretecEnum.ShowRefNodes);
            message.AddParam(module.SelectNodes);
            message.Invoke();
        }

        /// <summary>
        /// 清除当前图形空间中的所有内容
        /// </summary>
        [CommandMethod("RemoveAll")]
        public void HideAll()
        {
            // Invoke returns the reply message; its first return value is taken as the current
            // graphic space, which ClearAll(true) then empties.
            Message reply = new Message("GetCurGraphicSpace").Invoke();
            Pelretec.Graphics.GeometricModel.IGraphicSpace gs = reply.Returns[0] as Pelretec.Graphics.GeometricModel.IGraphicSpace;
            gs.ClearAll(true);
        }

        /// <summary>
        /// 撤消
        /// </summary>
        [CommandMethod("U")]
        public void Undo()
        {
            try
            {
                // Undo is skipped silently when no project is open.
                if (Application.Instance().ActiveProject == null)
                {
                    return;
                }
                Module currModule = Application.Instance().ActiveProject.ActiveModule;
                // Undo is skipped silently when the project has no active module.
                if (currModule == null)
                {
                    return;
                }

                // Undo runs against the active module's own command manager, so only that module's
                // history is affected.
                currModule.CommandManager.Undo();
                // Focus goes back to the CAD editor only after Undo returns without throwing; on
                // an exception the catch runs instead.
                Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 重复操作
        /// </summary>
        [CommandMethod("mredo")]
        public void Redo()
        {
            try
            {
                // Redo is skipped silently when no project is open.
                if (Application.Instance().ActiveProject == null)
                {
                    return;
                }
                Module currModule = Application.Instance().ActiveProject.ActiveModule;
                // Redo is skipped silently when the project has no active module.
                if (currModule == null)
                {
                    return;
                }

                // Redo runs against the active module's own command manager; afterwards focus is
                // returned to the CAD editor.
                currModule.CommandManager.Redo();
                Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Copy
        /// </summary>
        [CommandMethod("CopyClip", CommandFlags.UsePickSet)] 
        public void CopyNode()
        {
            // UsePickSet lets the command run with the objects already picked in AutoCAD; nothing
            // is passed here, so the handler must read that selection itself.
            Message message = new Message("CopyNode");
            message.Invoke();
        }

        /// <summary>
        /// Paster
        /// </summary>
        [CommandMethod("PasteClip", CommandFlags.UsePickSet)] 
        public void PlasterNode()
        {
            // Like CopyClip, this relies on the pick-first selection being readable by the
            // "PlasterNode" handler.
            Message message = new Message("PlasterNode");
            message.Invoke();
        }

        /// <summary>
        /// Delete
        /// </summary>
        [CommandMethod("Erase", CommandFlags.UsePickSet)] 
        public void DeleteNode()
        {
            // Registered under the name Erase, so the delete goes through the message system with
            // the current pick set.
            Message message = new Message("DeleteNode");
            message.Invoke();
        }


        /// <summary>
        /// Delete
        /// </summary>
        [CommandMethod(".Erase", CommandFlags.UsePickSet)] 
        public void DeleteNode2()
        {
            // Registered under ".Erase"; both command names send the same "DeleteNode" message.
            Message message = new Message("DeleteNode");
            message.Invoke();
        }

        /// <summary>
        /// Cut
        /// </summary>
        [CommandMethod("CutClip", CommandFlags.UsePickSet)] 
        public void CutClipNode()
        {
            // The cut is left to the "CutClip" handler, which reads the pick-first selection
            // itself.
            Message message = new Message("CutClip");
            message.Invoke();
        }

        /// <summary>
        /// 刷新显示节点数据和显示图形内容
        /// </summary>
        [CommandMethod("RefreshNode")]
        public void RefreshNode()
        {
            // Sends the active object, which may be null, for its data and graphics to be
            // refreshed.
            NodeObject obj = Application.Instance().ActiveObject;
            Message message = new Message("RefreshNode");
            message.AddParam(obj);
            message.Invoke();
        }

        /// <summary>
        /// 输出宏文件
        /// </summary>
        [CommandMethod("ExportPdmsMacro")]
        public void OutputMacro()
        {
            // The null-conditional covers a missing project and a missing module; either case
            // shows the message box and stops.
            Module module = Application.Instance().ActiveProject?.ActiveModule;
            // With no project or no module open, the user is told so and nothing is sent.
            if (module == null)
            {
                System.Windows.Forms.MessageBox.Show("目前没有活动的工程和模块,请打开相应的Pdmax工程和模块!");
                return;
            }

            // The module's selection set is passed as is, so the export covers whatever is
            // currently selected in the module.
            Pelretec.FrameWork.BaseType.SelectSet selSet = module.SelectNodes;
            Message message = new Message("ExportPdmsMacro");
            message.AddParam(selSet);
            message.Invoke();
        }

        [CommandMethod("SavePdmsWork")]
        public void SavePdmsWork()
        {
            // Parameterless; the handler decides what work to save.
            Message message = new Message("SavePdmsWork");
            message.Invoke();
        }

        /// <summary>
        /// 输入宏文件
        /// </summary>
        [CommandMethod("ImportPdms")]
        public void ImportMacro()
        {
            // The active object, possibly null, is the only parameter passed to the import
            // handler.
            NodeObject obj = Application.Instance().ActiveObject;
            Message message = new Message("ImportPdms");
            message.AddParam(obj);
            message.Invoke();
        }

        /// <summary>
        /// 输入规则宏文件
        /// </summary>
        [CommandMethod("ImportRules")]
        public void ImportRules()
        {
            // Same shape as ImportPdms, sending the active object under the "ImportRules" message.
            NodeObject obj = Application.Instance().ActiveObject;
            Message message = new Message("ImportRules");
            message.AddParam(obj);
            message.Invoke();
        }

        /// <summary>
        /// DWG格式转换为Pdmax要求的格式
        /// </summary>
        [CommandMethod("DwgToPelretec", CommandFlags.UsePickSet)]
        public void DwgToPelretec()
        {
            // UsePickSet makes the pick-first selection available; the handler has to read it
            // itself, since nothing is passed here.
            Message message = new Message("DwgToPelretec");
            message.Invoke();
        }

        /// <summary>
        /// 转换为其他图形文件交换格式
        /// </summary>
        [CommandMethod("DwgToFile")]
        public void DwgToFile()
        {
            // No UsePickSet flag here, unlike the other Dwg conversions, so no pick-first
            // selection is kept for the handler.
            Message message = new Message("DwgToFile");
            message.Invoke();
        }

        /// <summary>
        /// 转换为宏文件
        /// </summary>
        [CommandMethod("DwgToPdmsMacro", CommandFlags.UsePickSet)]
        public void DwgToPdmsMacro()
        {
            // Parameterless; conversion to a macro file relies on the handler reading the
            // pick-first selection.
            Message message = new Message("DwgToPdmsMacro");
            message.Invoke();
        }

        /// <summary>
        /// 转换设置
        /// </summary>
        [CommandMethod("DwgToPelretecSetting", CommandFlags.UsePickSet)]
        public void DwgToPelretecSetting()
        {
            // Opens the conversion settings through the message system.
            Message message = new Message("DwgToPelretecSetting");
            message.Invoke();
        }
        /// <summary>
        /// 转换为PDMS二进制数据文件
        /// </summary>
        [CommandMethod("DwgToBrep", CommandFlags.UsePickSet)]
        public void DwgToBrep()
        {
            // Parameterless; the handler reads the pick-first selection itself.
            Message message = new Message("DwgToBrep");
            message.Invoke();
        }

        /// <summary>
        /// 输出PDMS宏工作文件
        /// </summary>
        [CommandMethod("AsPDMSMacro")]
        public void OutputAsPDMSMarco()
        {
            try
            {
                // Builds the ARX path from this assembly's folder plus a subfolder picked from the
                // AutoCAD product key: a key containing "R16.2" after its first character gives
                // "<dir>\2006\DwgToPdms.arx", and any other key gives "<dir>\2007\DwgToPdms.arx".
                string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                path = System.IO.Path.GetDirectoryName(path);
                string productKey = Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductKey;
                string AUTOCAD_FILE_NAME = productKey.IndexOf("R16.2") > 0 ? "2006" : "2007";
                path = path + "\\" + AUTOCAD_FILE_NAME + "\\DwgToPdms.arx";
                // The module is loaded before the command string is queued; if LoadModule throws,
                // the catch reports it and nothing is sent.
                Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.LoadModule(path, true, false);

                // The "outpdms" string and the three flags, in this order, are handed to the
                // "SendStringToExecute" handler instead of being sent to the editor directly.
                Message msg = new Message("SendStringToExecute");
                msg.AddParam("outpdms");
                msg.AddParam(true);
                msg.AddParam(false);
                msg.AddParam(false);
                msg.Invoke();

            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 输入Staad数据文件
        /// </summary>
        [CommandMethod("ImportStaadFile")]
        public void ImportStaddFile()
        {
            // The message name "ReaderSTAADFile" differs from the command name; the handler does
            // the file selection and reading.
            Pelretec.Msg.Message msg = new Pelretec.Msg.Message("ReaderSTAADFile");
            msg.Invoke();
        }

        /// <summary>
        /// MDB项目管理工具
        /// </summary>
        [CommandMethod("P3eManager")]
        public void P3eProjectManager()
        {
            // Opens the project manager tool through the message system, with no parameters.
            Pelretec.Msg.Message msg = new Pelretec.Msg.Message("P3eManager");
            msg.Invoke();
        }

        /// <summary>
        /// 撤消工程所有定义的命令
        /// </summary>
        [CommandMethod("UndefineAllCommand")]
        public void UndefineAllCommand()
        {
            // Parameterless; which commands are undefined is decided by the handler.
            Message message = new Message("UndefineAllCommand");
            message.Invoke();
        }

        /// <summary>
        /// 重新定义工程所有命令
        /// </summary>
        [CommandMethod("RedefineAllCommand")]
        public void RedefineAllCommand()
        {
            // Parameterless; the reverse of UndefineAllCommand, also decided by the handler.
            Message message = new Message("RedefineAllCommand");
            message.Invoke();
        }

        /// <summary>
        /// 新建CAD图形文档
        /// </summary>
        [CommandMethod("QNew", CommandFlags.Session)] 
        public void NewDocument()
        {
            // The Session flag runs the command in application context rather than inside one
            // document, which is what lets it create a new document.
            Application.DocumentManager.CreateModelDocument();
        }
        /// <summary>
        /// 显示当前活动节点的域对象类型
        /// </summary>
        [Description("显示当前活动节点的域对象类型")]
        [CommandMethod("QClassType")]
        public void QType()
        {
            // Prints the runtime type's full name to the command line; with no active object
            // nothing is written.
            if (Application.Instance().ActiveObject != null)
            {
                string objType = Application.Instance().ActiveObject.GetType().FullName;
                Application.DocumentManager.CurrentDocument.Editor.WriteMessage(objType + "\n");
            }
        }

        /// <summary>
        /// Static, so the log viewer process persists across calls and across instances of this
        /// command class.
        /// </summary>
        static System.Diagnostics.Process m_logProcess; 
        [CommandMethod("OpenLog"), Description("打开Pdmax日志记录")]
        public void ShowLog()
        {
            // Any failure, from a missing file to a process that cannot be killed or restarted, is
            // swallowed by the empty catch, so the command gives no feedback.
            try
            {
                // The first call starts log.txt from the application path only if the file exists;
                // if it doesn't, or Process.Start returns null because no new process was started,
                // the field stays null and the next call tries again.
                if (m_logProcess == null)
                {
                    string logPath = Application.Instance().ApplicatinPath + "\\log.txt";
                    if (System.IO.File.Exists(logPath) == true)
                    {
                        m_logProcess = System.Diagnostics.Process.Start(logPath);
                    }
                }
                else
                {
                    // Later calls kill the viewer if it is still open and then restart it with the
                    // same start info, so repeated calls reopen the log instead of stacking
                    // windows.
                    if (m_logProcess.HasExited == false)
                    {
                        m_logProcess.Kill();
                    }
                    m_logProcess.Start();
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        ///  显示Pdmax二次开发工具对话框
        /// </summary>
        [CommandMethod("PelretecTool"), Description("显示Pdmax二次开发工具对话框。")]
        public void PelretecMessageReprot()
        {
            // The tool dialog is opened by the "Msg.Report" message.
            Message msg = new Message("Msg.Report");
            msg.Invoke();
        }

        /// <summary>
        /// Registered as a message handler, not an AutoCAD command, so it runs only when
        /// "MCReport.CommandReport" is invoked, and it returns the report text to the caller.
        /// </summary>
        [RegisterMessage("MCReport.CommandReport")]
        public static string CommandReport()
        {
            // Counts of command methods, command classes and extension application attributes
            // found; they are printed as totals at the end.
            int cmdMethodCount = 0;
            int cmdClassCount = 0;
            int extentCount = 0;
            // Extension lines go into a builder of their own, so they can be printed before the
            // command section even though both are found in the same pass over the assemblies.
            System.Text.StringBuilder reportBuilder = new System.Text.StringBuilder(1024);
            System.Text.StringBuilder extensionReportBuilder = new System.Text.StringBuilder(1024);

            System.Reflection.Assembly[] loadedAssemblies = System.AppDomain.CurrentDomain.GetAssemblies();
            foreach (System.Reflection.Assembly loadedAssembly in loadedAssemblies)
            {
                // Only assemblies whose file path contains "pelretec", in any letter case, are
                // listed. Dynamic assemblies have no Location (reading it throws), so they are
                // skipped first.
                if (!loadedAssembly.IsDynamic && loadedAssembly.Location.IndexOf("pelretec", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // GetCustomAttributes with a type returns an array of that attribute type, so
                    // the as-cast yields an array, which is empty when the assembly has none.
                    Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute[] extAttrs = loadedAssembly.GetCustomAttributes(typeof(Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute), false) as Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute[];
                    if (extAttrs.Length > 0)
                    {
                        foreach (Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute extAttr in extAttrs)
                        {
                            extentCount++;
                            // The format arguments are reversed on purpose: {1} is the class type
                            // and {0} the assembly name, giving for example "
                            // ExtensionApplication, ClassType = A.B, Assembly, FullName =
                            // Pelretec.X, Version=...".
                            extensionReportBuilder.AppendFormat("  ExtensionApplication, ClassType = {1}, Assembly, FullName = {0}", loadedAssembly.GetName(), extAttr.Type.FullName).AppendLine("");
                        }
                    }

                    // Command classes are found only through assembly-level CommandClass
                    // attributes; a class holding CommandMethod methods that no such attribute
                    // names is not scanned.
                    Autodesk.AutoCAD.Runtime.CommandClassAttribute[] cmdClassAttrs = loadedAssembly.GetCustomAttributes(typeof(Autodesk.AutoCAD.Runtime.CommandClassAttribute), false) as Autodesk.AutoCAD.Runtime.CommandClassAttribute[];
                    if (cmdClassAttrs.Length != 0)
                    {
                        // The assembly header is written only when it declares at least one
                        // command class, so assemblies without commands leave no trace in this
                        // section.
                        reportBuilder.AppendFormat("Assembly, Name={0}", loadedAssembly.GetName()).AppendLine("");

                        foreach (Autodesk.AutoCAD.Runtime.CommandClassAttribute cmdStaticClassAttr in cmdClassAttrs)
                        {
                            cmdClassCount++;

                            Type cmdType = cmdStaticClassAttr.Type;
                            reportBuilder.AppendFormat("    CommandClass, TypeFullName={0}", cmdType.FullName).AppendLine("");

                            // GetMethods returns public methods only, both instance and static,
                            // including inherited ones; non-public command methods are not listed.
                            System.Reflection.MethodInfo[] methodInfos = cmdType.GetMethods();
                            foreach (System.Reflection.MethodInfo methodInfo in methodInfos)
                            {
                                Autodesk.AutoCAD.Runtime.CommandMethodAttribute[] cmdMethodAttrs = methodInfo.GetCustomAttributes(typeof(Autodesk.AutoCAD.Runtime.CommandMethodAttribute), false) as Autodesk.AutoCAD.Runtime.CommandMethodAttribute[];
                                if (cmdMethodAttrs.Length != 0)
                                {
                                    DescriptionAttribute[] descriptionAttrs = methodInfo.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
                                    // Only the first Description attribute is used, and a method
                                    // without one gets an empty description.
                                    string desc = (descriptionAttrs.Length > 0) ? string.Format("Description: {0}", descriptionAttrs[0].Description) : "";

                                    // A method carrying several CommandMethod attributes is
                                    // counted once per attribute, and each line repeats the same
                                    // description.
                                    foreach (Autodesk.AutoCAD.Runtime.CommandMethodAttribute cmdMethodAttr in cmdMethodAttrs)
                                    {
                                        cmdMethodCount++;

                                        // {0, -25} left-aligns the global name in 25 characters;
                                        // for example "Hlp" is followed by 22 spaces before the
                                        // description.
                                        reportBuilder.AppendFormat("        Command, GlobalName={0, -25} {1}", cmdMethodAttr.GlobalName, desc).AppendLine("");
                                    }
                                }
                            }

                            // A blank line separates each command class's block.
                            reportBuilder.AppendLine("");
                        }

                        // Two blank lines end each assembly's block.
                        reportBuilder.AppendLine("").AppendLine("");
                    }
                }
            }

            // The final text puts the extension section first, with its total, then the command
            // section with class and command totals; for example 2 extension attributes print as
            // "总计 = 2个".
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(2048);
            strBuilder.AppendLine("AutoCAD 扩展应用程序接口统计");
            strBuilder.AppendLine("----------------------------------------------------------------------------------------------");
            strBuilder.Append(extensionReportBuilder);
            strBuilder.AppendLine("");
            strBuilder.AppendFormat("总计 = {0}个", extentCount).AppendLine("");
            strBuilder.AppendLine("");
            strBuilder.AppendLine("");
            strBuilder.AppendLine("");

            strBuilder.AppendLine("AutoCAD 命令统计");
            strBuilder.AppendLine("----------------------------------------------------------------------------------------------");
            strBuilder.Append(reportBuilder);
            // The class total counts CommandClass attributes, so a class named by two attributes
            // is counted twice.
            strBuilder.AppendFormat("命令类总计 = {0}个", cmdClassCount).AppendLine("");
            strBuilder.AppendFormat("命令总计 = {0}个", cmdMethodCount).AppendLine("");

            return strBuilder.ToString();
        }

        [CommandMethod("DEFAULTDB")]
        public void DefaultDb()
        {
            // Parameterless; the handler for "Common.DefaultDb" does the work.
            Message msg = new Message("Common.DefaultDb");
            msg.Invoke();
        }

        [CommandMethod("ExportProperty")]
        public void ExportProperty()
        {
            // Calls a static NodeObject method directly, not through the message system.
            NodeObject.SavePropertyInfoTable();
        }
    }

    /** \brief 注册加强工具Plus工具相关的命令
      * <p>Plus工具相关的命令。</p>
    */
    public class RegisterPlusCommonCommand
    {
        [CommandMethod("Check2to3d")]
        public void Check2DWith3d()
        {
            // The 2D/3D check is done by the "Check2to3d" handler; nothing is passed to it.
            Message message = new Message("Check2to3d");
            message.Invoke();
        }

        [CommandMethod("AlviRen")]
        public void AlviRen()
        {
            // Sends the "AlviRen" message with no parameters.
            Message message = new Message("AlviRen");
            message.Invoke();
        }

        [CommandMethod("cii")]
        public void ExportCii()
        {
            // The command name "cii" sends the lower-case message "exportcii".
            Message message = new Message("exportcii");
            message.Invoke();
        }
   
    }

    /// <summary>
    /// 注册目录模块相关的命令
    /// </summary>
    public class RegisterCatalogueCommand
    {
        /// <summary>
        /// 新建空等级
        /// </summary>
        [CommandMethod("NewSPWL")]
        public void NewSpwl()
        {
            // The catalogue commands pass the active object, possibly null, as the starting node
            // for the "CATA." handlers.
            NodeObject startNode = Application.Instance().ActiveObject;
            Message message = new Message("CATA.newSPWL");
            message.AddParam(startNode);
            message.Invoke();
        }

        /// <summary>
        /// 新建空目录
        /// </summary>
        [CommandMethod("NewSPEC")]
        public void NewSpec()
        {
            NodeObject startNode = Application.Instance().ActiveObject;
            // Same pattern as NewSPWL, sending the active object as the start node.
            Message message = new Message("CATA.newSPEC");
            message.AddParam(startNode);
            message.Invoke();
        }

        /// <summary>
        /// 添加类别到目录中
        /// </summary>
        [CommandMethod("AddCata")]
        public void AddCataToSpec()
        {
            NodeObject startNode = Application.Instance().ActiveObject;
            // The message name "CATA.newSeleEx" does not follow the command name; the active node
            // is passed as its start point.
            Message message = new Message("CATA.newSeleEx");
            message.AddParam(startNode);
            message.Invoke();
        }

        /// <summary>
        /// 修改当前目录的名称和描述
        /// </summary>
        [CommandMethod("ModifySpec")]
        public void ModifySpec()
        {
            NodeObject startNode = Application.Instance().ActiveObject;
            // The active node is passed so the handler knows which catalogue to rename.
            Message message = new Message("CATA.ModifySpec");
            message.AddParam(startNode);
            message.Invoke();
        }

        /// <summary>
        /// 编辑指定目录
        /// </summary>
        [CommandMethod("SpecConfig")]
        public void SpecConfig()
        {
            // Sends no node; the handler chooses which catalogue to edit.
            Message message = new Message("CATA.SpecConfig");
            message.Invoke();
        }

        /// <summary>
        /// 编辑目录
        /// </summary>
        [CommandMethod("CataTool")]
        public void CataTool()
        {
            // Uses the static Message.Invoke overload, which takes only a name, so no parameters
            // are sent.
            Message.Invoke("CATA.CataTool");
        }

        /// <summary>
        /// 显示配置目录界面
        /// </summary>
        [CommandMethod("ConfigureCatalogue")]
        public void ConfigureCatalogue()
        {
            Message message = new Message("CATA.ConfigureCatalogue");
            // The active object is read inline and passed, null or not; the doubled semicolon
            // after Invoke is an empty statement with no effect.
            message.AddParam(Application.Instance().ActiveObject);
            message.Invoke(); ;
        }

        /// <summary>
        /// 设置通用类别(简写)
        /// </summary>
        [CommandMethod("SetCataGenericTypes")]
        public void SetCataGenericTypes()
        {
            Message message = new Message("CATA.SetCataGenericTypes");
            // Sends the active object as the only parameter for the generic types setting.
            message.AddParam(Application.Instance().ActiveObject);
            message.Invoke();
        }

        /// <summary>
        /// 设置单元类型实例
        /// </summary>
        [CommandMethod("SetCataElementTypePurposes")]
        public void SetCataElementTypePurposes()
        {
            Message message = new Message("CATA.SetCataElementTypePurposes");
            // Sends the active object as the only parameter for the element type purposes setting.
            message.AddParam(Application.Instance().ActiveObject);
            message.Invoke();
        }

        /// <summary>
        /// 设置绘图表示规则
        /// </summary>
        [CommandMethod("SetCataDrawingRepresentationRules")]
        public void SetCataDrawingRepresentationRules()
        {
            Message message = new Message("CATA.SetCataDrawingRepresentationRules");
            // Sends the active object as the only parameter for the drawing representation rules.
            message.AddParam(Application.Instance().ActiveObject);
            message.Invoke();
        }

        /// <summary>
        /// 设置推荐使用范围
        /// </summary>
        [CommandMethod("SetCataReferenceAreas")]
        public void SetCataReferenceAreas()
        {
            Message message = new Message("CATA.SetCataReferenceAreas");
            // Sends the active object as the only parameter for the reference areas setting.
            message.AddParam(Application.Instance().ActiveObject);
            message.Invoke();
        }

        /// <summary>
        /// 新建目录目录组
        /// </summary>
        [CommandMethod("NewCATA")]
        public void NewCatalogue()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // This and the New commands below share one pattern: the active node is sent as the
            // parent under a "CATA.New" message name.
            Message msg = new Message("CATA.NewCATA");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 新建截面
        /// </summary>
        [CommandMethod("NewSECT")]
        public void NewSection()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.NewSECT".
            Message msg = new Message("CATA.NewSECT");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 新建类别
        /// </summary>
        [CommandMethod("NewCATE")]
        public void NewCategory()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.NewCATE".
            Message msg = new Message("CATA.NewCATE");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 新建数据集
        /// </summary>
        [CommandMethod("NewDTSE")]
        public void NewDataSet()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.NewDTSE".
            Message msg = new Message("CATA.NewDTSE");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 新建基础集
        /// </summary>
        [CommandMethod("NewPTSE")]
        public void NewPortSet()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.NewPTSE".
            Message msg = new Message("CATA.NewPTSE");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 新建参考集
        /// </summary>
        [CommandMethod("NewGMSE")]
        public void NewGeometrySet()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.NewGMSE".
            Message msg = new Message("CATA.NewGMSE");
            msg.AddParam(node);
            msg.Invoke();
        }
      
        /// <summary>
        /// 编辑数据集
        /// </summary>
        [CommandMethod("EditDTSE")]
        public void EditDataSet()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The Edit commands send the active node as the set to be edited, leaving any type
            // check to the "CATA.Edit" handlers.
            Message msg = new Message("CATA.EditDTSE");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 编辑绑定集
        /// </summary>
        [CommandMethod("EditPTSE")]
        public void EditPortSet()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.EditPTSE".
            Message msg = new Message("CATA.EditPTSE");
            msg.AddParam(node);
            msg.Invoke();
        }

        /// <summary>
        /// 编辑几何集
        /// </summary>
        [CommandMethod("EditGMSE")]
        public void EditGeometrySet()
        {
            NodeObject node = Application.Instance().ActiveObject;
            // The active node is sent under "CATA.EditGMSE".
            Message msg = new Message("CATA.EditGMSE");
            msg.AddParam(node);
            msg.Invoke();
        }      
    }
}
