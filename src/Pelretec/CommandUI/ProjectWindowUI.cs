/*
 * Hosts one project's window: a module menu that opens navigation panes in a docking panel, a
 * shared property editor, and view options for docking style, topmost and opacity. NodeOwner must
 * be set before the module menu items do anything, because each handler returns early while it is
 * null and ShowNavigation calls into it. Navigation panes are cached by module name, so reopening
 * a module reuses its pane, and Browse sends a node to the pane of its module. Activating the
 * window makes its project the application's active project. Closing asks the user and then sends
 * a close-project message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.Msg;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Forms;
using Pelretec.Windows.Forms;

using Message = Pelretec.Msg.Message;

namespace Pelretec.CommandUI
{
    public partial class ProjectWindowUI : Form, IProjectWindow
    {
        public ProjectWindowUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 让窗口在AutoCAD的前上方
        /// </summary>
        public new void Show()
        {
            // An already visible window is only brought to the front.
            if(this.Visible)
            {
                Activate();
                return;
            }

            // The owner comes from the reply to this message. If nothing is returned, the form is
            // not shown, but the progress bar is still closed.
            Message msg = new Message("GetAutoCADMainWindow").Invoke();
            if (msg.Returns.Count >= 1)
            {
                // If the first return value is not an IWin32Window, the cast gives null and the
                // form is shown without an owner.
                IWin32Window owner = msg.Returns[0] as IWin32Window;
                this.Show(owner);
                // A window hidden while minimized would otherwise reappear minimized, so its state
                // is restored.
                this.WindowState = FormWindowState.Normal;
            }

            ProgressBarManager.Close();
        }
        /// <summary>
        /// 使隐藏不激活CAD
        /// </summary>
        public new void Hide()
        {
            // Focus goes back to CAD only when the window was actually visible.
            if(this.Visible)
            {
                base.Hide();
                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad(); 
            }
        }
        /// <summary>
        /// 主窗体的标题
        /// </summary>
        public string MainFormText
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }
        /// <summary>
        /// Null until assigned, and reset to null after the project is closed; the module menu
        /// handlers check it before use.
        /// </summary>
        Project m_OwnerNode = null;
        /// <summary>
        /// 这个界面所属的工程节点
        /// </summary>
        public Project NodeOwner
        {
            get { return m_OwnerNode; }
            set { m_OwnerNode = value; }
        }

        private void ProjectUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancel is set first, so the form stays open unless the user confirms. Other
                // close reasons skip the prompt entirely.
                e.Cancel = true;
                // 询问是否要关闭工程
                if (MessageBox.Show(string.Format("是否关闭{0}工程", this.Text), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Message msg = new Message(PelretecEnum.NodeManager, PelretecEnum.CloseProject);
                    msg.Params.Add(m_OwnerNode);
                    msg.Invoke();
                    // Cleared after the close message so this window no longer refers to the
                    // closed project.
                    m_OwnerNode = null;
                    Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad(); 
                    e.Cancel = false;
                }
            }
        }

        private void 元件库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(null == m_OwnerNode)
            {
                return;
            }
            // Each module menu item ignores clicks until a project is attached, then shows the
            // pane for its module.
            this.ShowNavigation(PelretecEnum.M_ELE_LIBRARY);
        }
        private void 设计库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == m_OwnerNode)
            {
                return;
            }
            this.ShowNavigation(PelretecEnum.M_DESIGN_LIBRARY);
        }
        private void ToolStripMenuItem_Lexicon_Click(object sender, EventArgs e)
        {
            if (null == m_OwnerNode)
            {
                return;
            }
            this.ShowNavigation(PelretecEnum.M_MAJOR_DICTIONARY);
        }
        private void 设备库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void ToolStripMenuItem__Draft_Click(object sender, EventArgs e)
        {
            if (null == m_OwnerNode)
            {
                return;
            }
            this.ShowNavigation(PelretecEnum.M_MAJOR_DRAFT);
        }
        private void 打开工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ProjectWindowUI_Activated(object sender, EventArgs e)
        {
            // Every activation pushes this window's project, which may be null, to the application
            // instance.
            Pelretec.FrameWork.Application instance = Pelretec.FrameWork.Application.Instance();
            instance.ActiveProject = m_OwnerNode;
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentStyles newStyle;
            // Both docking-mode items share this handler; any sender other than the MDI item
            // selects SDI.
            if (sender == 多文档ToolStripMenuItem)
                newStyle = DocumentStyles.DockingMdi;
            else
                newStyle = DocumentStyles.DockingSdi;

            // Nothing changes when the style is already set, so the check marks stay as they are.
            if (this.DockPanel.DocumentStyle == newStyle)
                return;

            this.DockPanel.DocumentStyle = newStyle;
            // Exactly one of the two items ends up checked, matching the new style.
            多文档ToolStripMenuItem.Checked = (newStyle == DocumentStyles.DockingMdi);
            单文档ToolStripMenuItem.Checked = (newStyle == DocumentStyles.DockingSdi);
        }

        /// <summary>
        /// 总在上面
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The check mark holds the state, and TopMost follows it.
            toolStripMenuItem1.Checked = !toolStripMenuItem1.Checked;
            this.TopMost = toolStripMenuItem1.Checked;
        }

        private void ProjectWindowUI_Load(object sender, EventArgs e)
        {
            // Selecting index 0 raises SelectedIndexChanged, which starts the window at full
            // opacity.
            apacityToolItem.SelectedIndex = 0;
            this.Icon = Pelretec.FrameWork.Application.Icon;
        }

        private void ProjectWindowUI_Resize(object sender, EventArgs e)
        {
            // Wired to the dock panel's SizeChanged. Minimizing calls this class's Hide, which
            // also hands focus back to CAD.
            if(WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
        }

        private void apacityToolItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = apacityToolItem.SelectedIndex;
            // The opacity is (10 - index) / 10: index 0 gives 1.0, index 3 gives 0.7, and index 7,
            // the last of the eight entries, gives 0.3. An index of -1 (no selection) falls back
            // to fully opaque.
            if (index < 0 || index > 10)
            {
                Opacity = 1;
                return;
            }
            Opacity = (10 - index) / 10.0;
        }

        #region 全局函数
        public void ShowAttribute(IList<NodeObject> nodes)
        {
            // The first call shows the single editor owned by this window and titled with the
            // project name. Later calls only replace the objects being edited.
            if (!m_dlgPropertyEditer.Visible)
            {
                m_dlgPropertyEditer.Text = "属性编辑器 " + this.Text;
                m_dlgPropertyEditer.Show(this);
            }
            m_dlgPropertyEditer.SetEditObject(nodes);
        }
        public void OnObjectActivedPropertyEditor(NodeObject node)
        {
            m_dlgPropertyEditer.OnObjectActive(node);
        }
        public void OnObjectActivedPropertyEditor(IList<NodeObject> nodes)
        {
            m_dlgPropertyEditer.OnObjectActive(nodes);
        }
        
        #endregion

        #region 属性编辑器管理
        /// <summary>
        /// One editor per project window, created with the window and reused by every method that
        /// uses it.
        /// </summary>
        PropertyEditer m_dlgPropertyEditer = new PropertyEditer();
        #endregion

        public void GotoRefrence(ObjectId id)
        {
            m_dlgPropertyEditer.GotoRefrence(id);
        }

        #region 模块浏览器
        Dictionary<string, NavigationUI> m_moduleNavigationDict = new Dictionary<string, NavigationUI>();
        public void ShowNavigation(PelretecEnum module)
        {
            // Needs m_OwnerNode to be non-null; the menu handlers check this before calling.
            Module module_library = m_OwnerNode.OpenModule(PelretecEnumConverter.ToString(module));
            if (null == module_library)
            {
                MessageBox.Show("对应的模块没有打开, 可能是该模块未包含数据库");
                return;
            }

            NavigationUI currentNavigation = null;
            // The key is the module's name, so each module gets one pane for the lifetime of this
            // window.
            if (!m_moduleNavigationDict.TryGetValue(module_library.Name, out currentNavigation))
            {
                currentNavigation = new NavigationUI();
                m_moduleNavigationDict.Add(module_library.Name, currentNavigation);
            }

            // Mouse entry on the pane's tool strip activates this window.
            currentNavigation.toolStrip1.MouseEnter += new EventHandler(MouseEnterToThis);
            // A pane that is already showing is left as it is. Otherwise its title, project name
            // and root node are set before it is docked.
            if (currentNavigation.Visible)
            {
                return;
            }

            currentNavigation.Text = currentNavigation.TabText = Module.GetChineseName(module);
            currentNavigation.ProjectName = this.Text;
            currentNavigation.RootNode = module_library.Root;
            currentNavigation.Show(this.DockPanel);
        }

        public void HideNavigation(PelretecEnum module)
        {
            // Opens the module the same way ShowNavigation does, to get the name used as the cache
            // key.
            Module module_library = m_OwnerNode.OpenModule(PelretecEnumConverter.ToString(module));
            if (null == module_library)
            {
                return;
            }

            NavigationUI currentNavigation = null;
            if (m_moduleNavigationDict.TryGetValue(module_library.Name, out currentNavigation))
            {
                // Delegate removal matches by target and method, so this new delegate removes one
                // earlier subscription.
                currentNavigation.toolStrip1.MouseEnter -= new EventHandler(MouseEnterToThis);
                if (currentNavigation.Visible)
                {
                    currentNavigation.Hide();
                }
            }
        }

        public void Browse(NodeObject node)
        {
            NavigationUI ui = null;
            // Null nodes, and nodes whose module has no cached pane, are ignored.
            if (null != node && m_moduleNavigationDict.TryGetValue(node.GetModule().Name, out ui))
            {
                ui.Browse(node);
            }
        }

        #endregion

        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help itself is shown by whatever handles the ShowHelp message.
            new Message("ShowHelp").Invoke();
        }

        /// <summary>
        /// 用来解决Navigation中的树结点由于DockPanel停靠而不能接收到MouseEnter的事件
        /// </summary>
        private void MouseEnterToThis(object sender, EventArgs e)
        {
            // Activation also runs ProjectWindowUI_Activated, which sets the active project.
            this.Activate();
        }
        /// <summary>
        /// 这个主程序的工作区
        /// </summary>
        public DockPanel DockPanel
        {
            get
            {
                return this.dockPanel1;
            }
        }

        /// <summary>
        /// Explicit interface member: callers through IProjectWindow get the ordinary Close,
        /// including the FormClosing handler.
        /// </summary>
        void IProjectWindow.Close()
        {
            Close();
        }
    }
}
