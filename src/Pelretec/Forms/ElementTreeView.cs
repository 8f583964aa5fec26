using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// This tree view implements the check box for child nodes manually, so as to optimize the performance.
    /// The CheckedChanged is NOT used to get rid of the CheckedChanged for describants, which will hang up the UI.
    /// Children of a node are loaded on demand when it is expanded; until then a MockNode is shown.
    /// </summary>
    public class ElementTreeView : TreeView
    {
        #region Methods

        /// <summary>
        /// Initialize a new instace of ElementTreeView.
        /// </summary>
        public ElementTreeView()
        {
            this.ImageList =  PelretecTreeView.CreateImageList();
        }

        /// <summary>
        /// Initialize a new instace of ElementTreeView.
        /// </summary>
        public ElementTreeView(IEnumerable<NodeObject> theElementModel)
        {
            this.ImageList = PelretecTreeView.CreateImageList();

            this.AddNodes(theElementModel);
        }

        /// <summary>
        /// Children are loaded before the base class raises BeforeExpand, so handlers already see
        /// the real child nodes instead of the placeholder.
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            ElementTreeNode node = e.Node as ElementTreeNode;
            if (node != null)
                node.OnBeforeExpand();

            base.OnBeforeExpand(e);
        }

        /// <summary>
        /// Propagation runs before the base class raises AfterCheck, so subscribers see descendants
        /// and ancestors already updated. Plain TreeNode items are passed straight on.
        /// </summary>
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            ElementTreeNode node = e.Node as ElementTreeNode;
            if (node != null)
                node.OnAfterCheck();

            base.OnAfterCheck(e);
        }

        /// <summary>
        /// 添加一个节点到树形控件
        /// </summary>
        /// <param name="child">树节点</param>
        public void AddNode(NodeObject child)
        {
            // Each model element is wrapped so it gets lazy child loading and tri-state checking.
            this.Nodes.Add(new ElementTreeNode(child));
        }

        public void AddNodes(IEnumerable<NodeObject> children)
        {
            foreach (NodeObject child in children)
            {
                this.AddNode(child);
            }
        }

        #endregion //Methods
    }

    /// <summary>
    /// 树型文件夹面板视图控件 -- 节点实现
    /// </summary>
    public class ElementTreeNode : TreeNode
    {
        #region Fields

        private NodeObject m_Element;
        private bool m_HasChildrenAdded;
        private TreeNodesCheckedStatus m_ChildrenCheckedStatus = TreeNodesCheckedStatus.NotChecked;
        /// <summary>
        /// Set while this class changes Checked itself. Setting Checked raises AfterCheck again,
        /// and without this guard every programmatic change would propagate anew.
        /// </summary>
        bool IsProgramRaisedCheckEvent;
        #endregion //Fields

        #region Properties

        public new ElementTreeNode Parent
        {
            get
            {
                return base.Parent as ElementTreeNode;
            }
        }

        public NodeObject Element
        {
            get
            {
                return this.m_Element;
            }
        }

        public bool HasChildrenAdded
        {
            get { return m_HasChildrenAdded; }
            set { m_HasChildrenAdded = value; }
        }

        public TreeNodesCheckedStatus ChildrenCheckedStatus
        {
            get { return m_ChildrenCheckedStatus; }
            set { m_ChildrenCheckedStatus = value; }
        }
        #endregion //Properties

        #region Methods and Event hanlders

        public ElementTreeNode(NodeObject theElement)
        {
            SetElement(theElement);
        }

        private void SetElement(NodeObject theElement)
        {
            // 先将原有节点清除
            this.Nodes.Clear();
            // A placeholder child is added below for elements with sub-objects so the tree shows
            // an expand button; it is replaced on first expand. A null element throws here.
            HasChildrenAdded = false;

            // 判断当前节点是否有子节点，有则安置假节点
            if (theElement.SubObjects.Count > 0)
                Nodes.Add(NewMockNode());

            // 设置一个新的文档类
            this.m_Element = theElement;
            this.Text = theElement.GetNavigationName(); 
            this.ImageIndex = PelretecTreeView.GetIconImageIndex(theElement.Type);
            this.SelectedImageIndex = ImageIndex;
        }

        public static TreeNode NewMockNode()
        {
            // A plain TreeNode, not an ElementTreeNode, so check propagation and status
            // calculation skip it.
            return new TreeNode("临时节点，用于展开上一级节点。");
        }

        /// <summary>
        /// 展开前装载子节点
        /// </summary>
        public void OnBeforeExpand()
        {
            // Children load only once; later expands keep the existing nodes and their check
            // states.
            if (this.HasChildrenAdded == true)
                return;

            this.Nodes.Clear();
            this.AddChildren(Element.SubObjects);

            this.HasChildrenAdded = true;

            // New children are created unchecked, so this node's state is copied down to them.
            this.UpdateCheckedStatusForDescendants();
        }

        /// <summary>
        /// 节点复选框状态改变后响应
        /// </summary>
        public void OnAfterCheck()
        {
            // Ignores checks made by the propagation code itself.
            if (IsProgramRaisedCheckEvent)
                return;

            // A user click makes the whole loaded subtree fully checked or fully unchecked.
            if (this.Checked)
                ChildrenCheckedStatus = TreeNodesCheckedStatus.Checked;
            else
                ChildrenCheckedStatus = TreeNodesCheckedStatus.NotChecked;

            UpdateCheckedStatusForDescendants();
            UpdateChildrenCheckedStatusForAncestors();
        }

        /// <summary>
        ///  This command will update the check status for the descendants.
        ///  This operation is requested when the check status for this node was changed.
        /// </summary>
        private void UpdateCheckedStatusForDescendants()
        {
            // Recurses through loaded nodes only; subtrees not yet expanded get the state when
            // they load.
            ElementTreeNode itemNode = null;
            foreach (TreeNode node in this.Nodes)
            {
                itemNode = node as ElementTreeNode;
                if (itemNode != null) 
                {
                    itemNode.IsProgramRaisedCheckEvent = true;
                    itemNode.Checked = this.Checked;
                    itemNode.ChildrenCheckedStatus = this.ChildrenCheckedStatus;
                    itemNode.IsProgramRaisedCheckEvent = false;
                    itemNode.UpdateCheckedStatusForDescendants();
                }
            }
        }

        /// <summary>
        /// This command will update the check status for its ancestors.
        /// This command will only impact on the nodes whose check status was changed.
        /// When click the check box,
        /// Clicked Node => OnAfterCheck => UpdateCheckedStatusForDescendants
        ///                              => UpdateChildrenCheckedStatusForAncestors => OnChildrenCheckedStatusChanged
        /// </summary>
        private void UpdateChildrenCheckedStatusForAncestors()
        {
            ElementTreeNode parentNode, itemNode;

            itemNode = this;
            while (true)
            {
                parentNode = itemNode.Parent;

                if (parentNode == null)
                    break;

                TreeNodesCheckedStatus newStatus = parentNode.RecalculateChildrenCheckedStatus();

                // Stops at the first ancestor whose status does not change, since everything above
                // it is then already consistent.
                if (newStatus == parentNode.ChildrenCheckedStatus)
                    break;

                // Guards the Checked change made in OnChildrenCheckedStatusChanged from starting
                // another round of propagation.
                parentNode.IsProgramRaisedCheckEvent = true;
               
                parentNode.ChildrenCheckedStatus = newStatus;
                parentNode.OnChildrenCheckedStatusChanged();

                // 遍历节点的状态回溯到根节点
                itemNode = parentNode;
                parentNode.IsProgramRaisedCheckEvent = false;
            }
        }

        /// <summary>
        /// 设置复选框选中状态
        /// </summary>
        private void OnChildrenCheckedStatusChanged()
        {
            // Any status with the Checked bit set ticks the box; PartlyChecked also gets a grey
            // background.
            if ((this.ChildrenCheckedStatus & TreeNodesCheckedStatus.Checked) != 0)
                this.Checked = true;
            else
                this.Checked = false;

            if (this.ChildrenCheckedStatus == TreeNodesCheckedStatus.PartlyChecked)
                this.BackColor =  Color.Gray;
            else
                this.BackColor = Color.White;
        }

        /// <summary>
        /// 遍历节点的状态回溯
        /// Finds all the tree nodes whose ChildrenCheckedStatus (not BackColor) is the specified status.
        /// This command is used to get the checked nodes to access it's properties. 
        /// </summary>
        /// <param name="status"></param>
        /// <param name="result"></param>
        public void GetNodesOfSpecifiedChildrenCheckedStatus(TreeNodesCheckedStatus status, ref List<ElementTreeNode> result)
        {
            // Searches only this node's descendants, not the node itself; result must not be null.
            // A matching Checked or NotChecked node is returned without its descendants, while a
            // PartlyChecked match is searched further. When looking for Checked or NotChecked, partly
            // checked nodes are entered to find matching nodes below them.
            ElementTreeNode itemNode;
            foreach (TreeNode node in this.Nodes)
            {
                itemNode = node as ElementTreeNode;
                if (itemNode != null)
                {
                    if (itemNode.ChildrenCheckedStatus == status)
                    {
                        result.Add(itemNode);

                        if (status == TreeNodesCheckedStatus.PartlyChecked)
                        {
                            itemNode.GetNodesOfSpecifiedChildrenCheckedStatus(status, ref result);
                        }
                    }
                    else if ((status == TreeNodesCheckedStatus.NotChecked || status == TreeNodesCheckedStatus.Checked)
                        && itemNode.ChildrenCheckedStatus == TreeNodesCheckedStatus.PartlyChecked)
                        itemNode.GetNodesOfSpecifiedChildrenCheckedStatus(status, ref result);
                }
            }
        }

        /// <summary>
        /// 计算节点选中状态
        /// </summary>
        /// <returns></returns>
        public TreeNodesCheckedStatus RecalculateChildrenCheckedStatus()
        {
            // Unloaded and leaf nodes report their own check box, since their children cannot be
            // inspected.
            if (!this.HasChildrenAdded || this.Nodes.Count == 0)
            {
                if (!this.Checked)
                    return TreeNodesCheckedStatus.NotChecked;
                else
                    return TreeNodesCheckedStatus.Checked;
            }

            // Children in mixed states set both the Checked and NotChecked bits.
            TreeNodesCheckedStatus result = TreeNodesCheckedStatus.Unknown;

            ElementTreeNode childNode;
            foreach (TreeNode node in this.Nodes)
            {
                childNode = node as ElementTreeNode;
                // One partly checked child makes this node partly checked at once.
                if (childNode != null && childNode.ChildrenCheckedStatus == TreeNodesCheckedStatus.PartlyChecked)
                {
                    return TreeNodesCheckedStatus.PartlyChecked;
                }
                else if (node.Checked)
                    result |= TreeNodesCheckedStatus.Checked;
                else
                    result |= TreeNodesCheckedStatus.NotChecked;
            }

            return result;
        }

        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="child">子节点</param>
        public void AddChild(NodeObject child)
        {
            this.Nodes.Add(new ElementTreeNode(child));
        }

        /// <summary>
        /// 添加子集节点
        /// </summary>
        /// <param name="children"></param>
        public void AddChildren(IEnumerable<NodeObject> children)
        {
            foreach (NodeObject child in children)
            {
                this.AddChild(child);
            }
        }

        /// <summary>
        /// 基于参照节点获取当前节点下：算法为内存中节点树迭代获取
        /// </summary>
        /// <param name="descendant">参照节点</param>
        /// <returns>当前拥有节点</returns>
        public ElementTreeNode GetDescendant(NodeObject descendant)
        {
            // Depth-first search by Id over loaded nodes only. Returns null if the element is not
            // found or lies in an unexpanded subtree.
            ElementTreeNode aNode, bNode;
            foreach (TreeNode node in this.Nodes)
            {
                aNode = node as ElementTreeNode;

                if (aNode != null)
                {
                    if (aNode.Element.Id == descendant.Id)
                        return aNode;

                    bNode = aNode.GetDescendant(descendant);
                    if (bNode != null)
                        return bNode;
                }
            }
            return null;
        }
        #endregion //Methods and Event hanlders
    }
}
