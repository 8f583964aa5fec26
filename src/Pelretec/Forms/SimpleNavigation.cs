/*
 * Shows one module of the active project as a navigation tree whose top level holds the children
 * of RootNode. Children of locked objects load lazily: a placeholder child with no Tag gives the
 * node an expand button, and BeforeExpand swaps it for the real children. SetRootTo opens a module
 * by name through the active project and installs its root. BrowseTo resolves a name or id through
 * the root's accessor and expands down to the target. Selection changes update CurrentNode, and a
 * change of active project reloads the same module while the control is visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 简易导航器。主要用于导航，即当前打开
    /// 的文件树
    /// </summary>
    public class SimpleNavigation : TreeView
    {
        public SimpleNavigation()
        {
            InitializeComponent();
            ImageList = PelretecTreeView.CreateImageList();
            Pelretec.FrameWork.Application.Instance().ActiveProjectChanged
                += new EventHandler(SimpleNavigation_ActiveProjectChanged);
        }
        /// <summary>
        /// The sender is taken as the new project. If a root is already shown, the module that owns
        /// its accessor is reopened by name in the new project; otherwise the DataBase module is
        /// opened. A hidden control ignores the change and keeps its old tree.
        /// </summary>
        void SimpleNavigation_ActiveProjectChanged(object sender, EventArgs e)
        {
            Project newPrj = sender as Project;
            if (newPrj == null || !Visible)
                return;
            if (RootNode != null)
            {
                Module mod = RootNode.Accessor.Owner;
                SetRootTo(mod.Name);
            }
            else
            {
                SetRootTo(PelretecEnum.DataBase);
            }
        }

        #region 使用容器生成的代码
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成的代码
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.LineColor = System.Drawing.Color.Black;
            this.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.SimpleNavigation_BeforeExpand);
            this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SimpleNavigation_AfterSelect);
            this.ResumeLayout(false);

        }
        #endregion

        #region 属性
        public NodeObject CurrentNode
        {
            get { return m_nodeCurrent; }
            //set 只能由内部更改即当前节点只有通过节点管理手段才可更改
        }
        public NodeObject RootNode
        {
            get { return m_nodeRoot; }
            set
            {
                // A null root is ignored, so the previous tree stays on screen.
                if (value == null)
                { return; }

                // Replacing the root discards every tree node built so far, including the ones
                // loaded lazily.
                Nodes.Clear();
                m_nodeRoot = value;

                foreach (NodeObject obj in m_nodeRoot.SubObjects)
                {
                    TreeNode node = new TreeNode();
                    node.Text = obj.GetNavigationName();
                    node.Tag = obj;
                    // Only locked objects get the placeholder child; it carries no Tag, which is
                    // how BeforeExpand recognises it.
                    if (obj.Lock)
                    {
                        node.Nodes.Add("我是幕后英雄！");
                    }
                    int nImageIndex = ImageIndexOf(obj.Type);
                    node.ImageIndex = nImageIndex;
                    node.SelectedImageIndex = nImageIndex;
                    Nodes.Add(node);
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置导航器的根节点。同时在工程管理器选中该节点
        /// </summary>
        /// <param name="eModuleName"></param>
        /// <returns></returns>
        public bool SetRootTo(Pelretec.FrameWork.PelretecEnum eModuleName)
        {
            return SetRootTo(PelretecEnumConverter.ToString(eModuleName));
        }
        /// <summary>
        /// 设置导航器的根节点。同时在工程管理器选中该节点
        /// </summary>
        /// <param name="strModuleName"></param>
        /// <returns></returns>
        public bool SetRootTo(string strModuleName)
        {
            // Returns false and leaves the tree unchanged when there is no active project or the
            // module cannot be opened.
            Project pProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
            if (pProject != null)
            {
                Module pModule = pProject.OpenModule(strModuleName);
                if (pModule != null)
                {
                    RootNode = pModule.Root;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 转到指定节点，若在当前节点树种未找到，则不予理睬
        /// </summary>
        /// <param name="node">被转到的节点</param>
        public void BrowseTo(NodeObject node)
        {
            BrowseToItem(node);
        }
        /// <summary>
        /// 转到指定名节点，若在当前节点树种未找到，则不予理睬
        /// </summary>
        /// <param name="strNodeName">被转到节点的名字</param>
        public void BrowseTo(string strNodeName)
        {
            if (RootNode == null || RootNode.Accessor == null
                || strNodeName == null || strNodeName.Length == 0)
            {
                return; 
            }
            try
            {
                // A name starting with '=' is treated as the text form of an ObjectId and resolved
                // by id rather than by name. Any exception from parsing or lookup goes to
                // ErrorManager instead of escaping.
                if (strNodeName[0] == '=')
                {
                    ObjectId pId = new ObjectId(strNodeName);
                    BrowseTo(pId);
                    return;
                }
                NodeObject pRefedObj = RootNode.Accessor.Get(strNodeName);
                BrowseTo(pRefedObj);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        /// <summary>
        /// 转到指定标识符节
        /// </summary>
        /// <param name="objId">被转到节点的标识符</param>
        public void BrowseTo(ObjectId objId)
        {
            if (RootNode == null || RootNode.Accessor == null)
            {
                return; 
            }
            NodeObject pRefedObj = RootNode.Accessor.Get(objId);
            BrowseTo(pRefedObj);
        }
        #endregion

        #region 助手函数
        private static int ImageIndexOf(string strNodeType)
        {
            return PelretecTreeView.GetIconImageIndex(strNodeType);
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Runs only while the node still holds just the placeholder. The placeholder is removed
        /// and replaced by one tree node per sub-object, and each locked sub-object gets its own
        /// placeholder, so loading goes on one level at a time. Nodes already loaded are left alone
        /// on later expansions.
        /// </summary>
        private void SimpleNavigation_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                NodeObject parentObj = e.Node.Tag as NodeObject;
                if (parentObj != null)
                {
                    foreach (NodeObject obj in parentObj.SubObjects)
                    {
                        TreeNode node = new TreeNode();
                        node.Text = obj.GetNavigationName();
                        node.Tag = obj;
                        int nImageIndex = ImageIndexOf(obj.Type);
                        node.ImageIndex = nImageIndex;
                        node.SelectedImageIndex = nImageIndex;
                        if (obj.Lock)
                        {
                            node.Nodes.Add("我是幕后英雄！");
                        }
                        e.Node.Nodes.Add(node);
                    }

                }
            }
        }
        #endregion
        #region 方法
        private void SimpleNavigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Setting SelectedNode in BrowseToItem also raises this event, so CurrentNode follows
            // navigation.
            m_nodeCurrent = e.Node.Tag as NodeObject;
        }
        #endregion 方法
        /// <summary>
        /// Collects the target and its owners up to, but not including, RootNode, then walks that
        /// chain from the top down through the tree's nodes. Each match is expanded, which loads
        /// its children through BeforeExpand, and then selected, so the last selection is the
        /// deepest node found. If a level has no matching tree node, the walk keeps searching the
        /// same collection for later entries in the chain.
        /// </summary>
        private void BrowseToItem(NodeObject node)
        {
            if (node == null || RootNode == null)
                return;
            LinkedList<NodeObject> linkedList = new LinkedList<NodeObject>();
            linkedList.AddLast(node);
            NodeObject nodeTemp = node.Owner;
            while (nodeTemp != null && nodeTemp != RootNode)
            {
                linkedList.AddLast(nodeTemp);
                nodeTemp = nodeTemp.Owner;
            }
            // Reaching null means the owner chain never met RootNode, so the target lies outside
            // the shown module and the user is told so instead.
            if (nodeTemp == null)
            {
                MessageBox.Show(this, "给定的节点" + node.GetNavigationName() + "不存在于节点树中！", "Pelretec·导航到", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            TreeNodeCollection currentChildNodes = this.Nodes;
            for (LinkedListNode<NodeObject> linkedListNodeItem = linkedList.Last;
                linkedListNodeItem != null;
                linkedListNodeItem = linkedListNodeItem.Previous)
            {
                foreach (TreeNode currentChildNode in currentChildNodes)
                {
                    if (currentChildNode.Tag == linkedListNodeItem.Value)
                    {
                        currentChildNode.Expand();
                        this.SelectedNode = currentChildNode;
                        currentChildNodes = currentChildNode.Nodes;
                        break;
                    }
                }
            }

        }
        private NodeObject m_nodeRoot = null;
        private NodeObject m_nodeCurrent = null;
    }
}
