/*
 * Message handlers that the framework reaches by the names given in RegisterMessage attributes:
 * most take a Message whose Params carry their arguments and pass the work to transaction classes,
 * dialogs or a module's main form. Handlers that work on nodes find the window to update through
 * the node's module, its owner and that owner's MainForm. ActiveNode asks other handlers for
 * permission through a second message before it changes the application's active object. The
 * instance field m_helpProcess is shared by ShowHelp and the finalizer, and the static theFrom
 * keeps one tool window across Msg.Report calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Pelretec.Msg;
using Pelretec.FrameWork;
using Pelretec.Forms;
using System.Collections;
using System.Diagnostics;
using Pelretec.CommandUI.GlobalConfig;
using Message = Pelretec.Msg.Message;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.CommandUI
{
    /// <summary>
    /// 消息处理。消息处理函数将从外部接收消息并对其进行处理
    /// </summary>
    class PelretecMessageHander
    {
        /// <summary>
        /// Turns on the application's forms through the static PelretecBaseForm switch; the message
        /// parameter is not read.
        /// </summary>
        [RegisterMessage("EnableForms")]
        public void EnableForms(Pelretec.Msg.Message param)
        {
            PelretecBaseForm.EnableForms(true);
        }

        [RegisterMessage("UnEnableForms")]
        public void UnEnableForms(Pelretec.Msg.Message param) 
        {
            PelretecBaseForm.EnableForms(false);			
        }

        /// <summary>
        /// 通用拷贝功能，拷贝结点
        /// </summary>
        /// <param name="param">参数</param>
        [RegisterMessage("CopyNode")]
        public void CopyNode(Message param)
        {
            // The command is carried out by the transaction class; nothing from the message is
            // passed to it.
            CopyTrans.Execute();
        }

        /// <summary>
        /// 通用删除功能，删除结点
        /// </summary>
        /// <param name="param">参数</param>
        [RegisterMessage("DeleteNode")]
        public void DeleteNode(Message param)
        {
            DeleteTrans.Execute();
        }

        [RegisterMessage("CutClip")]
        public void CutClip(Message param)
        {
            CutClipTrans.Execute();
        }

        [RegisterMessage("RefreshNode")]
        public void RefreshNode(Message param) 
        {
            try
            {
                // A first parameter that is not a NodeObject, or is the World node, causes no
                // refresh; an exception here, such as from empty Params, is reported through
                // ErrorManager instead of being thrown.
                NodeObject nodeObject = (param.Params)[0] as NodeObject;
                if (nodeObject != null && !(nodeObject is World))
                {
                    nodeObject.Accessor.Refresh(nodeObject);
                }
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// 通用的属性编辑功能，显示选择单元素属性
        /// </summary>
        /// <param name="msg">参数</param>
        /// <remarks>调用时需传入NodeObject参数</remarks>
        [RegisterMessage("EditAttribute")]
        public void ShowAttribute(Message msg) 
        {
            // The first parameter may be either a node list or a single node, so both casts are
            // tried and at most one succeeds.
            IList<NodeObject> nodeList = (msg.Params)[0] as IList<NodeObject>;
            NodeObject node = (msg.Params)[0] as NodeObject;
            if (nodeList != null && nodeList.Count > 0)
            {
                Module module = nodeList[0].GetModule();
                if (module == null || module.Owner == null || module.Owner.MainForm == null)
                    return;
                module.Owner.MainForm.ShowAttribute(nodeList); //根据当前选择的类型显示编辑器中的内容
            }
            else if (node != null)
            {
                Module module = node.GetModule();
                // A single node is wrapped in a one-element list so that MainForm.ShowAttribute
                // always receives a list.
                nodeList = new List<NodeObject>();
                nodeList.Add(node);
                if (module == null || module.Owner == null || module.Owner.MainForm == null)
                    return;
                module.Owner.MainForm.ShowAttribute(nodeList); 
            }
        }

        /// <summary>
        /// 通用的编辑功能，软件将根据结点类型自动编辑子结点属性
        /// </summary>
        /// <param name="msg">参数</param>
        /// <remarks>调用时需传入NodeObject参数</remarks>
        [RegisterMessage("EditChildren")]
        private void EditChildren(Pelretec.Msg.Message msg) 
        {
            NodeObject node = (msg.Params)[0] as NodeObject;
            // If the parameter is not a NodeObject, null is passed on to the editor.
            Form_GeneralElementEditor.ShowGeneralChildElementsEditor(node,false);
        }

        /// <summary>
        /// 显示关于对话框
        /// </summary>
        [RegisterMessage("ShowAboutDlg")]
        public static void ShowAboutDialog()
        {
            Pelretec.CommandUI.AboutLicence.PelretecAboutForm dlgAbout = new Pelretec.CommandUI.AboutLicence.PelretecAboutForm();
            dlgAbout.ShowDialog();
        }

        /// <summary>
        /// 显示许可证对话框
        /// </summary>
        [RegisterMessage("ShowLicenceDlg")]
        public static void ShowLicenceDialog()
        {
            Pelretec.CommandUI.AboutLicence.PelretecLicenceForm dlgAbout = new Pelretec.CommandUI.AboutLicence.PelretecLicenceForm();
            dlgAbout.ShowDialog();
        }

        /// <summary>
        /// Holds the help viewer process between calls so that a later ShowHelp can reuse it
        /// instead of launching another copy.
        /// </summary>
        private Process  m_helpProcess;
        [DllImport("user32.dll")]
        private static extern bool
        ShowWindow(IntPtr hWnd,int showCmd);        
        /// <summary>
        /// 显示帮助文档
        /// </summary>
        /// <param name="msg">参数</param>
        [RegisterMessage("ShowHelp")]
        public void ShowHelp(Message msg)
        { 
            // The help file is expected in the Help folder under the application's install path;
            // if it is missing, an error box is shown and nothing is started.
            string filePath = Application.Instance().PelretecPath+"\\Help\\PDMAX帮助文档.chm";
            if (!File.Exists(filePath))
            {
                MessageBox.Show(Application.CadMainWnd, "无法打开帮助文档，未找文件：" + filePath, "显示帮助文档", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if( m_helpProcess == null)
            {
                // First call: creates the process with the help file as its start target and
                // launches it.
                m_helpProcess = new Process();
                m_helpProcess.StartInfo = new ProcessStartInfo(filePath);
                m_helpProcess.Start();
                return;
            }
            if (m_helpProcess.HasExited)
            {
                // The viewer was closed, so the same Process object is started again with its
                // stored StartInfo.
                m_helpProcess.Start();
                return ;
            }
            // The viewer is still running, so its main window is restored and nothing new is
            // started.
            ShowWindow(m_helpProcess.MainWindowHandle, 9/*SW_RESTORE*/);
        }
        /// <summary>
        /// A help viewer that is still running when this handler is finalized is killed and its
        /// Process disposed.
        /// </summary>
        ~PelretecMessageHander()
        {
            if (m_helpProcess != null && !m_helpProcess.HasExited)
            {
                m_helpProcess.Kill();
                m_helpProcess.Dispose();
            }
        }

        [RegisterMessage("Common.GlobalColorSetting")]
       public static void GlobalColorSetting() 
       {
           GlobalConfigForm m_dlgGlobalConfig = new GlobalConfigForm(Application.Config);
           m_dlgGlobalConfig.ShowDialog();//产生全局颜色设置窗口
       }

       [RegisterMessage("Common.PointSnapFilterSetting")]
       public static void PointSnapFilterSetting()
       {
           PointSnapFilterForm dlg = new PointSnapFilterForm();
           // The dialog is loaded with the shared point-snap filter settings before it is shown
           // modally.
           dlg.Initialize(Pelretec.FrameWork.Config.GlobalConfig.Instance.PointSnapFilterConfig);
           dlg.ShowDialog();
       }
       [RegisterMessage("Common.SelectFilterSetting")]
       public static void SelectFilterSetting()
       {
           SelectFilterForm dlg = new SelectFilterForm();
           dlg.Initialize(Pelretec.FrameWork.Config.GlobalConfig.Instance.ElementSelectFilterConfig);
           dlg.ShowDialog();
       }

       [RegisterMessage("Common.ModelRepresentationSettings")]
       public static void ModelRepresentationSettings()
       {
           Form_ModelRepresentation dlg = new Form_ModelRepresentation();
           // Shown modeless, owned by the host main window returned by GetCadMainWindow.
           dlg.Show(GetCadMainWindow());
       }

       private static IWin32Window GetCadMainWindow()
       {
           // The owner window is obtained by sending a message and taking its first return value;
           // anything that is not an IWin32Window becomes null.
           Message m = new Message("GetAutoCADMainWindow").Invoke();
           return m.Returns[0] as IWin32Window;
       }
       /// <summary>
       /// One tool window shared by all handler instances, created on the first Msg.Report.
       /// </summary>
       static FormPelretecTool theFrom = null;
       [RegisterMessage("Msg.Report")]
       private static void MessageReport()
       {
           if (theFrom == null)
           {
               theFrom = new FormPelretecTool();
           }
           // A hidden window is shown and a minimized one is restored; in every case it is then
           // brought to the front.
           if (!theFrom.Visible)
           {
               theFrom.Show();
           }
           else if( theFrom.WindowState == FormWindowState.Minimized)
           {
               theFrom.WindowState = FormWindowState.Normal;
           }
           theFrom.BringToFront();
       }

        [RegisterMessage(Pelretec.FrameWork.PelretecEnum.F_PROJECT, Pelretec.FrameWork.PelretecEnum.ACTIVE_NODE)]
        public void ActiveNode(Pelretec.Msg.Message msg)
        {
            NodeObject nodeObject = (msg.Params)[0] as NodeObject;
            // Asks listeners whether the current active object may be left; activation stops when
            // any reply is not null, and the after-activation message is sent only when exactly
            // one reply comes back and it is null.
            Message activeMessage = new Message(Pelretec.FrameWork.PelretecEnum.F_PROJECT, Pelretec.FrameWork.PelretecEnum.ACTIVE_NODE_FORBID).AddParam(Pelretec.FrameWork.Application.Instance().ActiveObject).Invoke();
            foreach (object reply in activeMessage.Returns)
            {
                if (reply != null)
                    return;
            }
            // Read before the active object changes, because the reply count decides whether
            // ACTIVE_NODE_AFTER is sent below.
            bool sendAfter = activeMessage.Returns.Count == 1;

            if( nodeObject is IPseudoObject)
            {
                // A pseudo object is replaced by its actual object, so that object becomes active
                // and is the one reported to listeners and forms.
                nodeObject = (nodeObject as IPseudoObject).ActualObject;
            }

            //处理激活显示树的相关操作
            Pelretec.FrameWork.Application.Instance().ActiveObject = nodeObject;
            if (sendAfter)
            {
                // The same Message object is reset and reused to announce the newly active node.
                activeMessage.Reset(Pelretec.FrameWork.PelretecEnum.F_PROJECT, Pelretec.FrameWork.PelretecEnum.ACTIVE_NODE_AFTER).AddParam(nodeObject).Invoke();
            }
            // The active project's main form is taken as a ProjectWindowUI; its property editor is
            // updated first and the node is then browsed.
            ProjectWindowUI uiForm = Pelretec.FrameWork.Application.Instance().ActiveProject.MainForm as ProjectWindowUI;
            uiForm.OnObjectActivedPropertyEditor(nodeObject);
            uiForm.Browse(nodeObject);           
        }

        [RegisterMessage(Pelretec.FrameWork.PelretecEnum.F_PROJECT, Pelretec.FrameWork.PelretecEnum.BROWSE_NODE)]
        public void BrowseNode(Pelretec.Msg.Message msg) 
        {
            NodeObject nodeObject = (msg.Params)[0] as NodeObject;
            // 浏览属性表并定位
            nodeObject.GetModule().Owner.MainForm.Browse(nodeObject);           
        }

        [RegisterMessage(Pelretec.FrameWork.PelretecEnum.F_PROJECT, Pelretec.FrameWork.PelretecEnum.SELECT_NODE)]
        public void SelectNode(Pelretec.Msg.Message msg) 
        {
            IList<NodeObject> nodeObjs = (msg.Params)[0] as IList<NodeObject>;
            // The second parameter must be a boxed bool, and it is passed on to SetSelectNodes.
            bool bActive = (bool)((msg.Params)[1]);
            Module module = null;
            if (nodeObjs.Count > 0)
            {
                module = nodeObjs[0].GetModule();
            }
            else
            {
                // With an empty list there is no node to take a module from, so the active
                // project's active module receives the empty selection.
                module = Application.Instance().ActiveProject.ActiveModule;
            }
            module.SetSelectNodes(nodeObjs, bActive);
        }

        [RegisterMessage("OnObjectActive")]
        public void OnObjectActive(Pelretec.Msg.Message msg)
        {
            NodeObject nodeObject = (msg.Params)[0] as NodeObject;

            if (nodeObject != null)
            {
                Module module = nodeObject.GetModule();
                // A node with no module, owner or main form is ignored without any message.
                if (module == null || module.Owner == null || module.Owner.MainForm == null)
                    return;
                module.Owner.MainForm.OnObjectActivedPropertyEditor(nodeObject); //根据当前选择的类型显示编辑器中的内容
            }
        }

        [RegisterMessage("BaseTrans.MessageBox")]
        public void OnMessageBox(Pelretec.Msg.Message msg)
        {
            // A first parameter that is not a string is shown as null text.
            MessageBox.Show((msg.Params)[0] as string);
        }

        /// <summary>
        /// 清除工程剪贴板
        /// </summary>
        [RegisterMessage(Pelretec.FrameWork.PelretecEnum.F_PROJECT, Pelretec.FrameWork.PelretecEnum.CLEAR_PRJ_CLIPBOARD)]
        private static void ClearPrjClipboard(Pelretec.Msg.Message msg)
        {
            // The whole message is handed to the clipboard helper rather than any single
            // parameter.
            PelretecClipboard.ClearProjectClipboard(msg);
        }

       [RegisterMessage("Common.DefaultDb")]
       private static void SetDefaultDb(Pelretec.Msg.Message msg)
       {
           ChangeDefaultDatabase trans = new ChangeDefaultDatabase();
           trans.Execute();
       }

    }
}
