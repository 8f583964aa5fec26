/*
 * Loads a project's breakdown tree through DbManager, lists the tasks under the selected tree
 * node, and keeps the active project's scene in step with the tasks that end before the time set
 * on timeUserControl. On load the form wires events and grid columns, asks for a login, then fills
 * the tree and lists from the WBSWorld root. A tree selection or a time change rebuilds
 * listBoxForModel from the current node and time. ShowModelList then compares that list with
 * m_HasModels and sends remove and insert messages for the difference. It runs on every change
 * while the real-time box is checked, and otherwise only from the button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;

namespace Pelretec.P3e
{
    /// <summary>
    /// P3e项目时间管理窗口
    /// </summary>
    public partial class P3ecProjectForm : Pelretec.CommandUI.PelretecBaseForm
    {
        //项目数据连接相关变量
        private DbManager m_ProjectBdManager = new DbManager();
        
        /// <summary>
        /// 记录保留在场景中的模型
        /// </summary>
        private System.Collections.Generic.Dictionary<String, String> m_HasModels = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// These three sets are scratch state for one ShowModelList call: they are cleared at its
        /// start, and RestoreHasModels reads them to roll m_HasModels back. In all four
        /// dictionaries the key and value are both the task Name.
        /// </summary>
        private System.Collections.Generic.Dictionary<String, String> m_LeaveModels = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.Dictionary<String, String> m_RemoveModels = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.Dictionary<String, String> m_CreateModels = new System.Collections.Generic.Dictionary<string, string>();

        public P3ecProjectForm()
        {
            InitializeComponent();
        }

        private void P3ecProjectForm_Load(object sender, EventArgs e)
        {
            // InitForm must run first: it creates the four grid columns that InitModelList fills
            // row by row, and it attaches the tree and time handlers.
            InitForm();
            LoginProject();
            RefreshData(GetProjectRoot());
        }

        /// <summary>
        /// 窗口初始化函数
        /// </summary>
        private void InitForm()
        {
            {//设置时间控件
                // Settings come from P3eConfig's TimeConfig, which SaveTimeConfig writes back on
                // each time update, so the control reopens at the last range, step and current
                // time.
                timeUserControl.UpdateTimeEvent += new UpdateTimeEventHandler(UpdateTime);

                TimeConfig cfg = P3eConfig.Instance.TimeConfig;
                timeUserControl.StartDateTime = cfg.StartDataTime;
                timeUserControl.EndDateTime = cfg.EndDataTime;
                timeUserControl.TimeSpan = cfg.TimeSpan;
                timeUserControl.TimeUnit = cfg.TimeUnit;
                timeUserControl.UpdateTime(cfg.CurDataTime);

            }

            {
                p3ecTreeView.SelectNodeEvent += new SelectNodeEvent(SelectNodeEvent);
            }

            {//添加列头
                // Column Name and HeaderText are both the title. InitModelList builds each row in
                // this same order, so a change here needs the same change to the row array.
                string[] titles = { "WBS", "作业名", "开始时间", "结束时间" };
                foreach (string title in titles)
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.Name = title;
                    column.HeaderText = title;
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dataGridViewForTask.Columns.Add(column);
                }
            }

        }

        /// <summary>
        /// 登陆项目
        /// </summary>
        private void LoginProject()
        {
            //读取配置文件,获得登入信息
            DbConfig dbcfg = P3eConfig.Instance.DbConfig;
            //板顶登陆框
            LoginForm form = new LoginForm();
            // The dialog is prefilled from the stored DbConfig. Nothing changes unless the user
            // confirms with OK.
            form.DbType  = dbcfg.DbType;
            form.DbName  = dbcfg.DbName;
            form.UserName = dbcfg.User;
            form.PassWord  = dbcfg.Password;
            form.ServiceName = dbcfg.ServerName;

            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The config takes the dialog values before the connection is tried, so the
                    // typed values stay stored even if Refresh then throws.
                    dbcfg.Set(form.DbType, form.ServiceName,
                              form.DbName, form.UserName, form.PassWord);

                    m_ProjectBdManager.DbConfig = dbcfg;
                    m_ProjectBdManager.Refresh();
                }
                catch (Exception error)
                {
                    // When there is an inner exception, it is the one logged and shown instead of
                    // the outer one.
                    if (error.InnerException != null)
                    {
                        ErrorManager.Error(error.InnerException, ErrorManager.eAssert);
                        MessageBox.Show(error.InnerException.Message);
                    }
                    else
                    {
                        ErrorManager.Error(error, ErrorManager.eAssert);
                        MessageBox.Show(error.Message);
                    }
                    // Clearing the root makes the RefreshData(GetProjectRoot()) call that follows
                    // each login return early, leaving the tree as it was.
                    m_ProjectBdManager.WBSWorld = null;
                }
            }
        }

        /// <summary>
        /// 请求数据刷新
        /// </summary>
        private void RefreshData(P3eBaseObject world)
        {
            // With no root, the tree, lists and grid keep their current content.
            if (world == null)
            {
                return;
            }
            p3ecTreeView.RootNode = world;
            
            // The lists follow the tree's CurrentNode after the new root is set, not the root
            // passed in.
            InitModelList(p3ecTreeView.CurrentNode);
        }

        /// <summary>
        /// 初始化模型列表
        /// </summary>
        private void InitModelList(P3eBaseObject obj)
        {
            // All four views are cleared and refilled from the tasks under obj. The task lists
            // show ShortName, while listBoxForModel later uses Name, the key that ShowModelList
            // matches on.
            CurTasksListBox.Items.Clear();
            listBoxForModel.Items.Clear();
            MilestoneListBox.Items.Clear();
            dataGridViewForTask.Rows.Clear();            

            System.Collections.Generic.IList<Task> list = new System.Collections.Generic.List<Task>();
            GetTaskList(list, obj);
            foreach (Task task in list)
            {
                CurTasksListBox.Items.Add(new PelretecItem
                    (task.ShortName, task));

                if (IsMilestone(task))
                {
                    MilestoneListBox.Items.Add(new PelretecItem(
                    task.ShortName, task));

                }

                // Values line up with the columns: the owner's ShortName under WBS, then the task
                // name and the target start and end.
                object[] row = {
                                task.Owner.ShortName,
                                task.ShortName,
                                task.Targetstartdate,
                                task.Targetenddate};
                dataGridViewForTask.Rows.Add(row);

            }
            // These are set after filling, so the grid has no blank new-row and rows can't be
            // deleted by the user.
            dataGridViewForTask.AllowUserToAddRows = false;
            dataGridViewForTask.AllowUserToDeleteRows = false;

            // This step narrows the tasks to those shown at the current time.
            UpdateModelList();
        }

        /// <summary>
        /// 获得项目的时间信息
        /// </summary>
        private DateTime GetCurTime()
        {
            return timeUserControl.CurDateTime;
        }

        /// <summary>
        /// 判断该作业是否为里程碑
        /// </summary>
        private bool IsMilestone(Task task)
        {
            return true;
        }

        /// <summary>
        /// 获得作业列表
        /// </summary>
        private void GetTaskList(System.Collections.Generic.IList<Task> list, P3eBaseObject obj)
        {
            // The tree is walked depth first in Subs order. A Task is added and its own Subs are
            // not visited. For example, a root holding node A with tasks t1 and t2, followed by
            // task t3, gives t1, t2, t3.
            if (obj == null)
            {
                return;
            }
            if (obj is Task)
            {
                list.Add(obj as Task);
                return;
            }
            foreach (P3eBaseObject child in obj.Subs)
            {
                GetTaskList(list, child);
            }
        }

        /// <summary>
        /// 获得世界节点
        /// </summary>
        private P3eBaseObject GetProjectRoot()
        {
            return m_ProjectBdManager.WBSWorld;
            
        }

        /// <summary>
        /// 显示当前项目的模型列表
        /// </summary>
        private void ShowModelList()
        {
            // Change-set example: m_HasModels {a, b} and a list of b and c give Leave {b}, Create
            // {c} and Remove {a}, and the new m_HasModels is {b, c}.
            m_LeaveModels.Clear();
            m_CreateModels.Clear();
            m_RemoveModels.Clear();

            //剔除该时刻开始的模型
            foreach (PelretecItem item in listBoxForModel.Items)
            {
                Task task = item.Tag as Task;
                String name = task.Name;
                if (m_HasModels.ContainsKey(name))
                {
                    //保持已有场景中的模型不变(删除的已移除)
                    if (!m_LeaveModels.ContainsKey(name))
                    {
                        m_LeaveModels.Add(name, name);
                    }
                    // Matched names are taken out of m_HasModels, so whatever remains after the
                    // loop is no longer listed and must be removed.
                    m_HasModels.Remove(name);
                }
                else if (!m_CreateModels.ContainsKey(name) && !m_LeaveModels.ContainsKey(name))
                {
                    // A name that appears twice in the list is added only once. After its first
                    // match it is in Leave or Create, so this check skips it.
                    m_CreateModels.Add(name, name);
                }
            }

            //已有模型需要移除(时间显示的模型不存在与该时间段)
            foreach (KeyValuePair<String, String> kvp in m_HasModels)
            {
                m_RemoveModels.Add(kvp.Key, kvp.Value);
            }

            //重构模型列表
            m_HasModels.Clear();
            // m_HasModels is rebuilt before any message is sent. Each failure path calls
            // RestoreHasModels to put back the set held before the call.
            foreach (KeyValuePair<String, String> kvp in m_LeaveModels)
            {
                m_HasModels.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<String, String> kvp in m_CreateModels)
            {
                m_HasModels.Add(kvp.Key, kvp.Value);
            }

            //发送显示消息
            try
            {
                Pelretec.FrameWork.Project activeProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
                if (activeProject == null)
                {
                    MessageBox.Show("当前程序没有项目,请确认已打开了项目!");
                    RestoreHasModels();
                    return;
                }
                // Task Names are looked up as node keys in the "DESI" module. A name with no node
                // is skipped from the message but stays recorded in m_HasModels.
                PersistAccessor pa = activeProject.OpenModule("DESI").Accessor;

                //发送需要移除的消息
                System.Collections.Generic.IList<NodeObject> removeList
                    = new System.Collections.Generic.List<NodeObject>();
                foreach (KeyValuePair<String, String> kvp in m_RemoveModels)
                {
                    NodeObject node = pa.Get(kvp.Key);
                    if (node != null)
                    {
                        removeList.Add(node);
                    }
                }
                // Removals are sent before inserts, and a message is only built when its list is
                // non-empty.
                if (removeList.Count > 0)
                {
                    Pelretec.Msg.Message removeMsg = new Pelretec.Msg.Message(PelretecEnum.MESSAGE_TYPE_PRIM,
                                    PelretecEnum.MODEL_REMOVE_CHILD);
                    removeMsg.AddParam(removeList);
                    removeMsg.Invoke();
                }

                //发送新增的消息
                System.Collections.Generic.IList<NodeObject> createList
                    = new System.Collections.Generic.List<NodeObject>();
                foreach (KeyValuePair<String, String> kvp in m_CreateModels)
                {
                    NodeObject node = pa.Get(kvp.Key);
                    if (node != null)
                    {
                        createList.Add(node);
                    }
                }
                if (createList.Count > 0)
                {
                    Pelretec.Msg.Message createMsg = new Pelretec.Msg.Message(PelretecEnum.MESSAGE_TYPE_PRIM,
                                            PelretecEnum.MODEL_INSERT_CHILD);
                    createMsg.AddParam(createList);
                    createMsg.Invoke();
                }
            }
            catch (Exception err)
            {
                RestoreHasModels();
                MessageBox.Show(err.Message);
                ErrorManager.Error(err);
            }
        }

        /// <summary>
        /// 恢复场景中原有的模型记录
        /// </summary>
        private void RestoreHasModels()
        {
            // Leave plus Remove is exactly the set m_HasModels held before ShowModelList ran, and
            // Create is left out. Using the earlier example, this gives back {a, b}.
            m_HasModels.Clear();
            foreach (KeyValuePair<String, String> kvp in m_LeaveModels)
            {
                m_HasModels.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<String, String> kvp in m_RemoveModels)
            {
                m_HasModels.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// 更新显示的模型列表
        /// </summary>
        private void UpdateModelList()
        {
            System.Collections.Generic.IList<Task> list = new System.Collections.Generic.List<Task>();
            // The list is built from the tree's CurrentNode. It does not need the node that
            // InitModelList was given.
            GetTaskList(list, p3ecTreeView.CurrentNode);
            listBoxForModel.Items.Clear();
            foreach (Task task in list)
            {
                if (ModelCanShown(task))
                {
                    listBoxForModel.Items.Add(new PelretecItem
                            (task.Name, task));
                }
            }
        }

        /// <summary>
        /// 检查模型是否可以显示
        /// </summary>
        private bool ModelCanShown(Task task)
        {
            // The comparison is strict: a task whose target end equals the current time is not
            // shown yet.
            return (task.Targetenddate < GetCurTime());
        }

        /// <summary>
        /// 当更新时间时
        /// </summary>
        private void UpdateTime(System.DateTime time)
        {
            // The settings are saved first, then the list is rebuilt for the new time. The scene
            // is only changed when real-time display is on.
            SaveTimeConfig();
            UpdateModelList();
            if (IsRealTimeShowModel())
            {
                ShowModelList();
            }
        }

        /// <summary>
        /// 保存时间的设置
        /// </summary>
        private void SaveTimeConfig()
        {
            TimeConfig cfg = P3eConfig.Instance.TimeConfig;
            cfg.StartDataTime = timeUserControl.StartDateTime;
            cfg.EndDataTime = timeUserControl.EndDateTime;
            cfg.CurDataTime = timeUserControl.CurDateTime;
            cfg.TimeSpan = timeUserControl.TimeSpan;
            cfg.TimeUnit = timeUserControl.TimeUnit;
        }

        /// <summary>
        /// 选中某个节点
        /// </summary>
        private void SelectNodeEvent(P3eBaseObject obj)
        {
            // Unlike a time change, a node selection does not save the time settings.
            InitModelList(obj);
            if (IsRealTimeShowModel())
            {
                ShowModelList();
            }
        }

        //工具栏操作
        private void LoginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoginProject();
            RefreshData(GetProjectRoot());
        }

        private void RefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This reconnects with the stored DbConfig, without showing the login dialog.
            m_ProjectBdManager.Refresh();
            RefreshData(GetProjectRoot());
        }
        //关闭窗口处理函数
        private void P3ecProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into a hide. The form and its m_HasModels record are
            // kept, so reopening it continues from the same scene state. Other close reasons close
            // the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        //显示操作处理函数
        private void checkBox_RealTimeShow_CheckedChanged(object sender, EventArgs e)
        {
            // While real-time display is on, the scene already follows every change, so the manual
            // button is disabled.
            this.button_ShowModel.Enabled = !this.checkBox_RealTimeShow.Checked;
        }

        private bool IsRealTimeShowModel()
        {
            return this.checkBox_RealTimeShow.Checked;
        }

        private void button_RealTimeShowModel_Click(object sender, EventArgs e)
        {
            if (!IsRealTimeShowModel())
            {
                ShowModelList();
            }
        }
        //结束
    }
}
