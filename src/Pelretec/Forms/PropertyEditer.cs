/*
 * A tool window that edits the properties of one or more project nodes in a PropertyGrid. It works
 * on clones, so changes reach the model only when they are committed. SetEditObject and
 * OnObjectActive both lead to SetEditObjectFinally, which settles any pending edits with a save
 * prompt, clones each node into m_editObjs and shows the clones in the grid. Grid edits mark the
 * editor dirty, and SaveChanges commits every original/clone pair through one MultiModifyOperate.
 * While visible, the editor listens to the active project's change event and reloads from the
 * originals when an edited node changes or is deleted. Following ObjectId properties builds a
 * back/forward history of referenced nodes, and a close by the user only hides the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using NodeChangeEvent = Pelretec.FrameWork.NodeChangeEvent;
using Pelretec.Msg;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Forms
{
    public partial class PropertyEditer : Form
    {
        /// <summary>
        /// Maps each original node to the clone shown in the grid; originals are the keys, so
        /// change notifications and commits are matched on them.
        /// </summary>
        protected Dictionary<NodeObject, NodeObject> m_editObjs = new Dictionary<NodeObject, NodeObject>();
        /// <summary>
        /// Starts true to match the checked lock button and menu item set up in
        /// InitializeComponent.
        /// </summary>
        protected bool m_bLockToCurrentNode = true;
        /// <summary>
        /// Set when an edited property carries RedrawWhenChanged, so that discarding the edits
        /// later redraws from the originals.
        /// </summary>
        protected bool m_bPropertyChangedRedraw;
        /// <summary>
        /// True while the grid holds edits that have not been committed; it drives the save prompts
        /// and the commit controls.
        /// </summary>
        protected bool m_bPropertyChanged;
        /// <summary>
        /// Guards against attaching the change handler twice, since VisibleChanged can fire
        /// repeatedly.
        /// </summary>
        private bool m_bAttached;
        public PropertyEditer()
        {
            InitializeComponent();
        }

        #region 编辑对象操作

        /// <summary>
        /// 属性编辑器编辑对象
        /// </summary>
        /// <param name="obj"></param>
        public void SetEditObject(NodeObject obj)
        {
            // A null node is ignored, leaving the current selection as it is.
            if (obj == null) return;
            List<NodeObject> objs = new List<NodeObject>();
            objs.Add(obj);
            SetEditObject(objs);
        }

        /// <summary>
        /// 属性编辑器编辑对象
        /// </summary>
        /// <param name="objs"></param>
        public void SetEditObject(IList<NodeObject> objs)
        {
            if (objs == null) return;
            // A new selection starts a fresh reference history; GotoRefrence and the back/forward
            // buttons call SetEditObjectFinally directly, so they keep it.
            ClearRefrenceNodes();
            SetEditObjectFinally(objs);
        }

        //外部接口，其他模块使用
        /// <summary>
        /// 节点激活时属性编辑器的反应
        /// </summary>
        /// <param name="obj"></param>
        public void OnObjectActive(NodeObject obj)
        {
            // Activations are ignored while the editor is hidden or unlocked, so the user can keep
            // editing one node while selecting others.
            if(LockToCurrentActive && Visible)
            {
                SetEditObject(obj);
            }
        }
        //外部接口，其他模块使用
        public void OnObjectActive(IList<NodeObject> nodes)
        {
            if (LockToCurrentActive && Visible)
            {
                SetEditObject(nodes);
            }
        }

        //外部接口，其他模块引用属性编辑器的接口
        public void GotoRefrence(ObjectId id)
        {
            // A null id or an empty selection gives nothing to resolve against.
            if(id == null || m_editObjs.Count==0)return;//当前无操作节点，退出

            Module moduleReferenced = null;//当前节点所在模块
            // Only the first edited node is looked at: its module is where the id is resolved.
            // Jumping is skipped when that node is the only one and already has the id.
            foreach(NodeObject node in m_editObjs.Keys)
            {
                if (m_editObjs.Count == 1 && node.Id == id)//当前节点即是该节点
                {
                    return;//退出
                }
                //获取当前节点所在模块
                moduleReferenced = node.GetModule();
                break;
            }

            try
            {
                // TryGetFromId throws rather than returning null, so a missing module or node ends
                // up in the message box below.
                NodeObject objReferenced = TryGetFromId(id, moduleReferenced);//该id引用的节点
                if (objReferenced != null)
                {
                    //把当前的引用添加到列表
                    AddRefrenceNode(objReferenced);
                    //把当前引用的节点复制到正在编辑列表中
                    SetEditObjectFinally(objReferenced);
                }
            }
            catch(Exception e)
            {
                // The failure is reported in a dialog titled with the id; the editor keeps its
                // current selection.
                MessageBox.Show(this, e.Message, "转到" + id.ToString(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Wraps one node for the list overload without clearing the reference history, which is
        /// what the history navigation needs.
        /// </summary>
        protected void SetEditObjectFinally(NodeObject obj)
        {
            List<NodeObject> objs = new List<NodeObject>();
            objs.Add(obj);
            SetEditObjectFinally(objs);
        }

        /// <summary>
        /// 属性编辑器属性被修改，未提交到模型数据库时编辑其他节点属性时会有提示的反应.
        /// </summary>
        protected void SetEditObjectFinally(IList<NodeObject> objs)
        {
            //属性已被修改，未提交到模型数据库的情况
            if(m_bPropertyChanged)
            {
                // The flag is cleared before the prompt. If SaveChanges below triggers a change
                // notification, OnPropertyChanged then sees no pending edits and does not ask
                // again. Cancel keeps the edits, so they are marked pending again.
                m_bPropertyChanged = false;     //重置为未修改状态

                // Yes commits the old clones before they are replaced; No drops them.
                DialogResult r = AskSave();     //询问是否保存所有更改
                if (r == DialogResult.Cancel)
                {
                    m_bPropertyChanged = true;
                    return;                     //放弃处理属性节点
                }
                else if (r == DialogResult.Yes)
                {
                    SaveChanges();              //保存所有更改
                }
                else if (m_bPropertyChangedRedraw)  //当前修改需更新图形显示
                {
                    // The clones were previewed by GrphicUpdate(true) when edited, so dropping
                    // them redraws the originals. The title shows a progress text for the
                    // duration.
                    m_bPropertyChangedRedraw = false;   //更新之，重置为不需更新
                    string strTextBackup = this.Text;
                    this.Text = "正在更新图形显示...";
                    GrphicUpdate(false);
                    this.Text = strTextBackup;
                }
            }

            //正常情况的代码操作
            object[] objectParameter = new object[objs.Count];
            // The grid receives only clones, so edits there never touch the originals until
            // SaveChanges copies them over.
            m_editObjs.Clear();
            for(int i = 0; i < objs.Count; ++i)
            {
                objectParameter[i] = objs[i].Clone() as NodeObject;
                m_editObjs[objs[i]] = objectParameter[i] as NodeObject;
            }
            this.m_propertyGrid.SelectedObjects = objectParameter;

            //显示正在编辑的所有属性节点信息到标题栏
            if (objs.Count == 1)
            {
                // Keeps the text before the first double space, e.g. "Pdmax属性编辑器  Pipe1 " becomes
                // "Pdmax属性编辑器", then appends the new node name or node count.
                this.Text = this.Text.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries)[0];
                this.Text += string.Format("  {0} ", objs[0].GetNavigationName());
            }
            else
            {
                this.Text = this.Text.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries)[0];
                this.Text += string.Format("  当前编辑{0}个节点", objs.Count);
            }

            // A fresh selection has no pending edits, so the dirty marker and the commit controls
            // are reset.
            SetEditorState(1);
        }

        /// <summary>
        /// 更新图形
        /// </summary>
        /// <param name="isMirror"></param>
        private void GrphicUpdate(bool isMirror)
        {
            // Sends one redraw message per edited node, with the clone to preview unsaved values
            // (true) or the original to restore the saved look (false).
            foreach (NodeObject key in m_editObjs.Keys)
            {
                if (isMirror)
                {
                    (new Message(EditorMsgId.PROPERTY_CHANGED, EditorMsgParam.PROPERTY_CHANGED_REDRAW))
                        .AddParam(m_editObjs[key]).Invoke();
                }
                else
                {
                    (new Message(EditorMsgId.PROPERTY_CHANGED, EditorMsgParam.PROPERTY_CHANGED_REDRAW))
                        .AddParam(key).Invoke();
                }
            }
        }

        private void PropertyEditer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into a hide; other close reasons skip this block
            // and let the form close.
            if (e.CloseReason == CloseReason.UserClosing)    //用户主动关闭是隐藏
            {
                if (m_bPropertyChanged)             //属性已被修改，未提交到模型数据库的情况
                {
                    m_bPropertyChanged = false;     //重置为未修改状态

                    DialogResult r = AskSave();     //询问是否保存所有更改
                    if (r == DialogResult.Cancel)
                    {
                        // Cancel keeps the form open with its edits, still marked pending.
                        m_bPropertyChanged = true;
                        e.Cancel = true;
                        return;                     //放弃关闭
                    }
                    else if (r == DialogResult.Yes)
                    {
                        SaveChanges();              //保存所有更改
                    }
                    else if (m_bPropertyChangedRedraw)  //当前修改需更新图形显示
                    {
                        m_bPropertyChangedRedraw = false;   //更新之，重置为不需更新
                        GrphicUpdate(false);
                    }
                }
                //隐藏操作，防止销毁后在autocad里面无法再出现
                e.Cancel = true;
                Hide();

                //回到AutoCAD程序窗口
                MessageCenter.Instance.SendMessage(new Message("SetFocusToAutoCAD"));
            }
        }
        #endregion

        /// <summary>
        /// Yes, No or Cancel; callers treat Cancel as "abort", Yes as "commit" and No as "discard".
        /// </summary>
        protected DialogResult AskSave()
        {
            return MessageBox.Show(this, "节点的属性已经被修改，保存更改吗？", "保存修改",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The setter keeps the button check state, the menu check state and the tooltip in step
        /// with the flag.
        /// </summary>
        public bool LockToCurrentActive
        {
            get { return m_bLockToCurrentNode; }
            set
            {
                m_bLockToCurrentNode = value;
                m_tSBtnLockToCurrent.Checked = value;
                锁定当前节点CToolStripMenuItem.Checked = value;
                m_tSBtnLockToCurrent.ToolTipText = "锁定为当前模块活动节点" + (m_bLockToCurrentNode ? "[锁定]" : "");
            }
        }
        /// <summary>
        /// Also wired to the form's own Click event in InitializeComponent.
        /// </summary>
        private void m_tSBtnLockToCurrent_Click(object sender, EventArgs e)
        {
            LockToCurrentActive = !m_bLockToCurrentNode;
        }

        /// <summary>
        /// Every value change marks the editor dirty, whether or not a redraw is needed.
        /// </summary>
        private void m_propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            SetEditorState(-1);

            //读取属性是否具有更新图形特性值
            bool bRedraw = e.ChangedItem.PropertyDescriptor.Attributes.Contains(
                new Pelretec.PropertyEditor.Attributes.RedrawWhenChanged());
            // Checks whether the changed property's descriptor carries the RedrawWhenChanged
            // attribute.
            if (bRedraw)
            {
                //节点参数已更新，标记需要更新图形
                m_bPropertyChangedRedraw = true;  //未处理关联性，设置为需更新图形

                GrphicUpdate(true);         //其他管道编辑器更新图形
            }

        }

        /// <summary>
        /// A negative value marks edits as pending, a positive value clears them, and zero changes
        /// nothing.
        /// </summary>
        protected void SetEditorState(int nState)
        {
            if(nState < 0)
            {
                m_bPropertyChanged = true;      //启动可提交修改
                m_tSBtnCommit.Enabled = true;
                提交更改UToolStripMenuItem.Enabled = true;
                // Adds at most one trailing "*"; an empty title also gets one.
                if (Text.Equals("") || Text[Text.Length - 1] != '*')
                    Text += "*";
            }
            else if(nState > 0)
            {
                m_bPropertyChanged = false;     //去掉可提交修改
                this.m_bPropertyChangedRedraw = false;
                m_tSBtnCommit.Enabled = false;
                提交更改UToolStripMenuItem.Enabled = false;
                // TrimEnd removes every trailing "*", not just one.
                Text = Text.TrimEnd('*');
            }
        }

        private void m_tSBtnCommit_Click(object sender, EventArgs e)
        {
            SaveChanges();
        }

        /// <summary>
        /// Commits each original with its edited clone as one multi-node modification; exceptions
        /// are logged and shown rather than rethrown.
        /// </summary>
        protected void SaveChanges()
        {
            try
            {
                MultiModifyOperate operation = new MultiModifyOperate();
                foreach (KeyValuePair<NodeObject, NodeObject> pair in m_editObjs)
                {
                    // The grid edits attributes only: the copy takes the node's children as they
                    // are now, so the commit keeps those made or removed since the copy was taken.
                    pair.Value.SubObjects = pair.Key.SubObjects.Clone();
                    operation.Add(pair.Key, pair.Value, true);
                }
                // The pending state is cleared before the commit, so if ModifyMultiNode raises a
                // change notification, OnPropertyChanged reloads without asking about losing
                // edits.
                SetEditorState(1);              //保存后设置为无修改状态

                // With nothing being edited there is no operation to commit.
                if (m_editObjs.Count > 0)
                {
                    CommonTransInterface.ModifyMultiNode(operation);
                }
                return;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);          //修改失败
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Acts on the first edited node only; nothing happens if its module or the module owner's
        /// main form is null.
        /// </summary>
        private void m_tSBtnGotoNavigation_Click(object sender, EventArgs e)
        {
            foreach(NodeObject node in m_editObjs.Keys)
            {
                Module module = node.GetModule();
                if (module==null || module.Owner.MainForm == null)
                    break;

                bool config = LockToCurrentActive;
                // The field is set directly rather than through LockToCurrentActive, so the UI
                // does not flicker. Any OnObjectActive call made during the navigation is ignored,
                // and the previous setting is restored afterwards.
                m_bLockToCurrentNode = false;

                module.Owner.MainForm.ShowNavigation(PelretecEnumConverter.FromString(module.Name));

                (new Message(EditorMsgId.PROPERTY_CHANGED, EditorMsgParam.PROPERTY_CHANGED_GOTO_NAVIGATION)).AddParam(node).Invoke();
                m_bLockToCurrentNode = config;
                break;
            }
        }

        #region 属性栏操作函数
        /// <summary>
        /// Subscribes OnPropertyChanged to the active project's change event; called when the form
        /// becomes visible.
        /// </summary>
        public void AttachPropertyChangedEvent()
        {
            if(!m_bAttached)
            {
                m_bAttached = true;
                Application.Instance().ActiveProject.ChangedEvent.Attach(
                new NodeChangeEvent.NotifyNodeChanged(this.OnPropertyChanged));
            }
        }

        /// <summary>
        /// Unsubscribes only if subscribed, matching AttachPropertyChangedEvent.
        /// </summary>
        public void DettachPropertyChangedEvent()
        {
            if(m_bAttached)
            {
                m_bAttached = false;
                Application.Instance().ActiveProject.ChangedEvent.Dettach(
                    new NodeChangeEvent.NotifyNodeChanged(OnPropertyChanged));
            }
        }

        /// <summary>
        /// Works out whether any edited node was deleted or changed, and if so reloads the editor
        /// from the remaining originals.
        /// </summary>
        protected virtual void OnPropertyChanged(NodeChangeEvent.NodeChangedEventType eventType,
            IList<NodeObject> list)
        {
            bool bRepair = false;
            //保证属性编辑器同程序可以正常运行并可以处理一些意外错误
            if (eventType == NodeChangeEvent.NodeChangedEventType.Deleted)
            {
                // Deleted keys are collected first, because removing entries while enumerating
                // m_editObjs.Keys would throw.
                IList<NodeObject> nodesDeleted = new List<NodeObject>();
                foreach (NodeObject key in m_editObjs.Keys)
                {
                    if (list.Contains(key))
                        nodesDeleted.Add(key);
                }

                foreach (NodeObject key in nodesDeleted)
                {
                    m_editObjs.Remove(key);
                    bRepair = true;
                }                
            }

            // A change to any edited node also triggers a reload, not only a deletion.
            foreach (NodeObject key in list)
            {
                if (m_editObjs.ContainsKey(key))
                {
                    bRepair = true;
                }
            }

            //需要修改属性编辑器状态
            if (bRepair)
            {
                // If every edited node was deleted, this list is empty and the editor ends up
                // showing no object with the title "当前编辑0个节点".
                List<NodeObject> objs = new List<NodeObject>();
                foreach (NodeObject key in m_editObjs.Keys)
                {
                    objs.Add(key);
                }
                OnPropertyChanged(objs);
            }
        }

        /// <summary>
        /// Reloads the given originals into the grid, first asking whether to drop the pending
        /// edits.
        /// </summary>
        private void OnPropertyChanged(IList<NodeObject> srcNodes)
        {
            if (m_bPropertyChanged)
            {
                string str = "属性编辑器正在编辑的节点的属性已在其它地方被修改。\n如果载入修改后的值，" +
                    "当前的属性修改会丢失。\n\n要载入吗？";
                DialogResult r = MessageBox.Show(this, str, "Pdmax属性编辑器·属性已更改",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // Answering No keeps the clones and the pending edits, and the external change is
                // not loaded. Otherwise the edits are discarded, so the reload does not ask to save
                // them.
                if (r == DialogResult.No)
                {
                    return;
                }
                m_bPropertyChanged = false;
            }
            // SetEditObject below clears and rebuilds m_editObjs with its own clones and also
            // clears the reference history.
            m_editObjs.Clear();
            if (srcNodes != null)
            {
                foreach (NodeObject key in srcNodes)
                {
                    m_editObjs.Add(key, key.Clone() as NodeObject);
                }
            }

            //修改
            SetEditObject(srcNodes);
            // Ensures a clean state even when SetEditObject returned early for a null list.
            SetEditorState(1);
        }
        #endregion

        /// <summary>
        /// Listening only while visible keeps a hidden editor from reacting to project changes.
        /// </summary>
        private void PropertyEditer_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                AttachPropertyChangedEvent();
            }
            else
            {
                DettachPropertyChangedEvent();
            }
        }

        #region 引用操作
        //当前引用队列
        private List<NodeObject> m_listRefrenceNodes = new List<NodeObject>();
        /// <summary>
        /// History of nodes visited by following references; index 0 is the node being edited when
        /// the first jump was made.
        /// </summary>
        protected List<NodeObject> RefrenceNodes
        {
            get { return m_listRefrenceNodes; }
        }
        /// <summary>
        /// Position of the shown node in the history; -1 means the history is empty.
        /// </summary>
        private int m_uCurrentRefrence = -1;

        /// <summary>
        /// Records a jump. Example: editing A and jumping to B gives [A, B] with index 1, which
        /// enables the back controls.
        /// </summary>
        private void AddRefrenceNode(NodeObject node)
        {
            if (m_editObjs.Count != 1) //当前没有属性节点操作
                return;

            foreach(NodeObject obj in m_editObjs.Keys)
            {
                // The starting node is added only when the history is empty, so later jumps just
                // append.
                if (RefrenceNodes.Count != 0) break;
                RefrenceNodes.Add(obj);
                break;
            }

            RefrenceNodes.Add(node);
            m_uCurrentRefrence = RefrenceNodes.Count - 1;
            if(m_uCurrentRefrence >= 1)
            {
                m_tSBtnLastRef.Enabled = true;
                m_tsMItemLast.Enabled = true;
            }
        }

        /// <summary>
        /// Resets the history and disables the back and forward controls, in both the toolbar and
        /// the menu.
        /// </summary>
        private void ClearRefrenceNodes()
        {
            RefrenceNodes.Clear();
            m_uCurrentRefrence = -1;
            m_tSBtnLastRef.Enabled = false;
            m_tSBtnNextRef.Enabled = false;
            m_tsMItemLast.Enabled = false;
            m_tsMItemNext.Enabled = false;
        }

        /// <summary>
        /// Resolves the id through the module's owner and throws with a readable message if the
        /// module or the node is missing.
        /// </summary>
        private NodeObject TryGetFromId(ObjectId id, Module module)
        {
            if (module == null)
            {
                throw new Exception("获取所在的模块或工程失败！");
            }

            NodeObject node = module.Owner.Get(id);
            if (node == null)
            {
                throw new Exception("找不到应用'" + id.ToString() + "'，该id引用的节点可能已被删除！");
            }
            return node;
        }

        /// <summary>
        /// Opens the module named by the enum in the active project and looks the id up through its
        /// Accessor; throws if the module cannot be opened.
        /// </summary>
        private NodeObject FindNodeInModule(PelretecEnum module, ObjectId id)
        {
            Project project = Application.Instance().ActiveProject;
            string strModuleName = PelretecEnumConverter.ToString(module);
            Module openedModule = project.OpenModule(strModuleName);
            if (openedModule == null)
            {
                throw new Exception("打开模块" + strModuleName + "失败！");
            }
            return openedModule.Accessor.Get(id);
        }
        #endregion

        /// <summary>
        /// Steps back one entry. Example: with [A, B, C] at index 2, one click loads B and a second
        /// loads A and disables the back controls.
        /// </summary>
        private void m_tSBtnLastRef_Click(object sender, EventArgs e)
        {
            --m_uCurrentRefrence;
            m_tSBtnNextRef.Enabled = true;
            m_tsMItemNext.Enabled = true;

            if (m_uCurrentRefrence <= 0)
            {
                m_tsMItemLast.Enabled = false;
                m_tSBtnLastRef.Enabled = false;
            }
            if(m_uCurrentRefrence >= 0 && m_uCurrentRefrence <= RefrenceNodes.Count - 1)
            {
                SetEditObjectFinally(this.RefrenceNodes[m_uCurrentRefrence]);   
            }
        }

        /// <summary>
        /// Steps forward one entry and disables the forward controls on reaching the last entry.
        /// </summary>
        private void m_tSBtnNextRef_Click(object sender, EventArgs e)
        {
            ++m_uCurrentRefrence;
            m_tSBtnLastRef.Enabled = true;
            m_tsMItemLast.Enabled = true;

            if (m_uCurrentRefrence >= RefrenceNodes.Count-1)
            {
                m_tSBtnNextRef.Enabled = false;
                m_tsMItemNext.Enabled = false;
            }
            if (m_uCurrentRefrence >= 0 && m_uCurrentRefrence <= RefrenceNodes.Count - 1)
            {
                SetEditObjectFinally(this.RefrenceNodes[m_uCurrentRefrence]);
            }
        }

        /// <summary>
        /// Follows the selected grid item only if it is an ObjectId property holding an ObjId above
        /// zero.
        /// </summary>
        private void m_tSBtnGotoRef_Click(object sender, EventArgs e)
        {
            if (m_propertyGrid.SelectedGridItem != null)
            {
                Type refType = m_propertyGrid.SelectedGridItem.PropertyDescriptor.PropertyType;
                if(refType == typeof(ObjectId))
                {
                    ObjectId objId = m_propertyGrid.SelectedGridItem.Value as ObjectId;
                    if (objId != null && objId.ObjId > 0)
                    {
                        GotoRefrence(objId);
                    }
                }
            }
        }

        private void m_tSMenuItemGotoRefrence_Click(object sender, EventArgs e)
        {
            m_tSBtnGotoRef_Click(sender, e);
        }

        /// <summary>
        /// The goto-reference controls are enabled only while an ObjectId property is selected.
        /// </summary>
        private void m_propertyGrid_SelectedGridItemChanged(object sender, 
            SelectedGridItemChangedEventArgs e)
        {
            bool bEnable = false;
            if(e.NewSelection!=null && e.NewSelection.PropertyDescriptor!=null &&
                e.NewSelection.PropertyDescriptor.PropertyType == typeof(ObjectId))
                bEnable = true;

            m_tSBtnGotoRef.Enabled = bEnable;
            m_tSMenuItemGotoRefrence.Enabled = bEnable;
        }

        //隐藏工具栏
        private void 工具栏TToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the check and uses it as the toolbar's visibility.
            工具栏TToolStripMenuItem.Checked = !工具栏TToolStripMenuItem.Checked;
            this.toolStrip1.Visible = 工具栏TToolStripMenuItem.Checked;
        }

        //转到导航栏
        private void 展开收缩ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shares the toolbar button's navigation logic.
            m_tSBtnGotoNavigation_Click(sender, e); //转到导航栏
        }

        private void 锁定当前节点CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle as the toolbar button.
            LockToCurrentActive = !m_bLockToCurrentNode;
        }

        private void 提交更改UToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveChanges();//提交更改
        }

        private void 关闭CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //隐藏当前窗体
            FormClosingEventArgs fc = new FormClosingEventArgs(CloseReason.UserClosing, true);
            // Calls the closing handler directly with UserClosing, so the save prompt and the hide
            // happen without the form itself being closed.
            PropertyEditer_FormClosing(sender, fc); //关闭属性栏
        }

        private void m_tsMItemLast_Click(object sender, EventArgs e)
        {
            m_tSBtnLastRef_Click(sender, e);
        }

        private void m_tsMItemNext_Click(object sender, EventArgs e)
        {
            m_tSBtnNextRef_Click(sender, e);
        }
        //鼠标进入时激活
        private void MouseEnterToThis(object sender, EventArgs e)
        {
            // Wired to the menu and toolbar MouseEnter events, so hovering over them activates the
            // window.
            Activate();
        }

        /// <summary>
        /// Requests the help display through a message rather than opening anything here.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            (new Message("ShowHelp")).Invoke();
        }
    }
}
