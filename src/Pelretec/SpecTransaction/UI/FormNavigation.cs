/*
 * Shows a docked navigation tree over the open project's catalogue module. It has four fixed roots
 * whose tags also hold the user's current section, spec, component world and bolt table, and these
 * are mirrored into ApplicationService.ConfigService. RefreshTreeView rebuilds the roots and their
 * first-level children from the module root, saving and restoring expanded and selected nodes
 * around the rebuild, while BeforeExpand fills placeholder children on demand. A right-click
 * context menu builds its Create submenu from the selected node's type, create and edit actions
 * run through ComboMultiTransaction, and the module's command manager undo/redo event enables the
 * toolbar buttons and refreshes the tree unless a refresh is already running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.ClassRelation;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Propcon.PropconDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 用于导航元件库（目录树）结构的导航窗口。
    /// </summary>
    public class FormNavigation : FormEventHandler
    {
        #region 成员声明

        /// <summary>
        /// Payload stored in TreeNode.Tag for every node this form builds except the lazy-load
        /// placeholder, whose Tag stays null.
        /// </summary>
        private class TreeNodeTag
        {
            /// <summary>
            /// The domain object the node stands for; on the four roots it is the current item
            /// instead, and may be null when none is chosen.
            /// </summary>
            public NodeObject TheObject;
            /// <summary>
            /// Decides whether the context menu's Create item is enabled for this node. Component
            /// world, bolt table, section and spec nodes are built with false, while catalogue and
            /// Spwl nodes keep the default true.
            /// </summary>
            public bool CanCreateSub = true;

            public TreeNodeTag(NodeObject obj)
            {
                TheObject = obj;
            }

            public TreeNodeTag(NodeObject obj, bool canCreateSub)
            {
                TheObject = obj;
                CanCreateSub = canCreateSub;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 实例化一个目录导航窗口实例。
        /// </summary>
        public FormNavigation()
        {
            this.InitializeComponent();
            // The context menu must exist before RefreshTreeView runs, because every tree node it
            // builds is given m_treeNodeMenu.
            this.InitializeTreeNodeContextMenu();
            // Subscribed for the form's lifetime; the handler decides for itself whether the
            // closed project is the one shown here.
            Pelretec.FrameWork.Application.Instance().ProjectClosed += new EventHandler(this.FormCataNavigation_ProjectClosed);
        }
        #endregion

        #region FormCataNavigation_ProjectClosed
        /// <summary>
        /// Resets the form when its own project is no longer open. It drops the module, clears the
        /// four current items through their setters so ConfigService and the root labels follow,
        /// empties the tree and resets the main window title.
        /// </summary>
        private void FormCataNavigation_ProjectClosed(object sender, EventArgs e)
        {
            try
            {
                // CurrentProject comes from m_module, so a form that never loaded a module has
                // nothing to reset.
                if (this.CurrentProject == null)
                {
                    return;
                }
                // Checked by name and type because the event carries no project; if the project
                // shown here is still open, the tree is left as it is.
                if (!Pelretec.FrameWork.Application.Instance().IsProjectOpened(this.CurrentProject.Name, this.CurrentProject.Type))
                {
                    this.m_module = null;
                    this.CurrentProp = null;
                    this.CurrentSect = null;
                    this.CurrentSpec = null;
                    this.CurrentBlta = null;
                    ApplicationService.ConfigService.CurrentProject = null;
                    // The setters above run while the roots are still in the tree; clearing the
                    // nodes afterwards leaves the root fields on detached nodes until the next
                    // RefreshTreeView recreates them.
                    this.Tree.Nodes.Clear();
                    ApplicationService.WriteMessage(WriteType.eMainFormTital, InfoType.eCommon, "Pelretec 数据库工具");
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        #endregion

        #region CurrentSect、CurrentSpec、CurrentProp、CurrentBlta

        /// <summary>
        /// 获取或设置当前的元件节点
        /// </summary>
        public Pelretec.FrameWork.NodeObject CurrentSect
        {
            // Returns the object stored in the section root's tag, or null before the first
            // refresh and whenever the tag is not a TreeNodeTag.
            get
            {
                if (this.m_rootCata == null || !(this.m_rootCata.Tag is TreeNodeTag))
                {
                    return null;
                }

                TreeNodeTag tag = (TreeNodeTag)this.m_rootCata.Tag;
                return tag.TheObject;
            }
            set
            {
                // Requires RefreshTreeView to have created m_rootCata. The new tag keeps
                // CanCreateSub at its default true, and the label, ConfigService and output
                // message are all updated, so assigning null is how the current section is
                // cleared.
                this.m_rootCata.Tag = new TreeNodeTag(value);
                this.m_rootCata.Text = value == null ? "元件-当前: (未指定)" : string.Format("元件-当前: {0}", value.Name);
                // Because of the as cast, a value that is not a Section still shows on the root
                // label while ConfigService receives null.
                ApplicationService.ConfigService.CurrentSect = value as Pelretec.Catalogue.CatalogueDomain.Section;

                ApplicationService.WriteMessage(string.Format("当前元件节点被设置为: {0}", value != null ? value.Name : "未指定"));
            }
        }

        /// <summary>
        /// 获取或设置当前的等级节点
        /// </summary>
        public Pelretec.FrameWork.NodeObject CurrentSpec
        {
            get
            {
                if (this.m_rootSpec == null || !(this.m_rootSpec.Tag is TreeNodeTag))
                {
                    return null;
                }

                TreeNodeTag tag = (TreeNodeTag)this.m_rootSpec.Tag;
                return tag.TheObject;
            }
            set
            {
                this.m_rootSpec.Tag = new TreeNodeTag(value);
                this.m_rootSpec.Text = value == null ? "等级-当前: (未指定)" : string.Format("等级-当前: {0}", value.Name);
                // Same pattern as CurrentSect on the spec root; ConfigService only receives the
                // value when it is a Spec, otherwise null.
                ApplicationService.ConfigService.CurrentSpec = value as Pelretec.Catalogue.CatalogueDomain.Spec;

                ApplicationService.WriteMessage(string.Format("当前等级节点被设置为: {0}", value != null ? value.Name : "未指定"));
            }
        }

        /// <summary>
        /// 获取或设置当前的特性节点
        /// </summary>
        public Pelretec.FrameWork.NodeObject CurrentProp
        {
            get
            {
                if (this.m_rootProp == null || !(this.m_rootProp.Tag is TreeNodeTag))
                {
                    return null;
                }

                TreeNodeTag tag = (TreeNodeTag)this.m_rootProp.Tag;
                return tag.TheObject;
            }
            set
            {
                this.m_rootProp.Tag = new TreeNodeTag(value);
                this.m_rootProp.Text = value == null ? "特性-当前: (未指定)" : string.Format("特性-当前: {0}", value.Name);
                // ConfigService only receives a ComponentWorld; any other object is still shown on
                // the property root but stored in the config as null.
                ApplicationService.ConfigService.CurrentProp = value as Pelretec.Propcon.PropconDomain.ComponentWorld;

                ApplicationService.WriteMessage(string.Format("当前特性节点被设置为: {0}", value != null ? value.Name : "未指定"));
            }
        }

        /// <summary>
        /// 获取或设置当前的螺栓表节点
        /// </summary>
        public Pelretec.FrameWork.NodeObject CurrentBlta
        {
            get
            {
                if (this.m_rootBlta == null || !(this.m_rootBlta.Tag is TreeNodeTag))
                {
                    return null;
                }

                TreeNodeTag tag = (TreeNodeTag)this.m_rootBlta.Tag;
                return tag.TheObject;
            }
            set
            {
                this.m_rootBlta.Tag = new TreeNodeTag(value);
                this.m_rootBlta.Text = value == null ? "螺栓-当前: (未指定)" : string.Format("螺栓-当前: {0}", value.Name);
                // ConfigService only receives a BoltTable; any other object is still shown on the
                // bolt root but stored in the config as null.
                ApplicationService.ConfigService.CurrentBlta = value as Pelretec.Catalogue.CatalogueDomain.BoltTable;

                ApplicationService.WriteMessage(string.Format("当前螺栓节点被设置为: {0}", value != null ? value.Name : "未指定"));
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TreeView m_treeView;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ToolStripButton m_tSBtnUndo;
        private ToolStripButton m_tSBtnRedo;

        /// <summary>
        /// 当前被编辑的工程
        /// </summary>
        private Module m_module;

        /// <summary>
        /// The four fixed top-level nodes, recreated by each RefreshTreeView. Their tags carry the
        /// current section, spec, component world and bolt table, which the Current properties read
        /// and write.
        /// </summary>
        private TreeNode m_rootCata, m_rootSpec, m_rootProp, m_rootBlta;

        //记录树上展开部分的节点，以备刷新后恢复
        private List<TreeNode> m_expandedNodes = new List<TreeNode>();
        /// <summary>
        /// Node selected when SaveTreeViewStatus last ran; RecoverTreeViewStatus reselects the
        /// matching node in the rebuilt tree.
        /// </summary>
        private TreeNode m_lastSelection;

        #region
        /// <summary>
        /// Designer layout: the tree fills the form below the toolbar and is wired to double-click
        /// (set the current item and open an editor), mouse click (right-click selection) and
        /// BeforeExpand (lazy loading). Undo and redo start disabled until
        /// CommandManager_UndoRedoStatus is first called for a loaded module.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNavigation));
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnUndo = new System.Windows.Forms.ToolStripButton();
            this.m_tSBtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_treeView
            // 
            this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeView.HideSelection = false;
            this.m_treeView.Location = new System.Drawing.Point(0, 25);
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.ShowNodeToolTips = true;
            this.m_treeView.Size = new System.Drawing.Size(199, 348);
            this.m_treeView.TabIndex = 0;
            this.m_treeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_treeView_MouseDoubleClick);
            this.m_treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_treeView_MouseClick);
            this.m_treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeView_BeforeExpand);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.m_tSBtnUndo,
            this.m_tSBtnRedo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(199, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.ToolTipText = "刷新为当前工程内容";
            this.toolStripButton1.Click += new System.EventHandler(this.m_btnRefreshProject_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tSBtnUndo
            // 
            this.m_tSBtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnUndo.Enabled = false;
            this.m_tSBtnUndo.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnUndo.Image")));
            this.m_tSBtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnUndo.Name = "m_tSBtnUndo";
            this.m_tSBtnUndo.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnUndo.ToolTipText = "撤销上次数据库修改";
            this.m_tSBtnUndo.Click += new System.EventHandler(this.m_tSBtnUndo_Click);
            // 
            // m_tSBtnRedo
            // 
            this.m_tSBtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnRedo.Enabled = false;
            this.m_tSBtnRedo.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnRedo.Image")));
            this.m_tSBtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnRedo.Name = "m_tSBtnRedo";
            this.m_tSBtnRedo.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnRedo.ToolTipText = "重做上次数据库修改";
            this.m_tSBtnRedo.Click += new System.EventHandler(this.m_tSBtnRedo_Click);
            // 
            // FormNavigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 373);
            this.Controls.Add(this.m_treeView);
            this.Controls.Add(this.toolStrip1);
            this.DockableAreas = (Pelretec.Windows.Forms.DockAreas.DockLeft | Pelretec.Windows.Forms.DockAreas.DockRight | Pelretec.Windows.Forms.DockAreas.Float);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCataNavigation";
            this.ShowHint = Pelretec.Windows.Forms.DockState.DockLeft;
            this.TabText = "类型导航";
            this.Text = "类型导航";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region SaveTreeViewStatus、RecoverTreeViewStatus

        /// <summary>
        /// Captures the selection and the deepest expanded paths before RefreshTreeView clears the
        /// tree; afterwards the saved TreeNode objects are only read for their tags and indexes.
        /// </summary>
        private void SaveTreeViewStatus()
        {
            this.m_lastSelection = this.CurrentSelectionT;

            this.m_expandedNodes.Clear();
            // Walks each top-level node; GetExpandedNodeList keeps only the deepest nodes on each
            // expanded path.
            foreach (TreeNode tn in this.Tree.Nodes)
            {
                this.GetExpandedNodeList(tn, this.m_expandedNodes);
            }
        }

        /// <summary>
        /// Replays the saved state on the rebuilt tree by object identity rather than by node
        /// instance, since the saved nodes belong to the cleared tree.
        /// </summary>
        private void RecoverTreeViewStatus()
        {
            foreach (TreeNode tn in this.m_expandedNodes)
            {
                TreeNodeTag tag = tn.Tag as TreeNodeTag;
                if (tag != null)
                {
                    // Nodes with an object are found again with BrowseTo, which selects them, and
                    // the selection is then expanded, which may run BeforeExpand. A root's
                    // TheObject is its current item, so a root with a current item is restored by
                    // browsing to that item's node rather than to the root.
                    if (tag.TheObject != null)
                    {
                        this.BrowseTo(tag.TheObject);
                        if (this.CurrentSelectionT != null)
                        {
                            this.CurrentSelectionT.Expand();
                        }
                    }
                    else
                    {
                        // Roots with no current item are matched by position among the top-level
                        // nodes, with bounds checked; for example, a saved spec root at index 1
                        // expands Tree.Nodes[1].
                        int ind = tn.Index;
                        if (ind >= 0 && ind < this.Tree.Nodes.Count)
                        {
                            this.Tree.Nodes[ind].Expand();
                        }
                    }
                }
            }

            // Selection is restored last so it overrides the selections BrowseTo made while
            // re-expanding nodes.
            if (this.m_lastSelection != null)
            {
                TreeNodeTag tag = this.m_lastSelection.Tag as TreeNodeTag;
                if (tag != null)
                {
                    if (tag.TheObject != null)
                    {
                        this.BrowseTo(tag.TheObject);
                    }
                    else
                    {
                        // Same positional fallback as above for a saved root that had no current
                        // item.
                        int ind = this.m_lastSelection.Index;
                        if (ind >= 0 && ind < this.Tree.Nodes.Count)
                        {
                            this.Tree.SelectedNode = this.Tree.Nodes[ind];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects a node when it is a leaf or expanded and removes any ancestor already
        /// collected, so only the deepest nodes on expanded paths remain. Collapsed nodes with
        /// children, including those holding only the placeholder, are skipped with their subtrees.
        /// Example: root expanded, with catalogue A expanded over sections S1 and S2. The root is
        /// added, then removed when A is added; A is then removed when S1 is added, and S1 and S2
        /// both stay.
        /// </summary>
        private void GetExpandedNodeList(TreeNode root, List<TreeNode> nodes)
        {
            if (root.Nodes.Count == 0 || root.IsExpanded)
            {
                for (TreeNode parent = root.Parent; parent != null; parent = parent.Parent)
                {
                    if (nodes.Contains(parent))
                    {
                        nodes.Remove(parent);
                    }
                }

                nodes.Add(root);
                foreach (TreeNode sub in root.Nodes)
                {
                    this.GetExpandedNodeList(sub, nodes);
                }
            }
        }
        #endregion
        #endregion

        #region 属性

        /// <summary>
        /// 获取用于导航的 Tree 控件
        /// </summary>
        protected TreeView Tree
        {
            get
            {
                return this.m_treeView;
            }
        }

        /// <summary>
        /// 获取当前选中的节点对象
        /// </summary>
        public NodeObject CurrentSelection
        {
            // Resolves the selected node's object from either a bare NodeObject tag or a
            // TreeNodeTag. The untagged placeholder and an empty selection both give null, and a
            // selected root gives its current item.
            get
            {
                TreeNode tn = this.Tree.SelectedNode;
                if (tn != null)
                {
                    if (tn.Tag is NodeObject)
                    {
                        return (NodeObject)tn.Tag;
                    }
                    else if (tn.Tag is TreeNodeTag)
                    {
                        TreeNodeTag tag = (TreeNodeTag)tn.Tag;
                        return tag.TheObject;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// 获取当前选中的节点
        /// </summary>
        public TreeNode CurrentSelectionT
        {
            get
            {
                return this.Tree.SelectedNode;
            }
        }

        /// <summary>
        /// 获取当前被编辑的工程
        /// </summary>
        public Project CurrentProject
        {
            // Null until RefreshTreeView has loaded a module, and again after the project-closed
            // handler clears m_module.
            get
            {
                if (this.m_module != null)
                {
                    return this.m_module.Owner;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取一个值，指示当前选中的节点是否为根节点
        /// </summary>
        public bool IsRootSelected
        {
            get
            {
                TreeNode tn = this.CurrentSelectionT;
                if (tn == null)
                {
                    return false;
                }

                // Compared by reference, so only the four nodes created by the latest refresh
                // count as roots.
                return tn == this.m_rootBlta || tn == this.m_rootCata || tn == this.m_rootProp || tn == this.m_rootSpec;
            }
        }

        #region GetNodeCreateMenuItem
        /// <summary>
        /// 根据给定的元件类型获取创建节点菜单项。
        /// </summary>
        /// <param name="strGType">组件类型。</param>
        /// <returns>返回的菜单项对象。</returns>
        private ToolStripMenuItem GetNodeCreateMenuItem(string strGType)
        {
            return this.GetNodeCreateMenuItem(strGType, null);
        }

        /// <summary>
        /// 根据给定的元件类型以及描述获取创建节点菜单项。
        /// </summary>
        /// <param name="strGType">组件类型。</param>
        /// <param name="strDes">菜单描述。</param>
        /// <returns>返回的菜单项对象。</returns>
        private ToolStripMenuItem GetNodeCreateMenuItem(string strGType, string strDes)
        {
            // A null or empty type code throws ArgumentException, which the callers' catch blocks
            // report.
            if (strGType == null || strGType == string.Empty)
            {
                throw new ArgumentException("获取创建菜单项：类型字符串不能为空！");
            }

            // One cached item per type code: the description only matters the first time a code is
            // requested, and later calls get the existing item whatever description they pass.
            if (m_dicGTypeToMenuItem.ContainsKey(strGType))
            {
                return this.m_dicGTypeToMenuItem[strGType];
            }

            if (strDes == null || strDes == string.Empty)
            {
                // Example: for "SECT" the label becomes the name ClassRelationManager gives that
                // type, followed by "(SECT)".
                strDes = ClassRelationManager.Instance.GetNameByType(strGType);
                strDes = strDes + "(" + strGType + ")";
            }

            ToolStripMenuItem item = new ToolStripMenuItem(strDes);
            // The type code travels in Tag so that the shared itemCreateNode_Click handler can
            // pass it to OnCreate.
            item.Tag = strGType;
            item.Click += new EventHandler(this.itemCreateNode_Click);

            this.m_dicGTypeToMenuItem.Add(strGType, item);

            return item;
        }

        #endregion

        #endregion


        #region 树形菜单相关方法和成员。
        /// <summary>
        /// Cache of Create submenu items keyed by type code, filled by GetNodeCreateMenuItem and
        /// never cleared, so each code's item and handler are created once per form.
        /// </summary>
        private Dictionary<string, ToolStripMenuItem> m_dicGTypeToMenuItem = new Dictionary<string, ToolStripMenuItem>();

        /// <summary>
        /// 树上右击显示的上下文菜单
        /// </summary>
        private ContextMenuStrip m_treeNodeMenu;

        private ToolStripMenuItem m_menuItemEdit;//编辑节点
        private ToolStripMenuItem m_menuItemCreate;//创建节点
        private ToolStripMenuItem m_menuItemDelete;//删除节点
        private ToolStripMenuItem m_menuItemBrowseTo;//定位到导航栏

        /// <summary>
        /// 初始化树上右击显示的上下文菜单
        /// </summary>
        private void InitializeTreeNodeContextMenu()
        {
            m_menuItemCreate = new ToolStripMenuItem("创建(&C)");
            // A dummy entry gives the Create item a submenu so that DropDownOpening fires; that
            // handler replaces it with the real entries before the submenu opens.
            m_menuItemCreate.DropDownItems.Add(new ToolStripMenuItem("看不到我"));
            m_menuItemCreate.DropDownOpening += new EventHandler(this.m_menuItemCreate_DropDownOpening);

            m_menuItemEdit = new ToolStripMenuItem("编辑(&E)");
            m_menuItemEdit.Click += new EventHandler(this.itemEdit_Click);

            m_menuItemDelete = new ToolStripMenuItem("删除(&D)");
            m_menuItemDelete.Click += new EventHandler(this.itemDelete_Click);

            m_menuItemBrowseTo = new ToolStripMenuItem("定位到导航栏(&B)");
            m_menuItemBrowseTo.ToolTipText = "定位选定节点到Pdmax导航栏";
            m_menuItemBrowseTo.Click += new EventHandler(this.m_menuItemBrowseTo_Click);

            this.m_treeNodeMenu = new ContextMenuStrip();
            // Opening re-evaluates which items are enabled each time the menu shows, based on the
            // selection at that moment.
            this.m_treeNodeMenu.Opening += new CancelEventHandler(this.m_treeNodeMenu_Opening);

            this.m_treeNodeMenu.Items.Add(m_menuItemCreate);
            this.m_treeNodeMenu.Items.Add(new ToolStripSeparator());
            this.m_treeNodeMenu.Items.Add(m_menuItemEdit);
            this.m_treeNodeMenu.Items.Add(m_menuItemDelete);
            this.m_treeNodeMenu.Items.Add(m_menuItemBrowseTo);
        }

        /// <summary>
        /// 右键菜单显示时，根据当前被选中的节点，初始化菜单项的是否可以使用
        /// </summary>
        private void m_treeNodeMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // On a root, Create is offered and Edit is not. On a node with an object, Edit is
                // offered and Create follows the tag's CanCreateSub. With no object, both are off.
                if (this.IsRootSelected)
                {
                    this.m_menuItemEdit.Enabled = false;
                    this.m_menuItemCreate.Enabled = true;
                }
                else if (this.CurrentSelection != null)
                {
                    TreeNode tn = this.CurrentSelectionT;

                    this.m_menuItemEdit.Enabled = true;

                    // The direct cast requires the selected node's tag to be a TreeNodeTag, as it
                    // is for every tagged node this form builds.
                    TreeNodeTag tag = (TreeNodeTag)tn.Tag;
                    this.m_menuItemCreate.Enabled = tag.CanCreateSub;
                }
                else
                {
                    this.m_menuItemEdit.Enabled = false;
                    this.m_menuItemCreate.Enabled = false;
                }

                // Browse-to needs an object; on a root that is the current item, so the entry is
                // off for a root without one.
                this.m_menuItemBrowseTo.Enabled = this.CurrentSelection != null;
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// 创建菜单显示时，动态添加创建的二级菜单项
        /// </summary>
        private void m_menuItemCreate_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilds the Create submenu only when the kind of selection changes, remembering in
            // m_menuItemCreate.Tag what it was last built for.
            try
            {
                if (this.IsRootSelected)
                {
                    // Each root offers one top-level type: the section root CATA, the spec root
                    // SPWL, the property root CMPW and the bolt root BLTA.
                    string gtype = null;
                    if (this.CurrentSelectionT == this.m_rootCata)
                    {
                        gtype = "CATA";
                    }
                    else if (this.CurrentSelectionT == this.m_rootSpec)
                    {
                        gtype = "SPWL";
                    }
                    else if (this.CurrentSelectionT == this.m_rootProp)
                    {
                        gtype = "CMPW";
                    }
                    else if (this.CurrentSelectionT == this.m_rootBlta)
                    {
                        gtype = "BLTA";
                    }
                    else
                    {
                        this.m_menuItemCreate.Tag = null;
                        this.m_menuItemCreate.DropDownItems.Clear();
                    }

                    if (gtype != null)
                    {
                        // The "_" suffix keeps a root's cache key apart from a node type. For
                        // example, the spec root stores "SPWL_" and offers SPWL creation, while a
                        // selected Spwl node stores "SPWL" and offers the six SPEC kinds.
                        string strTag = gtype + "_";
                        if (!strTag.Equals(this.m_menuItemCreate.Tag))
                        {
                            this.m_menuItemCreate.DropDownItems.Clear();
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem(gtype));

                            this.m_menuItemCreate.Tag = gtype + "_";
                        }
                    }
                }
                else if (this.CurrentSelection != null)
                {
                    // A non-root node keys the cache on its object's Type; only CATA and SPWL get
                    // entries, and other types end with the "(无)" entry.
                    string strType = this.CurrentSelection.Type;
                    if (!strType.Equals(this.m_menuItemCreate.Tag))
                    {
                        this.m_menuItemCreate.Tag = strType;
                        this.m_menuItemCreate.DropDownItems.Clear();

                        #region component
                        // A catalogue node offers SECT creation.
                        if (strType == "CATA")
                        {
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SECT"));
                        }
                        else if (strType == "SPWL")
                        {
                            // Each dotted code carries the spec purpose after the dot, which
                            // OnCreate splits off; for example, SPEC.PIPE gives a Spec with
                            // Purpose PIPE.
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SPEC.PIPE", "管道等级(PIPE)"));
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SPEC.NOZZ", "管嘴等级(NOZZ)"));
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SPEC.BOLT", "螺栓等级(BOLT)"));
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SPEC.INSU", "隔热等级(INSU)"));
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SPEC.TRAC", "伴热等级(TRAC)"));
                            this.m_menuItemCreate.DropDownItems.Add(this.GetNodeCreateMenuItem("SPEC.CORR", "防腐等级(CORR)"));
                        }
                        #endregion
                    }
                }
                else
                {
                    this.m_menuItemCreate.Tag = null;
                    this.m_menuItemCreate.DropDownItems.Clear();
                }

                // An empty submenu gets a text-only entry with no click handler so something is
                // displayed. Because the cache key is unchanged, a later selection of the same
                // kind skips the rebuild and keeps that entry.
                if (this.m_menuItemCreate.DropDownItems.Count == 0)
                {
                    this.m_menuItemCreate.DropDownItems.Add("(无)");
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        #region 上下文菜单处理方法
        /// <summary>
        /// Edits the selected object through OnEdit; nothing happens when the selection has no
        /// object.
        /// </summary>
        private void itemEdit_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject node = this.CurrentSelection;
                if (node != null)
                {
                    this.OnEdit(node);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void itemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject node = this.CurrentSelection;
                if (node != null)
                {
                    // Deletes the selected object from its Owner through CommonTransInterface; a
                    // selection without an object does nothing.
                    CommonTransInterface.DeleteNodeFromParent(node, node.Owner, false);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void itemCreateNode_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                // The type code set by GetNodeCreateMenuItem, for example "SPEC.PIPE"; the "(无)"
                // entry has no handler and never reaches here.
                string gtype = (string)item.Tag;

                // OnCreate returns null when the user cancels its dialog, in which case nothing is
                // executed or reported.
                ComboMultiTransaction trans = this.OnCreate(gtype);
                if (trans != null)
                {
                    // The transaction is executed here, not in OnCreate. Only eSeccessful counts
                    // as success, and any other result is reported as a failure.
                    ComboMultiTransaction.ExecuteResulte result = trans.Execute();
                    if (result == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                    {
                        ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("新建 '{0}'成功！", gtype));
                    }
                    else
                    {
                        ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("创建'{0}'失败，信息请查看Pdmax日志记录。 '", gtype));
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }


        private void m_menuItemBrowseTo_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject node = this.CurrentSelection;
                // Requires an object with an accessor; the main form is reached through the
                // accessor's owner chain.
                if (node != null && node.Accessor != null)
                {
                    //调用主窗口的定位方法
                    node.Accessor.Owner.Owner.MainForm.Browse(node);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        #endregion

        #endregion

        #region 节点编辑

        #region 默认编辑
        /// <summary>
        /// Chooses an editor by runtime type: Spec and Section go to their own routines, BoltTable
        /// opens the bolt table page, and any other type opens nothing.
        /// </summary>
        protected void ShowEditor(NodeObject node)
        {
            if (node is Spec)
            {
                this.ShowEditorForSPEC((Spec)node);
            }
            else if (node is Section)
            {
                this.ShowEditorForSECT((Section)node);
            }
            else if (node is BoltTable)
            {
                ApplicationService.ShowPage(typeof(FormBoltTableEditor));
            }
        }

        /// <summary>
        /// 为元件显示编辑器。
        /// </summary>
        /// <param name="sect">待编辑的元件。</param>
        protected void ShowEditorForSECT(Section sect)
        {
            // A null section opens nothing.
            if (sect == null)
            {
                return;
            }

            // Pages are chosen in priority order: categories present, then material section, then
            // detail section, and otherwise the category editor.
            List<Category> cates = ConfigService.GetCateList(sect, null);
            if (cates.Count > 0)
            {
                ApplicationService.ShowPage(typeof(FormCateEditor));
                return;
            }

            if (CurrentConfigService.GetMaterialSections().Contains(sect))
            {
                ApplicationService.ShowPage(typeof(FormMTextSectionEditor));
                return;
            }

            if (CurrentConfigService.GetDetailSections().Contains(sect))
            {
                ApplicationService.ShowPage(typeof(FormDTextSectionEditor));
                return;
            }

            ApplicationService.ShowPage(typeof(FormCateEditor));
        }

        /// <summary>
        /// 为规格册显示编辑器。
        /// </summary>
        /// <param name="spec">待编辑的规格册。</param>
        protected void ShowEditorForSPEC(Spec spec)
        {
            // Insulation specs skip both dialogs. Trace and corrosion specs are edited in their
            // own modal dialogs and return without opening a page.
            if (!spec.IsType(PelretecEnum.specINSUL))
            {
                // 当规格册类型等于伴热等级类型时弹出对话框。
                if (spec.IsType(PelretecEnum.specTRACE))
                {
                    this.ShowEditorForTracSpec(spec);
                    return;
                }

                // 当规格册类型等于防腐等级类型时弹出对话框。
                if (spec.IsType(PelretecEnum.specCORR))
                {
                    this.ShowEditorForCorrSpec(spec);
                    return;
                }
            }

            // Otherwise, pages are opened according to which reference lists ConfigService holds,
            // and the spec editor page is opened after them in every case.
            if (ApplicationService.ConfigService.AllCateReferSpec != null && ApplicationService.ConfigService.AllCateReferSpec.Count > 0)
            {
                ApplicationService.ShowPage(typeof(FormCateEditor));
            }

            if (ApplicationService.ConfigService.AllBlisReferSpec != null && ApplicationService.ConfigService.AllBlisReferSpec.Count > 0)
            {
                ApplicationService.ShowPage(typeof(FormBoltTableEditor));
            }

            ApplicationService.ShowPage(typeof(FormSpecEditor));
        }
        #endregion

        #region 防腐等级编辑
        /// <summary>
        /// Edits a corrosion spec through its Spco sub-object, whose MaterialText holds the inner
        /// and outer text and whose Detailtext holds the inner and outer layer counts.
        /// </summary>
        private void ShowEditorForCorrSpec(Spec spec)
        {
            FormCreateCossSPEC dlg = new FormCreateCossSPEC();
            dlg.Text = "编辑 防腐等级";
            dlg.SpecName = spec.Name;

            // 防腐等级必须含有 SPCO
            Spco spco = null;
            // Only the first Spco among the sub-objects is used.
            foreach (NodeObject obj in spec.SubObjects)
            {
                if (obj is Spco)
                {
                    spco = (Spco)obj;
                    break;
                }
            }

            // Without the Spco or either linked text, the dialog cannot be filled, so an error is
            // written and no dialog appears.
            if (spco == null || spco.Detailtext == null || spco.MaterialText == null)
            {
                ApplicationService.WriteMessageToOutputForm(InfoType.eDatabaseError, string.Format("{0}(ID{1})数据错误，无法编辑！", spec.GetNavigationName(), spec.Id));
                return;
            }

            dlg.MTextInner = spco.MaterialText.Xtext;
            dlg.MTextOutter = spco.MaterialText.Ytext;
            int innerLayer = 0;
            int OutterLayer = 0;
            // Layer counts are stored as text; an unparsable value shows as 0 in the dialog.
            int.TryParse(spco.Detailtext.Rtext, out innerLayer);
            int.TryParse(spco.Detailtext.Stext, out OutterLayer);
            dlg.LayerInner = innerLayer;
            dlg.LayerOutter = OutterLayer;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // 创建修改事务
                Spec newSpec = (Spec)spec.Clone();
                // Changes are made on clones of the spec and both texts; the live objects are only
                // passed to the modify operation as the originals.
                newSpec.Name = dlg.SpecName;
                MaterialText tTypeMtext = (MaterialText)spco.MaterialText.Clone();
                tTypeMtext.Xtext = dlg.MTextInner;
                tTypeMtext.Ytext = dlg.MTextOutter;
                DetailText dText = (DetailText)spco.Detailtext.Clone();
                // Layer counts go back as text; for example, 2 becomes "2".
                dText.Rtext = dlg.LayerInner.ToString();
                dText.Stext = dlg.LayerOutter.ToString();

                // Each Add pairs a live object with its edited clone.
                MultiModifyOperate multiOp = new MultiModifyOperate();
                multiOp.Add(spec, newSpec, false);
                multiOp.Add(spco.Detailtext, dText, false);
                multiOp.Add(spco.MaterialText, tTypeMtext, false);

                // All three modifications are wrapped in one ComboMultiTransaction, so a single
                // Execute call applies them.
                ComboMultiTransaction comboMulOp = new ComboMultiTransaction();
                comboMulOp.Add(multiOp);

                ComboMultiTransaction.ExecuteResulte result = comboMulOp.Execute();

                // The result goes to the output form only, naming the spec by navigation name and
                // Id.
                string str = string.Format("修改{0}(ID{1})", spec.GetNavigationName(), spec.Id);
                str += result == ComboMultiTransaction.ExecuteResulte.eSeccessful ? "成功！" : "失败！";

                ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, str);
            }
        }
        #endregion

        #region 伴热等级编辑
        /// <summary>
        /// Edits a trace spec, whose pipe bore and pipe count live only in Description as
        /// "&lt;bore&gt;x&lt;count&gt;".
        /// </summary>
        private void ShowEditorForTracSpec(Spec spec)
        {
            FormCreateTraceSpec dlg = new FormCreateTraceSpec();
            dlg.Text = "编辑 伴热等级";
            dlg.SpecName = spec.Name;

            if (spec.Description != null)
            {
                // Either x or X separates the two numbers; for example, "15X2" gives bore 15 and
                // count 2.
                string[] PipeBoreCountArr = spec.Description.Split(new char[] { 'x', 'X' });
                // Any other number of parts, such as "15x2x3", leaves the dialog defaults, and
                // each number is applied only when it parses.
                if (PipeBoreCountArr.Length == 2)
                {
                    int boreSize = 0;
                    int count = 0;
                    if (int.TryParse(PipeBoreCountArr[0], out boreSize))
                    {
                        dlg.PipeBore = boreSize;
                    }
                    if (int.TryParse(PipeBoreCountArr[1], out count))
                    {
                        dlg.PipeCount = count;
                    }
                }
            }

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Spec Spec = (Spec)spec.Clone();
                Spec.Name = dlg.SpecName;
                // Description is always rewritten with a lowercase x; for example, bore 15 and
                // count 2 give "15x2".
                Spec.Description = string.Format("{0}x{1}", dlg.PipeBore, dlg.PipeCount);

                ComboMultiTransaction comboMult = new ComboMultiTransaction();
                // A single modify pair of the original and the edited clone, executed at once.
                comboMult.AddModify(spec, Spec);
                ComboMultiTransaction.ExecuteResulte result = comboMult.Execute();

                string str = string.Format("修改{0}(ID{1})", spec.GetNavigationName(), spec.Id);
                str += result == ComboMultiTransaction.ExecuteResulte.eSeccessful ? "成功！" : "失败！";

                ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, str);
            }
        }
        #endregion

        /// <summary>
        /// Edits a clone in the generic single-node editor and commits only when the user confirms
        /// and the dialog reports a modification, so a cancelled or unchanged dialog writes
        /// nothing.
        /// </summary>
        protected void OnEdit(NodeObject obj)
        {
            NodeObject editObj = (NodeObject)obj.Clone();

            FormSingleNodeEditor dlg = new FormSingleNodeEditor();
            dlg.SetEdition(editObj);
            dlg.Text = "编辑 " + obj.GetNavigationName();
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.IsEditionModified)
            {
                ComboMultiTransaction CMT = new ComboMultiTransaction();
                CMT.AddModify(obj, editObj);
                ComboMultiTransaction.ExecuteResulte code = CMT.Execute();
                if (code == ComboMultiTransaction.ExecuteResulte.eSeccessful)
                {
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("修改'{0}(ID{1})'成功！", obj.GetNavigationName(), obj.Id));
                    // Requires the edited node to still be selected; its label is reset from the
                    // object's navigation name after the transaction succeeds.
                    this.CurrentSelectionT.Text = obj.GetNavigationName();
                }
                else
                {
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, string.Format("修改'{0}(ID{1})'失败，信息请查看日志。", obj.GetNavigationName(), obj.Id));
                }
            }
        }

        #endregion

        #region 节点创建

        /// <summary>
        /// Builds, but does not execute, the transaction that creates an object of the given type
        /// code. The object goes under the selection, or under the module root when a root is
        /// selected, and null is returned on cancel.
        /// </summary>
        protected ComboMultiTransaction OnCreate(string strGType)
        {
            // 首先检查创建的是否为 规格册
            string[] gltype = strGType.Split(new char[] { '.' });

            // Only the part before the dot selects the class: "SPEC.CORR" creates a SPEC instance
            // with gltype[1] = "CORR", while "SECT" yields a single part.
            NodeObject newObj = NodeObject.CreateInstance(gltype[0]);

            NodeObject owner = this.CurrentSelection;
            // A root's object is only its current item, so top-level objects are created directly
            // under the module root.
            if (this.IsRootSelected)
            {
                owner = this.m_module.Root;
            }

            if (newObj is Spec)
            {
                Spec newSpec = (Spec)newObj;

                // A code that creates a Spec must include a purpose after the dot, because
                // gltype[1] is read here. Purpose INSU gets Question TEMP, and every other purpose
                // gets TYPE.
                newSpec.Purpose = gltype[1];
                newSpec.Question = newSpec.Purpose == "INSU" ? "TEMP" : "TYPE";
                newSpec.Bltmethod = "NEW";

                return this.CreateSpec(newSpec, owner);
            }

            return this.CreateDefault(newObj, owner);
        }

        /// <summary>
        /// Shows the generic editor on the new object before it has an owner; OK yields a create
        /// transaction placing it under owner, and Cancel yields null.
        /// </summary>
        private ComboMultiTransaction CreateDefault(NodeObject newObj, NodeObject owner)
        {
            FormSingleNodeEditor dlg = new FormSingleNodeEditor();
            dlg.SetEdition(newObj);
            dlg.Text = string.Format("创建 {0}", ClassRelationManager.Instance.GetNameByType(newObj.Type));

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                ComboMultiTransaction CMT = new ComboMultiTransaction();
                CMT.AddCreated(newObj, owner);

                return CMT;
            }

            return null;
        }

        /// <summary>
        /// 继续创建规格册
        /// </summary>
        /// <param name="newSpec"></param>
        /// <param name="owner"></param>
        private ComboMultiTransaction CreateSpec(Spec newSpec, NodeObject owner)
        {
            // IsType picks the dialog: corrosion and trace specs get dedicated dialogs, and every
            // other spec gets the generic editor.
            if (newSpec.IsType(PelretecEnum.specCORR))//当新创建的规格册为防腐等级类型时弹出对话框。
            {
                FormCreateCossSPEC formCse = new FormCreateCossSPEC();
                formCse.Text = "新建 防腐等级";
                if (formCse.ShowDialog(this) == DialogResult.OK)
                {
                    newSpec.Name = formCse.SpecName;
                    if (newSpec.Name == null || newSpec.Name == string.Empty)
                    {
                        // An empty name is generated from the inner text and inner layer count;
                        // for example, inner text EP with 2 layers gives "/CEPx2".
                        newSpec.Name = string.Format("/C{0}x{1}", formCse.MTextInner, formCse.LayerInner);
                    }
                    // The spec gets three sub-objects created by type code and filled from the
                    // dialog.
                    Spco spco = NodeObject.CreateInstance("SPCO") as Spco;
                    MaterialText materialText = NodeObject.CreateInstance("SMTE") as MaterialText;
                    DetailText detailtext = NodeObject.CreateInstance("SDTE") as DetailText;
                    materialText.Xtext = formCse.MTextInner;
                    materialText.Ytext = formCse.MTextOutter;
                    detailtext.Rtext = formCse.LayerInner.ToString();
                    detailtext.Stext = formCse.LayerOutter.ToString();
                    newSpec.AddSub(spco);
                    newSpec.AddSub(materialText);
                    newSpec.AddSub(detailtext);
                    // The spec is attached to owner and given Ids before any transaction exists,
                    // because the Spco refers to the two texts by Id.
                    owner.AddSub(newSpec);
                    owner.Accessor.BuildObjectsId(newSpec);
                    // These links read the Ids assigned by BuildObjectsId just above, so this
                    // order must be kept.
                    spco.Matxt = materialText.Id;
                    spco.Detref = detailtext.Id;

                    // The already attached subtree is handed to one create operation with IsImport
                    // and SaveOnly set, unlike the other creation paths, which use AddCreated.
                    MultiCreateOperate multiCreateOp = new MultiCreateOperate();
                    multiCreateOp.IsImport = true;
                    multiCreateOp.SaveOnly = true;
                    multiCreateOp.Add(newSpec, owner);

                    ComboMultiTransaction comboMulOper = new ComboMultiTransaction();
                    comboMulOper.Add(multiCreateOp);

                    return comboMulOper;
                }

                // Cancelling returns null; at this point the Spec instance has not been attached
                // to anything.
                return null;
            }

            // 当新创建的规格册为伴热等级类型时弹出对话框。
            if (newSpec.IsType(PelretecEnum.specTRACE))
            {
                FormCreateTraceSpec dlg = new FormCreateTraceSpec();
                dlg.Text = "新建 伴热等级";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    newSpec.Name = dlg.SpecName;
                    // Description keeps bore and count as "<bore>x<count>", the format
                    // ShowEditorForTracSpec parses back.
                    newSpec.Description = string.Format("{0}x{1}", dlg.PipeBore, dlg.PipeCount);
                    if (newSpec.Name == null || newSpec.Name.Trim() == string.Empty)
                    {
                        // A blank or whitespace-only name becomes "/T<bore>x<count>"; for example,
                        // "/T15x2".
                        newSpec.Name = string.Format("/T{0}x{1}", dlg.PipeBore, dlg.PipeCount);
                    }

                    ComboMultiTransaction comboMultiTransaction = new ComboMultiTransaction();
                    comboMultiTransaction.AddCreated(newSpec, owner);
                    return comboMultiTransaction;
                }

                return null;
            }

            // 默认对话框。
            return this.CreateDefault(newSpec, owner);
        }
        #endregion

        #region FormEventHandler 重写

        /// <summary>
        /// 首次加载窗口激发的事件
        /// </summary>
        protected override void OnFirstLoad()
        {
            // The first display builds the tree; later rebuilds come from the refresh button and
            // from command manager status events.
            this.RefreshTreeView();
        }

        /// <summary>
        /// 刷新导航栏
        /// </summary>
        public void RefreshTreeView()
        {
            // Rebuilds the whole tree from the active project's catalogue module, keeping the
            // user's expansion, selection and current items where they still exist.
            try
            {
                // While this flag is set, CommandManager_UndoRedoStatus does not refresh, which
                // stops the initial status call below from re-entering this method.
                this.IsUpdataing = true;

                this.Tree.BeginUpdate();

                #region 刷新树 ==>

                // Must run before Nodes.Clear, while the old nodes and their tags are still
                // present.
                this.SaveTreeViewStatus();

                this.Tree.Nodes.Clear();
                Pelretec.FrameWork.Project proj = Pelretec.FrameWork.Application.Instance().ActiveProject;
                // Returning here still runs the finally block, leaving an empty tree with the
                // updating flag switched off.
                if (proj == null)
                {
                    ApplicationService.WriteMessage("获取当前活动工程失败，可能当前没有工程被打开！");
                    return;
                }

                Pelretec.FrameWork.Module module = proj.OpenModule(Pelretec.FrameWork.Module.CataModule);
                if (module == null)
                {
                    ApplicationService.WriteMessage(string.Format("获取当前工程'{0}'的元件库模块失败！", proj.Name));
                    return;
                }

                // Switching to another module clears the four current items and detaches from the
                // old command manager before the new one is attached below.
                if (this.m_module != null && this.m_module != module)
                {
                    // 退出当前工程后，将当前元件、等级、特性节点置为null
                    this.CurrentSect = null;
                    this.CurrentSpec = null;
                    this.CurrentProp = null;
                    this.CurrentBlta = null;

                    this.m_module.CommandManager.UndoRedoStatus -= new CommonTransaction.CommandManager.UndoRedoEventDelegate(this.CommandManager_UndoRedoStatus);
                    this.m_module = null;
                }

                if (this.m_module == null)
                {
                    // On the first load of a module, its project is published to ConfigService and
                    // the title is set. The handler is then subscribed to undo/redo status and
                    // called once so the toolbar buttons match the current history, and
                    // IsUpdataing keeps that call from refreshing.
                    this.m_module = module;
                    Pelretec.FrameWork.Project currProj = this.m_module.Owner;
                    //第一次进入全局化当前工程
                    ApplicationService.ConfigService.CurrentProject = currProj;
                    ApplicationService.WriteMessage(WriteType.eMainFormTital, InfoType.eCommon, "Pdmax数据库工具 - " + currProj.ToString());
                    //第一次进入时，获取库模板module绑定undoRedo事件
                    this.m_module.CommandManager.UndoRedoStatus += new CommonTransaction.CommandManager.UndoRedoEventDelegate(this.CommandManager_UndoRedoStatus);
                    //初始化一次CommandManager状态
                    this.CommandManager_UndoRedoStatus(module.CommandManager.CanRedo(), module.CommandManager.CanUndo());
                }

                // Read before the root fields are reassigned below, because the getters read the
                // tags of the old roots; after a module change these are all null.
                NodeObject cs = this.CurrentSect, cp = this.CurrentSpec, cps = this.CurrentProp, cb = this.CurrentBlta;

                // The order here fixes the roots' indexes (sections 0, specs 1, properties 2,
                // bolts 3), which RecoverTreeViewStatus relies on for roots without a current
                // item.
                this.Tree.Nodes.AddRange(new TreeNode[] {
                    this.m_rootCata = new TreeNode(string.Format("元件-当前: {0}", cs == null ? "(未指定)" : cs.Name)),
                    this.m_rootSpec = new TreeNode(string.Format("等级-当前: {0}", cp == null ? "(未指定)" : cp.Name)),
                    this.m_rootProp = new TreeNode(string.Format("特性-当前: {0}", cps == null ? "(未指定)" : cps.Name)),
                    this.m_rootBlta = new TreeNode(string.Format("螺栓-当前: {0}", cb == null ? "(未指定)" : cb.Name)),
                });

                // A new image list is created on every refresh, and all four roots share one icon.
                this.Tree.ImageList = PelretecTreeView.CreateImageList();
                int treeImageIndex = PelretecTreeView.GetIconImageIndex("CATAWorld");
                this.m_rootCata.ImageIndex = this.m_rootCata.SelectedImageIndex = treeImageIndex;
                this.m_rootSpec.ImageIndex = this.m_rootSpec.SelectedImageIndex = treeImageIndex;
                this.m_rootProp.ImageIndex = this.m_rootProp.SelectedImageIndex = treeImageIndex;
                this.m_rootBlta.ImageIndex = this.m_rootBlta.SelectedImageIndex = treeImageIndex;

                this.m_rootCata.ContextMenuStrip = this.m_treeNodeMenu;
                this.m_rootSpec.ContextMenuStrip = this.m_treeNodeMenu;
                this.m_rootProp.ContextMenuStrip = this.m_treeNodeMenu;
                this.m_rootBlta.ContextMenuStrip = this.m_treeNodeMenu;

                // The current items are carried over into the new roots' tags, with CanCreateSub
                // left true.
                this.m_rootCata.Tag = new TreeNodeTag(cs);
                this.m_rootSpec.Tag = new TreeNodeTag(cp);
                this.m_rootProp.Tag = new TreeNodeTag(cps);
                this.m_rootBlta.Tag = new TreeNodeTag(cb);

                // Only direct children of the module root are listed. Each goes under the root
                // matching its class, and objects of any other class are skipped.
                foreach (NodeObject catalogue in module.Root.SubObjects)
                {
                    if (catalogue is Pelretec.Catalogue.CatalogueDomain.Catalogue)
                    {
                        TreeNode node = new TreeNode(catalogue.GetNavigationName());
                        node.ImageIndex = node.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(catalogue.Type);
                        node.Tag = new TreeNodeTag(catalogue);
                        // A set Lock flag gives the node a single untagged placeholder child so it
                        // shows an expander, which BeforeExpand later replaces with real children.
                        // Without the flag, the node has no children here and cannot be expanded.
                        if (catalogue.Lock)
                        {
                            node.Nodes.Add(new TreeNode("node-sub"));
                        }
                        m_rootCata.Nodes.Add(node);

                        node.ContextMenuStrip = this.m_treeNodeMenu;
                    }
                    else if (catalogue is Spwl)
                    {
                        TreeNode node = new TreeNode(catalogue.GetNavigationName());
                        node.ImageIndex = node.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(catalogue.Type);
                        node.Tag = new TreeNodeTag(catalogue);
                        if (catalogue.Lock)
                        {
                            node.Nodes.Add(new TreeNode("node-sub"));
                        }
                        m_rootSpec.Nodes.Add(node);

                        node.ContextMenuStrip = this.m_treeNodeMenu;
                    }
                    else if (catalogue is ComponentWorld)
                    {
                        TreeNode node = new TreeNode(catalogue.GetNavigationName());
                        node.ImageIndex = node.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(catalogue.Type);
                        // Component worlds get no children in the tree and cannot create
                        // sub-objects.
                        node.Tag = new TreeNodeTag(catalogue, false);
                        m_rootProp.Nodes.Add(node);

                        node.ContextMenuStrip = this.m_treeNodeMenu;
                    }
                    else if (catalogue is BoltTable)
                    {
                        TreeNode node = new TreeNode(catalogue.GetNavigationName());
                        node.ImageIndex = node.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(catalogue.Type);
                        // Bolt tables are likewise leaves that cannot create sub-objects.
                        node.Tag = new TreeNodeTag(catalogue, false);
                        m_rootBlta.Nodes.Add(node);

                        node.ContextMenuStrip = this.m_treeNodeMenu;
                    }
                }

                #endregion <==

                // Restores expansion and selection only after all nodes exist, so BrowseTo can
                // find them.
                this.RecoverTreeViewStatus();

                ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eCommon, string.Format("当前被编辑的工程为：{0}", this.m_module != null ? this.m_module.Owner.Name : "(空)"));

                // 设置当前项为 null
                if (cs != null && !cs.Owner.SubObjects.Contains(cs)) this.CurrentSect = null;
                // Any current item no longer in its owner's SubObjects is cleared through its
                // setter, which also resets its root label and ConfigService.
                if (cp != null && !cp.Owner.SubObjects.Contains(cp)) this.CurrentSpec = null;
                if (cps != null && !cps.Owner.SubObjects.Contains(cps)) this.CurrentProp = null;
                if (cb != null && !cb.Owner.SubObjects.Contains(cb)) this.CurrentBlta = null;
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                // Always resets the flag and closes BeginUpdate, including after an early return
                // or an exception.
                this.IsUpdataing = false;

                this.Tree.EndUpdate();
            }
        }

        /// <summary>
        /// 定位到指定的对象，通过在树种查找此对象节点。
        /// </summary>
        /// <param name="obj">待定位的对象。</param>
        protected void BrowseTo(NodeObject obj)
        {
            // Searches only two levels below the roots: a direct child holding obj, or the child
            // holding obj's Owner, which is then expanded and searched one level down. Deeper
            // objects are not found, and the selection is then left as it was.
            if (obj == null)
            {
                return;
            }

            foreach (TreeNode node in this.Tree.Nodes)
            {
                foreach (TreeNode subNode in node.Nodes)
                {
                    // Every child of a root carries a TreeNodeTag, so the cast holds at this
                    // level.
                    TreeNodeTag tag = (TreeNodeTag)subNode.Tag;
                    if (tag.TheObject == obj)
                    {
                        this.Tree.SelectedNode = subNode;
                        this.Tree.SelectedNode.EnsureVisible();
                        return;
                    }
                    else if (tag.TheObject == obj.Owner)
                    {
                        // Expanding first lets BeforeExpand replace a placeholder with the real
                        // children before they are searched.
                        subNode.Expand();

                        foreach (TreeNode subSubNode in subNode.Nodes)
                        {
                            TreeNodeTag subSubTag = (TreeNodeTag)subSubNode.Tag;
                            if (subSubTag.TheObject == obj)
                            {
                                this.Tree.SelectedNode = subSubNode;
                                this.Tree.SelectedNode.EnsureVisible();
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 增加对象作为指定树的节点。
        /// </summary>
        /// <param name="parent">父节点。</param>
        /// <param name="obj">待添加的对象。</param>
        /// <returns>返回的树节点。</returns>
        protected TreeNode AddAsTreeNode(TreeNode parent, NodeObject obj)
        {
            // Builds a tagged child node with icon and context menu; only objects of type CATA or
            // SPWL are allowed to create sub-objects.
            TreeNode child = new TreeNode(obj.GetNavigationName());
            child.Tag = new TreeNodeTag(obj, obj.Type == "SPWL" || obj.Type == "CATA");
            child.ImageIndex = child.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(obj.Type);

            child.ContextMenuStrip = this.m_treeNodeMenu;
            parent.Nodes.Add(child);

            return child;
        }

        /// <summary>
        /// Lazy-loads the children of catalogue and Spwl nodes the first time they expand.
        /// </summary>
        private void m_treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loading happens only when the node's sole child is the untagged placeholder; once
            // real children are in place, expansion proceeds normally.
            if (e.Node.Tag == null || e.Node.Nodes.Count > 1 || e.Node.Nodes[0].Tag != null)
            {
                return;
            }

            // Programmatic Expand calls, such as those from BrowseTo and RecoverTreeViewStatus,
            // and keyboard or mouse expansion load children; other actions expand with the
            // placeholder left in place.
            if (e.Action == TreeViewAction.Expand || e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
            {
                TreeNodeTag tag = (TreeNodeTag)e.Node.Tag;
                NodeObject node = tag.TheObject;
                if (node == null)
                {
                    return;
                }

                if (node is Pelretec.Catalogue.CatalogueDomain.Catalogue)
                {
                    node.Accessor.GetTree(node.Id, 2);

                    List<TreeNode> cates = new List<TreeNode>();
                    foreach (NodeObject sub in node.SubObjects)
                    {
                        Section sect = sub as Section;
                        if (sect != null)
                        {
                            TreeNode tn = new TreeNode();
                            // Sections cannot create sub-objects and get no placeholder, so they
                            // never expand.
                            tn.Tag = new TreeNodeTag(sub, false);
                            tn.ImageIndex = tn.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(sub.Type);
                            tn.ToolTipText = string.Format("{0}: {1}-{2}", sect.Name, sect.Purpose, sect.Description);

                            // The label shows the section's Category count; for example, a section
                            // whose navigation name is S1 with three Category children reads
                            // "S1(3)".
                            int count = 0;
                            foreach (NodeObject comp in sub.SubObjects)
                            {
                                if (comp is Category)
                                {
                                    count++;
                                }
                            }
                            tn.Text = string.Format("{0}({1})", sub.GetNavigationName(), count);

                            cates.Add(tn);
                            tn.ContextMenuStrip = this.m_treeNodeMenu;
                        }
                    }
                    // The placeholder is removed only after all child nodes are ready; a catalogue
                    // with no sections ends up with no children.
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(cates.ToArray());
                }
                else if (node is Spwl)
                {
                    // Spwl nodes list their Spec children without a GetTree call first, and
                    // non-Spec children are skipped.
                    List<TreeNode> specs = new List<TreeNode>();
                    foreach (NodeObject sub in node.SubObjects)
                    {
                        if (sub is Spec)
                        {
                            TreeNode tn = new TreeNode(sub.GetNavigationName());
                            tn.Tag = new TreeNodeTag(sub, false);
                            tn.ImageIndex = tn.SelectedImageIndex = PelretecTreeView.GetIconImageIndex(sub.Type);

                            specs.Add(tn);
                            tn.ContextMenuStrip = this.m_treeNodeMenu;
                        }
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(specs.ToArray());
                }
            }
        }

        private void m_btnRefreshProject_Click(object sender, EventArgs e)
        {
            this.RefreshTreeView();
            // Focus returns to the tree after the rebuild.
            this.Tree.Focus();
        }

        private void m_treeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click selects the node under the cursor, so handlers that read the
                // selection act on that node; a click on empty space keeps the old selection.
                TreeNode tn = this.m_treeView.HitTest(e.Location).Node;
                if (tn != null)
                {
                    this.m_treeView.SelectedNode = tn;
                }
            }
        }

        /// <summary>
        /// Acts on the selected node rather than on the cursor position.
        /// </summary>
        private void m_treeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode tn = this.m_treeView.SelectedNode;
            if (tn == null)
            {
                return;
            }

            try
            {
                if (this.IsRootSelected)
                {
                    // On a root, this jumps to the node of its current item, if BrowseTo can find
                    // it.
                    this.BrowseTo(this.CurrentSelection);
                }
                else
                {
                    TreeNodeTag tag = tn.Tag as TreeNodeTag;
                    if (tag == null)
                    {
                        return;
                    }

                    // A non-root double-click makes the object current for its kind before opening
                    // its editor; objects of other kinds change no current item.
                    if (tag.TheObject is Section)
                    {
                        this.CurrentSect = tag.TheObject;
                    }
                    else if (tag.TheObject is Spec)
                    {
                        this.CurrentSpec = tag.TheObject;
                    }
                    else if (tag.TheObject is ComponentWorld)
                    {
                        this.CurrentProp = tag.TheObject;
                    }
                    else if (tag.TheObject is BoltTable)
                    {
                        this.CurrentBlta = tag.TheObject;
                    }

                    // ShowEditor is called for every tagged non-root node, and it opens nothing
                    // for kinds it does not handle.
                    this.ShowEditor(tag.TheObject);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Sends the selected object to the main form's browse method, and then returns focus to
        /// the tree whatever happened.
        /// </summary>
        private void m_btnBrowseTo_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode tn = this.Tree.SelectedNode;
                if (tn != null && tn.Tag is TreeNodeTag)
                {
                    TreeNodeTag tag = (TreeNodeTag)tn.Tag;
                    if (tag.TheObject != null && tag.TheObject.Accessor != null)
                    {
                        //调用主窗口的定位方法
                        tag.TheObject.Accessor.Owner.Owner.MainForm.Browse(tag.TheObject);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                this.Tree.Focus();
            }
        }
        #endregion

        #region 事务回退管理
        /// <summary>
        /// 修改CommandManager相应事件状态
        /// </summary>
        private void CommandManager_UndoRedoStatus(bool redo, bool undo)
        {
            // Arguments are redo availability first, then undo. Besides enabling the buttons, the
            // tree is rebuilt on each status report unless a refresh is already running.
            this.m_tSBtnRedo.Enabled = redo;
            this.m_tSBtnUndo.Enabled = undo;

            //更新导航栏
            if (!this.IsUpdataing)
            {
                this.RefreshTreeView();
            }
        }


        /// <summary>
        /// 工具栏撤销修改方法
        /// </summary>
        private void m_tSBtnUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires a loaded module; any exception, including one from m_module being null,
                // is written out and reported as a failed undo.
                m_module.CommandManager.Undo();

                ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, "撤销上次数据库操作-成功！");
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
                ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, "撤销上次数据库操作-失败！");
            }
        }

        /// <summary>
        /// 工具栏重做修改方法
        /// </summary>
        private void m_tSBtnRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception is written out and reported as a failed redo; otherwise success is
                // reported with no further check.
                m_module.CommandManager.Redo();

                ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, "重执行上次数据库操作-成功！");
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
                ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo, "重执行上次数据库操作-失败！");
            }
        }
        #endregion
    }
}
