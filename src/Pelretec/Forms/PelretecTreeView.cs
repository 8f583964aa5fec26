/*
 * Shows a hierarchy of NodeObject items as a WinForms tree that fills each level only when it is
 * first expanded, and keeps its own colour-marked multi-selection instead of the control's
 * built-in one. LoadRoot builds the root through a cache that maps each NodeObject to a single
 * PelretecTreeNode, and TreeNodeRetrieveSub adds children on demand. Clicks update m_currentSet,
 * raise navigator selection messages and push the selection to the active module. A right-click
 * rebuilds a context menu whose entries send Message commands or call CommonTransInterface.
 * Ctrl-drag copies and Shift-drag moves the nodes gathered when the drag starts, while project
 * change events attached in the constructor remove, add or refresh tree nodes in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Microsoft.VisualBasic.Devices;
using System.Xml;
using System.IO;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork.NodeChangeEvent;
using Pelretec.FrameWork.BaseType;
using Pelretec.CommandUI;
using Pelretec.Msg;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
namespace Pelretec.Forms
{
    /// <summary>
    /// Tree View
    /// </summary>
    public class PelretecTreeView : TreeView, IScoutNodeChangedForm
    {
        /// <summary>
        /// Menu Info
        /// </summary>
        public class MenuInfo
        {
            /// <summary>
            /// Holds what a creation menu item needs when it is clicked. An instance is stored in
            /// the item's Tag and read back by CreateNodeMenuClick: Command becomes the suffix of
            /// the message name, Type is the NodeObject type to create, and Node is the parent that
            /// receives the new object.
            /// </summary>
            string m_strCommand;
            NodeObject m_Node;
            string m_strType;
            string m_strClassName;

            /// <summary>
            /// Node,Command etc.
            /// </summary>
            /// <param name="strCommand">Command</param>
            /// <param name="strType">Type</param>
            /// <param name="strClassName">ClassName</param>
            /// <param name="node">Node</param>
            public MenuInfo(string strCommand, string strType, string strClassName, NodeObject node)
            {
                // Note the argument order: command, type, class name, then the parent node.
                // Callers in DynamicStripCreate pass them in exactly this order.
                m_strCommand = strCommand;
                m_Node = node;
                m_strType = strType;
                m_strClassName = strClassName;
            }
            /// <summary>
            /// Node
            /// </summary>
            public NodeObject Node
            {
                set { m_Node = value; }
                get { return m_Node; }
            }
            /// <summary>
            /// Command
            /// </summary>
            public string Command
            {
                get { return m_strCommand;  }
                set { m_strCommand = value; }
            }
            /// <summary>
            /// Type
            /// </summary>
            public string Type
            {
                get { return m_strType; }
                set { m_strType = value; }
            }
            /// <summary>
            /// ClassName
            /// </summary>
            public string ClassName
            {
                get { return m_strClassName; }
                set { m_strClassName = value; }
            }
        }
        /// <summary>
        /// These are static, so every tree view shares one map from type name to image index and
        /// one image list. CreateImageList fills both once for the process.
        /// </summary>
        static Dictionary<string, int> m_nameToIndex = new Dictionary<string, int>();
        static ImageList m_imageList = new ImageList();
        /// <summary>
        /// This static set holds the nodes being dragged. ItemDrag fills it and DragOver and
        /// DragDrop read it, so any instance of this view sees the same drag set.
        /// </summary>
        private static SelectSet m_dragSets = new SelectSet();
        /// <summary>
        /// Constructor
        /// </summary>
        public PelretecTreeView()
        {
            // AttachNodeChangedEvent subscribes only if a project is active at construction time;
            // otherwise this view receives no change events unless it is attached again later.
            InitComponent();
            AttachNodeChangedEvent();
        }

        /// <summary>
        /// 初始化控件关联关系
        /// </summary>
        void InitComponent()
        {
            // BeforeSelect and AfterSelect together block the control's own selection (see
            // m_allowSelect). The visible selection is drawn with colours in SetSelectTreeNode
            // instead.
            BeforeExpand += new TreeViewCancelEventHandler(PelretecTreeView_BeforeExpand);
            AfterLabelEdit += new NodeLabelEditEventHandler(PelretecTreeView_AfterLabelEdit);
            // This is only a placeholder; LoadRoot replaces it with the shared icon list.
            ImageList = new ImageList();
            AllowDrop = true;
            HideSelection = false;
            AfterSelect += new TreeViewEventHandler(PelretecTreeView_AfterSelect);
            BeforeSelect += new TreeViewCancelEventHandler(PelretecTreeView_BeforeSelect);
            DragDrop += new DragEventHandler(PelretecTreeView_DragDrop);
            DragEnter += new DragEventHandler(PelretecTreeView_DragEnter);
            DragOver += new DragEventHandler(PelretecTreeView_DragOver);
            ItemDrag += new ItemDragEventHandler(PelretecTreeView_ItemDrag);

            MouseClick += new MouseEventHandler(PelretecTreeView_MouseClick);
            KeyDown += new KeyEventHandler(PelretecTreeView_KeyDown);
        }

        /// <summary>
        /// 更新节点
        /// </summary>
        /// <param name="rootNode">Root</param>
        public void LoadRoot(NodeObject rootNode)
        {
            try
            {
                // Load the shared icon list before building any nodes. After the first successful
                // load this call just returns the cached list.
                this.ImageList = CreateImageList();

                m_Root = rootNode;
                // Emptying the cache means every tree node is rebuilt for the new root, and no
                // node from a previous root is reused.
                m_treeNodeDict.Clear();
                PelretecTreeNode rootTreeNode = GetTreeNode(m_Root);
                Nodes.Clear();
                Nodes.Add(rootTreeNode);
                // When the active object lies in the same module as the root, Browse expands the
                // path down to it; otherwise only the root gets expanded.
                NodeObject activeNode = Application.Instance().ActiveObject;
                if (activeNode.GetModule() == m_Root.GetModule())
                {
                    Browse(activeNode);
                }
                Nodes[0].Expand();
                // Whatever Browse selected is replaced here by the root alone, but the branches it
                // expanded stay open.
                SetSelectTreeNode(Nodes[0] as PelretecTreeNode, false);
                m_lastSelectTreeNode = Nodes[0] as PelretecTreeNode;
                ProgressBarManager.Close();
            }
            catch (Exception ex)
            {
                // Any exception raised while loading is passed to ErrorManager and not rethrown.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        Pelretec.FrameWork.NodeObject m_Root;
        /// <summary>
        /// m_lastSelectTreeNode is the anchor for Shift-click range selection. m_allowSelect is
        /// true only briefly inside Browse, because BeforeSelect cancels every native selection
        /// while it is false.
        /// </summary>
        MouseButtons m_mouseStatus = MouseButtons.None;
        PelretecTreeNode m_lastSelectTreeNode;
        bool m_allowSelect = false;


        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                default:
                    break;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// 获取图元在没有的序号
        /// </summary>
        /// <param name="strType">Type</param>
        /// <returns>ImageIndex</returns>
        public static int GetIconImageIndex(string strType)
        {
            int nIndex;
            // A null or unknown type falls back to the "Others" entry. If the icon file defined no
            // "Others" type, this lookup throws KeyNotFoundException.
            if (strType != null && m_nameToIndex.TryGetValue(strType, out nIndex))
            {
                return nIndex;
            }
            return m_nameToIndex["Others"];
        }
        /// <summary>
        /// CreateImageList
        /// </summary>
        /// <returns>ImageList</returns>
        public static ImageList CreateImageList()
        {
            try
            {
                // Once either collection has entries the file is never read again. A list that was
                // only partly filled before an exception is therefore kept as it is.
                if (m_nameToIndex.Count > 0 || m_imageList.Images.Count > 0)
                {
                    return m_imageList;
                }
                XmlDocument xml = new XmlDocument();
                // With no resolver, loading the document does not fetch external DTDs or entities.
                xml.XmlResolver = null;

                string strPath = Application.Instance().PelretecPath;
                StreamReader reader = new StreamReader(strPath + @"\Config\Icon\Icon.xml");
                xml.Load(reader);
                int nIndex = 0;
                XmlElement root = xml["Icon"];
                // Each <property> child of the root <Icon> element supplies a Type and an icon
                // file Name. The index counter advances only for a new Type, but an image is added
                // for every element. Indices therefore match image positions only while each Type
                // appears once: for types A, A, B the map holds A→0 and B→1, while B's icon sits
                // at position 2.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node is XmlElement && node.Name == "property")
                    {
                        String strNodeType = node.Attributes["Type"].Value;
                        String strFileName = node.Attributes["Name"].Value;
                        if (!m_nameToIndex.ContainsKey(strNodeType))
                        {
                            m_nameToIndex.Add(strNodeType, nIndex++);
                        }
                        Icon icon = new Icon(strPath + @"\Config\Icon\" + strFileName);
                        if (icon != null)
                        {
                            m_imageList.Images.Add(icon);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is logged and shown in a warning box, and the list, possibly partly
                // filled, is still returned.
                ErrorManager.Error(exception);
                MessageBox.Show(exception.Message, "Pdmax导航栏", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return m_imageList;
        }

        private void CreateDynamicMenu()
        {
            // A fresh menu is built on every right-click so it reflects the current selection.
            // GetCurrentNode returns null when zero or several nodes are selected, and that hides
            // the single-node entries such as rename, the drawings and batch edit.
            ContextMenuStrip = new ContextMenuStrip();

            try
            {
                PelretecTreeNode currentNode = GetCurrentNode();
                IList<PelretecTreeNode> stackSelect = GetCurrentNodes();

                // The create submenu comes first. It is added, with a separator after it, only if
                // it has at least one entry.
                DynamicStripCreate(currentNode);

                ContextMenuStrip.Items.Add(new ToolStripMenuItem("显示模型", null, new EventHandler(AddCE)));
                ContextMenuStrip.Items.Add(new ToolStripMenuItem("隐藏模型", null, new EventHandler(RemoveCE)));
                // Zoom and the related-nodes entry need exactly one selected node that has an
                // owner. A top-level node without an owner gets neither.
                if (currentNode != null && currentNode.NodeObject.Owner != null)
                {
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("浏览到图形", null, new EventHandler(ZoomE)));
                    string strParentType = currentNode.NodeObject.Owner.Type;
                    // Related nodes are offered when the node's owner is a BRAN, EQUI or SUBE, or
                    // when the node itself is a BRAN, PIPE, EQUI or SUBE.
                    if (strParentType == PdmsTypeManager.BRAN ||
                        strParentType == PdmsTypeManager.EQUI ||
                        strParentType == PdmsTypeManager.SUBE ||
                        currentNode.NodeObject.Type == PdmsTypeManager.BRAN ||
                        currentNode.NodeObject.Type == PdmsTypeManager.PIPE ||
                        currentNode.NodeObject.Type == PdmsTypeManager.EQUI ||
                        currentNode.NodeObject.Type == PdmsTypeManager.SUBE)
                    {
                        ContextMenuStrip.Items.Add(new ToolStripMenuItem("显示相关节点", null, new EventHandler(ShowRefNodes)));
                    }
                }

                ContextMenuStrip.Items.Add(new ToolStripSeparator());

                ToolStripMenuItem copyMenuItem = new ToolStripMenuItem("复制", null, new EventHandler(CopyCE));

                // Copy is disabled if any selected node is a World.
                foreach (PelretecTreeNode node in stackSelect)
                {
                    if (node.NodeObject is World)
                    {
                        copyMenuItem.Enabled = false;
                    }
                }
                ContextMenuStrip.Items.Add(copyMenuItem);

                ToolStripMenuItem plasterMenuItem = new ToolStripMenuItem("粘贴", null, new EventHandler(Plaster));
                // Paste is enabled only when the application clipboard holds items. It pastes
                // under the single selected node.
                plasterMenuItem.Enabled = PelretecClipboard.Value.Count > 0;
                ContextMenuStrip.Items.Add(plasterMenuItem);
                if (currentNode != null)
                {
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("重命名", null, new EventHandler(RenameCE)));
                }
                ContextMenuStrip.Items.Add(new ToolStripMenuItem("删除", null, new EventHandler(DeleteCE)));
                ContextMenuStrip.Items.Add(new ToolStripSeparator());
                if (currentNode != null)
                {
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("轴测图", null, new EventHandler(DrawIso)));
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("平断面图", null, new EventHandler(DrawPlane)));
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("材料报表", null, new EventHandler(AutoReport)));
                    ContextMenuStrip.Items.Add(new ToolStripSeparator());
                }
                RulesModifyMenu(currentNode);
                ContextMenuStrip.Items.Add(new ToolStripMenuItem("编辑属性", null, new EventHandler(ShowAttribute)));
                if (currentNode != null)
                {
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("批编辑属性", null, new EventHandler(EditChildren)));
                }
            }
            catch (Exception)
            {
            }
        }

        private void RulesModifyMenu(PelretecTreeNode treeNode)
        {
            if (treeNode == null || treeNode.NodeObject == null)
            {
                return;
            }
            NodeObject nodeObj = treeNode.NodeObject;
            // Walks up the owner chain until a World is reached. The first EQUI found adds the
            // rules entry, so any node nested inside equipment gets it, not only the equipment
            // itself.
            while (!(nodeObj is World))
            {
                if (nodeObj.Type == PdmsTypeManager.EQUI)
                {
                    ContextMenuStrip.Items.Add(new ToolStripMenuItem("编辑规则", null, new EventHandler(ModifyRules)));
                    ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    return;
                }
                nodeObj = nodeObj.Owner;
            }
        }

        private void DynamicStripCreate(PelretecTreeNode treeNode)
        {
            ToolStripMenuItem createMenu = new ToolStripMenuItem("创建");
            if (treeNode != null)
            {
                NodeObject current = treeNode.NodeObject;
                // ClassRelationManager returns one XML element for each child type that the
                // current node's type may contain. The element's tag name is the type to create.
                IList<XmlElement> relList = ClassRelationManager.Instance.QueryChildNodes(current.Type);
                foreach (XmlElement rel in relList)
                {
                    ToolStripItem menuItem = null;
                    // An element whose Hide attribute is TRUE (compared case-insensitively) is
                    // skipped entirely, including its aliases.
                    if (rel.HasAttribute("Hide"))
                    {
                        string str = rel.Attributes["Hide"].Value;
                        if (str.ToUpper() == "TRUE")
                        {
                            continue; 
                        }
                    }
                    // The separator is added before the item is built, so it appears even if the
                    // element then produces no item because it lacks Name or Command.
                    if (rel.HasAttribute("SeperatorLine"))
                    {
                        string str = rel.Attributes["SeperatorLine"].Value;
                        if (str.ToUpper() == "TRUE")
                        {
                            createMenu.DropDownItems.Add(new ToolStripSeparator());
                        }
                    }
                    menuItem = new ToolStripMenuItem();

                    // A main item needs both Name and Command. Without them only the element's
                    // aliases, if any, appear in the menu.
                    if (rel.HasAttribute("Name") && rel.HasAttribute("Command"))
                    {
                        menuItem.Text = rel.GetAttribute("Name");
                        menuItem.Click += new EventHandler(CreateNodeMenuClick);
                        menuItem.Tag = new MenuInfo(rel.GetAttribute("Command"), rel.Name, rel.GetAttribute("ClassName"), current);
                        createMenu.DropDownItems.Add(menuItem);
                    }
                    XmlElement alias = rel["Alias"];

                    if (alias != null)
                    {
                        // Each alias child adds another item that creates the same type. The alias
                        // element's tag name replaces the Command attribute, and a missing Hide
                        // reads as an empty string, so the alias is shown.
                        foreach (XmlNode aliasNode in alias.ChildNodes)
                        {
                            if (aliasNode is XmlElement)//如果为类型的别名
                            {
                                XmlElement aliasElement = aliasNode as XmlElement;
                                string str = aliasElement.GetAttribute("Hide");
                                if (str.ToUpper() == "TRUE")
                                {
                                    continue;
                                }
                                ToolStripMenuItem aliasItem = new ToolStripMenuItem();
                                aliasItem.Text = aliasElement.GetAttribute("Name");
                                aliasItem.Click += new EventHandler(CreateNodeMenuClick);
                                aliasItem.Tag = new MenuInfo(aliasElement.Name, rel.Name, rel.GetAttribute("ClassName"), current);
                                createMenu.DropDownItems.Add(aliasItem);
                            }
                        }
                    }
                }
            }
            if (createMenu.DropDownItems.Count > 0)
            {
                ContextMenuStrip.Items.Add(createMenu);
                ContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
        }
        private void CreateNodeMenuClick(object sender, EventArgs e)
        {
            // Focus moves to the CAD editor before the command runs.
            Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();

            ToolStripMenuItem menu = (ToolStripMenuItem)sender;
            MenuInfo info = (MenuInfo)menu.Tag;
            // The name of the owner of the node's accessor decides the message prefix. For
            // example, Command "BRAN" gives "newBRAN", but "CATA.newBRAN" when that owner is named
            // "CATA"; "PROP" is handled the same way.
            string strCurType = info.Node.Accessor.Owner.Name;

            string strCmd = "new" + info.Command;

            if (strCurType == "CATA" || strCurType == "PROP")
            {
                strCmd = strCurType + "." + strCmd;
            }

            // The message parameters are, in order, the parent node and then the type name.
            Message cmd = new Message(strCmd);
            cmd.AddParam(info.Node);
            cmd.AddParam(info.Type);

            // If no handler accepts the message, the code falls back to creating a bare instance
            // of the type under the parent. When CreateInstance returns null, nothing is created.
            if (MessageCenter.Instance.Enabled(cmd))
            {
                cmd.Invoke();
            }
            else
            {
                NodeObject currentCreateObject = NodeObject.CreateInstance(info.Type);
                if (currentCreateObject != null)
                {
                    CommonTransInterface.CreateNodeToParent(currentCreateObject, info.Node, false);
                }
            }
        }

        void AddCE(object sender, EventArgs e)
        {
            // Applies to every selected node, one call per node.
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                CommonTransInterface.AddCE(node.NodeObject);
            }
        }
        void RemoveCE(object sender, EventArgs e)
        {
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                CommonTransInterface.RemoveCE(node.NodeObject);
            }
        }

        void ShowRefNodes(object sender, EventArgs e)
        {
            // Collects the whole selection into one SelectSet so that a single message carries all
            // the nodes.
            SelectSet set = new SelectSet();
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                set.Add(node.NodeObject);
            }
            Message mesShowRef = new Message(PelretecEnum.Tree, PelretecEnum.ShowRefNodes);
            mesShowRef.AddParam(set).Invoke();
        }
        void ZoomE(object sender, EventArgs e)
        {
            // Acts only when exactly one node is selected.
            PelretecTreeNode currentNode = GetCurrentNode();
            if (currentNode != null)
            {
                Message message = new Message("GetNodeExtents");
                message.Params.Add(currentNode.NodeObject);
                message.Invoke();
            }

        }

        void RenameCE(object sender, EventArgs e)
        {
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            // The label is reset to the plain Name so the user edits the name rather than the
            // navigation text. AfterLabelEdit puts the navigation text back.
            treeNode.Text = treeNode.NodeObject.Name;
            SelectedNode = treeNode;
            treeNode.BeginEdit();
        }

        void CopyCE(object sender, EventArgs e)
        {
            List<NodeObject> list = new List<NodeObject>();
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                list.Add(node.NodeObject);
            }
            // The system clipboard is cleared first, and the nodes go only to the application's
            // own clipboard.
            System.Windows.Forms.Clipboard.Clear();
            Pelretec.CommandUI.PelretecClipboard.Copy(list);
        }

        void DeleteCE(object sender, EventArgs e)
        {
            List<NodeObject> list = new List<NodeObject>();
            SelectSet set = new SelectSet();
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                set.Add(node.NodeObject);
                // Objects that declare linked objects add those to the same set, so the linked
                // objects are deleted together with them. The set then feeds the list.
                if (node.NodeObject is IDeleteLinkObject)//如果节点是定义了关联关系时 做特殊处理
                {
                    IDeleteLinkObject deleteLinkObject = node.NodeObject as IDeleteLinkObject;
                    set.Add(deleteLinkObject.GetDeleteLinks());
                }
            }
            foreach (var item in set)
            {
                list.Add(item);
            }
            // With nothing selected no confirmation is shown. Otherwise the user must answer Yes,
            // and a false result from DeleteMultiNode shows a failure box.
            if (list.Count == 0)
            {
                return;
            }
            if (DialogResult.Yes != MessageBox.Show("是否删除选中的节点？", "提示", MessageBoxButtons.YesNo))
            {
                return;
            }
            if (!CommonTransInterface.DeleteMultiNode(list))
            {
                MessageBox.Show("删除操作失败！");
            }
        }

        void Plaster(object sender, EventArgs e)
        {
            try
            {
                // Pastes into the single selected node. Any exception is logged and shown to the
                // user.
                PelretecTreeNode treeNode = GetCurrentNode();
                NodeObject currentNode = treeNode.NodeObject;
                PelretecClipboard.Plaster(currentNode);
            }
            catch (Exception ee)
            {
                ErrorManager.Error(ee);
                MessageBox.Show(ee.Message);
            }
        }

        private void ShowAttribute(object sender, EventArgs e)
        {
            // Sends every selected node to the attribute editor; with nothing selected, no message
            // is sent.
            IList<NodeObject> nodes = new List<NodeObject>();
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                nodes.Add(node.NodeObject);
            }
            if (nodes.Count == 0)
            {
                return;
            }
            Message message = new Message("EditAttribute");
            message.AddParam(nodes);
            message.Invoke();
        }
        private void DrawIso(object sender, EventArgs e)
        {
            // Requires one selected node that is not a World. The message itself carries only the
            // command name and three flags, not the node.
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            NodeObject node = treeNode.NodeObject;
            if (node is World || node == null)
            {
                return;
            }
            Message message = new Message("SendStringToExecute");
            message.AddParam("AutoIso").AddParam(true).AddParam(false).AddParam(false).Invoke();
        }
        private void DrawPlane(object sender, EventArgs e)
        {
            // Uses the same guards as DrawIso but sends a different command name.
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            NodeObject node = treeNode.NodeObject;
            if (node is World || node == null)
            {
                return;
            }
            Message message = new Message("SendStringToExecute");
            message.AddParam("AutoPlaneEx").AddParam(true).AddParam(false).AddParam(false).Invoke();
        }

        private void AutoReport(object sender, EventArgs e)
        {
            // Requires one non-World node, and unlike the drawing entries it passes that node to
            // the report message.
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            NodeObject node = treeNode.NodeObject;
            if (node is World || node == null)
            {
                return;
            }
            Message message = new Message("DRAFT.AutoReport");
            message.AddParam(node).Invoke();
        }

        private void QueryChildren(object sender, EventArgs e)
        {
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            Message message = new Message("QueryChildren");
            message.AddParam(treeNode.NodeObject);
            message.Invoke();
        }

        private void EditChildren(object sender, EventArgs e)
        {
            // Acts only on a single selected node, which is passed to the batch-edit message.
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            Message message = new Message("EditChildren");
            message.AddParam(treeNode.NodeObject);
            message.Invoke();
        }

        private void ModifyRules(object sender, EventArgs e)
        {
            // Sends the single selected node to the design-engine form message. The menu offers
            // this entry only inside equipment.
            PelretecTreeNode treeNode = GetCurrentNode();
            if (treeNode == null)
            {
                return;
            }
            Message message = new Message(PelretecEnum.WinForms, PelretecEnum.DesignEngin);
            message.AddParam(treeNode.NodeObject);
            message.Invoke();
        }

        void PelretecTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            // The clicked node becomes the application's active object before the selection
            // changes, whatever button was pressed.
            m_mouseStatus = e.Button;
            PelretecTreeNode node = (PelretecTreeNode)GetNodeAt(e.Location);
            if (node == null)
            {
                return;
            }
            NodeObject nodeObj = node.NodeObject;
            Application.Instance().ActiveObject = nodeObj;
            if (e.Button == MouseButtons.Left)
            {
                // The Visual Basic Keyboard class reads the modifier keys as they are at this
                // moment.
                Keyboard keyboard = new Keyboard();
                if (keyboard.ShiftKeyDown)
                {
                    bool isEqual = false;
                    List<PelretecTreeNode> listItem = new List<PelretecTreeNode>();
                    TreeNode tn = this.Nodes[0];
                    // Range selection walks the visible nodes from the top. The flag flips on
                    // reaching either the anchor or the clicked node, and both ends plus
                    // everything between them are collected. For example, with A, B, C and D
                    // visible, anchor B and a click on D, the result is {B, C, D}. A click on the
                    // anchor itself leaves the flag unchanged and selects only that node. If the
                    // anchor is not visible, the flag flips once and everything from the clicked
                    // node down is taken.
                    for (; tn != null; tn = tn.NextVisibleNode)
                    {
                        if (tn == m_lastSelectTreeNode || tn == node)
                        {
                            isEqual = (m_lastSelectTreeNode == node) ? isEqual : !isEqual;
                            listItem.Add(tn as PelretecTreeNode);
                        }
                        else if (isEqual)
                        {
                            listItem.Add(tn as PelretecTreeNode);
                        }
                    }
                    SetSelectTreeNode(listItem);
                }
                else
                {
                    // Ctrl toggles the clicked node in or out of the selection; a plain click
                    // replaces the whole selection.
                    SetSelectTreeNode(node, keyboard.CtrlKeyDown);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Right-clicking an unselected node replaces the selection with it. Right-clicking
                // a node that is already selected keeps a multi-selection for the menu.
                if (!m_currentSet.ContainsKey(node))
                {
                    SetSelectTreeNode(node, false);
                }
                CreateDynamicMenu();
            }
            // After any click on a node, the property editor receives the whole current selection.
            IList<NodeObject> listActive = new List<NodeObject>();
            foreach (PelretecTreeNode t in GetCurrentNodes())
            {
                listActive.Add(t.NodeObject);
            }
            Application.Instance().ActiveProject.MainForm.OnObjectActivedPropertyEditor(listActive);
        }

        void PelretecTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Closes the gate again once a permitted native selection has completed.
            m_allowSelect = false;
        }

        void PelretecTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Native selection goes through only while Browse has opened the gate; every other
            // attempt, including clicks, is cancelled here.
            e.Cancel = !m_allowSelect;
        }

        void PelretecTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 starts a rename just like the menu entry.
            if (e.KeyValue == (int)Keys.F2)
            {
                RenameCE(null, null);
            }
        }

        void PelretecTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            SelectedNode = null;
            PelretecTreeNode treeNode = GetCurrentNode();
            // A label of "World" is ignored. Label is null when the edit produced no new text, and
            // then only the display text is restored.
            if (treeNode == null || e.Label == "World")
            {
                return;
            }
            try
            {
                NodeObject nodeObj = treeNode.NodeObject;
                if (e.Label != null)
                {
                    // The rename is made on a clone and applied through ModifyNodeBy, so it goes
                    // through the transaction interface instead of setting the node directly.
                    NodeObject newNode = (NodeObject)nodeObj.Clone();
                    // Text after the first space becomes the name, so a navigation-style label
                    // such as "PIPE P-101" yields "P-101", while "P-101" is used unchanged.
                    int nIndex = e.Label.IndexOf(" ");
                    if (nIndex >= 0)
                    {
                        newNode.Name = e.Label.Substring(nIndex + 1);
                    }
                    else
                    {
                        newNode.Name = e.Label;
                    }
                    CommonTransInterface.ModifyNodeBy(nodeObj, newNode, false);
                }
                // The typed text is discarded by cancelling the edit, and the label is rebuilt
                // from the node's navigation name.
                treeNode.Text = nodeObj.GetNavigationName();
                e.CancelEdit = true;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        void PelretecTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // The drop point arrives in screen coordinates and must be converted before
            // hit-testing.
            Point p = this.PointToClient(new Point(e.X, e.Y));
            PelretecTreeNode target = (PelretecTreeNode)GetNodeAt(p);
            NodeObject nodeObj = target.NodeObject;
            try
            {
                Keyboard keyboard = new Keyboard();
                // Ctrl copies. If the target can contain the dragged nodes, they are appended
                // after its last child (index = child count). Otherwise, if the target's owner can
                // contain them, they are inserted just after the target: a target at index 2
                // places them at 3. If neither is true, nothing happens and no error is raised.
                if (keyboard.CtrlKeyDown)
                {
                    bool isOk = true;
                    if (ClassRelationManager.Instance.IsParent(m_dragSets, nodeObj))
                    {
                        isOk = CommonTransInterface.CopyNodeToParent(m_dragSets, nodeObj, nodeObj.SubObjects.Count);
                    }
                    else if (ClassRelationManager.Instance.IsParent(m_dragSets, nodeObj.Owner))
                    {                        
                        isOk = CommonTransInterface.CopyNodeToParent(m_dragSets, nodeObj.Owner, nodeObj.Owner.SubObjects.IndexOf(nodeObj) + 1);
                    }
                    if (!isOk)
                    {
                        // A false result becomes an exception so the catch below shows the common
                        // failure message.
                        throw new Exception("操作失败");
                    }
                }
                else if (keyboard.ShiftKeyDown)
                {
                    // Shift moves. The target must be in the same database as the first dragged
                    // node, and every dragged node's owner must have the same type as the first
                    // one's owner. Only the type is compared, not the owner object.
                    if (m_dragSets[0].Id.DbId != nodeObj.Id.DbId)
                    {
                        MessageBox.Show("不同数据库之间不允许剪切节点");
                        return;
                    }
                    string strParentType = m_dragSets[0].Owner.Type;
                    foreach (NodeObject node in m_dragSets)
                    {
                        if (node.Owner.Type != strParentType)
                        {
                            MessageBox.Show("剪切的节点不全在一个节点下,不能移动");
                            return;
                        }
                    }
                    //排序
                    for (int i = 0; i < m_dragSets.Count - 1; i++)
                    {
                        // Sorts the shared drag set in place by ascending ListKey, so the nodes
                        // are moved in their current list order.
                        for (int j = i + 1; j < m_dragSets.Count; j++)
                        {
                            if (m_dragSets[i].ListKey > m_dragSets[j].ListKey)
                            {
                                NodeObject t = m_dragSets[i];
                                m_dragSets[i] = m_dragSets[j];
                                m_dragSets[j] = t;
                            }
                        }
                    }

                    CommonTransInterface.CutNodeToAnotherNode(m_dragSets, nodeObj);
                }
            }
            catch (Exception ee)
            {
                ErrorManager.Error(ee);
                MessageBox.Show(  "操作失败");
            }
        }
        
        void PelretecTreeView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts the drag on entry; DragOver then narrows the allowed effect on every move.
            e.Effect = DragDropEffects.Move;
        }

        void PelretecTreeView_DragOver(object sender, DragEventArgs e)
        {
            Keyboard keyboard = new Keyboard();
            // Without Ctrl or Shift the drop is refused, so a plain drag never changes anything.
            if (keyboard.CtrlKeyDown || keyboard.ShiftKeyDown)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            Point p = this.PointToClient(new Point(e.X, e.Y));
            PelretecTreeNode target = (PelretecTreeNode)GetNodeAt(p);
            if (target == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            NodeObject nodeObj = target.NodeObject;
            m_dragSets.GetParentType();
            // The target must be able to take the dragged nodes either as its children or as its
            // siblings.
            if (!ClassRelationManager.Instance.IsParent(m_dragSets, nodeObj) && !ClassRelationManager.Instance.IsBrother(m_dragSets, nodeObj))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Between modules with different owners only a Ctrl copy is allowed; a Shift move is
            // refused.
            if (m_dragSets[0].GetModule().Owner != nodeObj.GetModule().Owner && !keyboard.CtrlKeyDown)//如果不同的模型之间拖动
            {
                e.Effect = DragDropEffects.None;
            }
        }

        void PelretecTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The shared drag set is rebuilt from the current selection. A World anywhere in the
            // selection cancels the drag before any drag starts.
            m_dragSets.Clear();
            foreach (PelretecTreeNode node in GetCurrentNodes())
            {
                if (node.NodeObject is World)
                {
                    return;
                }
                m_dragSets.Add(node.NodeObject);
            }
            if (m_dragSets.Count > 0)
            {
                // The set is also passed as the drag data, but the drop handlers read the static
                // field.
                this.DoDragDrop(m_dragSets, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// The dictionary is used as a set of selected tree nodes, and its values are always 0.
        /// Enumeration order follows the dictionary, not the tree.
        /// </summary>
        Dictionary<PelretecTreeNode, int> m_currentSet = new Dictionary<PelretecTreeNode, int>();

        /// <summary>
        /// Selected tree nodes
        /// </summary>
        /// <returns>Selected nodes</returns>
        public IList<PelretecTreeNode> GetCurrentNodes()
        {
            // Returns a copy, so callers can change the selection while they loop over the result.
            List<PelretecTreeNode> stack = new List<PelretecTreeNode>();
            foreach (PelretecTreeNode node in m_currentSet.Keys)
            {
                stack.Add(node);
            }
            return stack;
        }

        /// <summary>
        /// The single selected tree node, or null
        /// </summary>
        /// <returns>Selected node</returns>
        public PelretecTreeNode GetCurrentNode()
        {
            // Returns a node only when exactly one is selected; with zero or several it returns
            // null.
            if (m_currentSet.Count == 1)
            {
                foreach (PelretecTreeNode node in m_currentSet.Keys)
                {
                    return node;
                }
            }
            return null;
        }

        void PelretecTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Fills the node's children the first time it is expanded.
                PelretecTreeNode treeNode = e.Node as PelretecTreeNode;
                TreeNodeRetrieveSub(treeNode);
            }
            catch (Exception ee)
            {
                ErrorManager.Error(ee, ErrorManager.eAssert);
            }
        }

        /// <summary>
        /// 定位树节点
        /// </summary>
        /// <param name="node">Node</param>
        public void Browse(NodeObject node)
        {
            if (node == null)
            {
                return;
            }
            //定位树结点要打开结点
            if (node is IPseudoObject)
            {
                node = (node as IPseudoObject).ActualObject;
            }
            PelretecTreeNode treeNode = GetTreeNode(node);
            // Walks from the target up toward the root. Each owner's children are filled before it
            // is expanded, which also adds the current tree node to that owner so that Parent is
            // set for the next step. The loop stops at the root, or at a node whose tree node has
            // no parent.
            while (treeNode != null && treeNode.NodeObject != m_Root)
            {
                PelretecTreeNode parentNode = GetTreeNode(treeNode.NodeObject.Owner);
                TreeNodeRetrieveSub(parentNode);
                parentNode.Expand();
                treeNode = treeNode.Parent as PelretecTreeNode;

            }
            PelretecTreeNode lastTreeNode = GetTreeNode(node);
            // Native selection is allowed just long enough for the control to move to this node,
            // then cleared so that only the colour-based selection set below remains.
            m_allowSelect = true;
            SelectedNode = lastTreeNode;
            SelectedNode = null;
            m_allowSelect = false;
            SetSelectTreeNode(lastTreeNode, false);
        }

        void SetSelectTreeNode(PelretecTreeNode node, bool isAppend)
        {
            // One Message object is reused for every notification through Reset.
            Message disMes = new Message("");
            // Without append, the clicked node becomes the range anchor, and each previously
            // selected node is uncoloured and announced with its own AfterChangeSelect message.
            if (!isAppend)
            {
                m_lastSelectTreeNode = node;
                foreach (PelretecTreeNode n in m_currentSet.Keys)
                {
                    n.BackColor = Color.Empty;
                    n.ForeColor = Color.Empty;
                    disMes.Reset(PelretecEnum.Navigator, PelretecEnum.NavigatorAfterChangeSelect).AddParam(n.NodeObject).Invoke();
                }
                m_currentSet.Clear();
            }
            // A node already present can only occur in append mode; Ctrl-clicking a selected node
            // removes it. Otherwise the node is added and announced with BeforeChangeSelect.
            if (m_currentSet.ContainsKey(node))
            {
                node.BackColor = Color.Empty;
                node.ForeColor = Color.Empty;
                m_currentSet.Remove(node);
                disMes.Reset(PelretecEnum.Navigator, PelretecEnum.NavigatorAfterChangeSelect).AddParam(node.NodeObject).Invoke();
            }
            else
            {
                // Highlights the node in a semi-transparent blue (alpha 145) with white text.
                node.BackColor = Color.FromArgb(145, 49, 106, 197);
                node.ForeColor = Color.White;
                m_currentSet[node] = 0;
                disMes.Reset(PelretecEnum.Navigator, PelretecEnum.NavigatorBeforeChangeSelect).AddParam(node.NodeObject).Invoke();
            }

            //修改模型模块下的选择集
            Module module = Application.Instance().ActiveProject.ActiveModule;
            { //建立节点列表
                List<NodeObject> nodeSet = new List<NodeObject>();
                foreach (PelretecTreeNode item in m_currentSet.Keys)
                {
                    nodeSet.Add(item.NodeObject);
                }

                // The module's selection is replaced with the full current list on every call.
                module.SetSelectNodes(nodeSet, false);
            }
        }

        void SetSelectTreeNode(IList<PelretecTreeNode> nodes)
        {
            Message disMes = new Message("");

            // Unlike the single-node overload, this sends one AfterChangeSelect for the whole old
            // set and one BeforeChangeSelect for the whole new set, and it leaves the range anchor
            // unchanged.
            SelectSet set = new SelectSet();
            foreach (PelretecTreeNode n in m_currentSet.Keys)
            {
                n.BackColor = Color.Empty;
                n.ForeColor = Color.Empty;
                set.Add(n.NodeObject);
            }
            disMes.Reset(PelretecEnum.Navigator, PelretecEnum.NavigatorAfterChangeSelect).AddParam(set).Invoke();
            set.Clear();
            m_currentSet.Clear();

            foreach (PelretecTreeNode node in nodes)
            {
                node.BackColor = Color.FromArgb(145, 49, 106, 197);
                node.ForeColor = Color.White;
                m_currentSet[node] = 0;
                set.Add(node.NodeObject);
            }
            disMes.Reset(PelretecEnum.Navigator, PelretecEnum.NavigatorBeforeChangeSelect).AddParam(set).Invoke();

            //修改模型模块下的选择集
            Module module = Application.Instance().ActiveProject.ActiveModule;

            { //模型模块由选择引起的
                module.SetSelectNodes(set, false);
            }
        }

        void TreeNodeRetrieveSub(PelretecTreeNode treeNode)
        {
            // HasBeenExpanded marks a node whose children are already filled. Callers reset it to
            // force a refill.
            if (treeNode.HasBeenExpanded)
            {
                return;
            }
            treeNode.HasBeenExpanded = true;
            // Children are cleared and the cached tree nodes re-added, so existing child nodes
            // keep their own filled subtrees.
            treeNode.Nodes.Clear();
            NodeObject nodeObj = treeNode.NodeObject;
            foreach (NodeObject child in nodeObj.SubObjects)
            {
                PelretecTreeNode childNode = GetTreeNode(child);
                string strText = child.GetNavigationName();
                // The text is assigned only when it differs from the current label.
                if (childNode.Text != strText)
                {
                    childNode.Text = strText;
                }
                treeNode.Nodes.Add(childNode);
            }
        }

        Dictionary<NodeObject, PelretecTreeNode> m_treeNodeDict = new Dictionary<NodeObject, PelretecTreeNode>();
        /// <summary>
        /// Ensures there is one tree node per NodeObject, created on first request. Entries are
        /// removed only by TreeNodeRemove, or all at once by LoadRoot.
        /// </summary>
        PelretecTreeNode GetTreeNode(NodeObject node)
        {
            PelretecTreeNode treeNode;
            if (m_treeNodeDict.TryGetValue(node, out treeNode))
            {
                return treeNode;
            }
            treeNode = new PelretecTreeNode(node);
            m_treeNodeDict.Add(node, treeNode);
            return treeNode;
        }

        bool m_bAttached = false;

        /// <summary>
        /// Attach
        /// </summary>
        public void AttachNodeChangedEvent()
        {
            // The flag prevents a second subscription. It is set even when no project is active,
            // so later calls attach nothing until it is detached.
            if (!m_bAttached)
            {
                m_bAttached = true;
                Project project = Application.Instance().ActiveProject;
                if (project != null)
                {
                    project.ChangedEvent.Attach(OnPropertyChanged);
                }	
            }
        }

        /// <summary>
        /// Dettach
        /// </summary>
        public void DettachNodeChangedEvent()
        {
            // Detaches from whichever project is active at the time of this call.
            if (m_bAttached)
            {
                m_bAttached = false;
                Project project = Application.Instance().ActiveProject;
                if (project != null)
                {
                    project.ChangedEvent.Dettach(OnPropertyChanged);
                }	

            }
        }

        /// <summary>
        /// OnProperty Changed
        /// </summary>
        /// <param name="eventType">event type</param>
        /// <param name="list">node list</param>
        public void OnPropertyChanged(NodeChangedEventType eventType, IList<NodeObject> list)
        {
            // Redrawing is suspended for the whole batch, and EndUpdate in finally resumes it even
            // after an error. An unknown event type throws and is shown in a message box.
            BeginUpdate();
            try
            {
                if (eventType == NodeChangedEventType.Remove)
                {
                    foreach (NodeObject node in list)
                    {
                        TreeNodeRemove(node);
                    }
                }
                else if (eventType == NodeChangedEventType.Create)
                {
                    TreeNodeCreate(list);
                }
                else if (eventType == NodeChangedEventType.Reference)
                {
                    TreeNodeRefence(list);
                }
                else
                {
                    throw new Exception("未知类型");
                }
            }
            catch (Exception ee)
            {
                ErrorManager.Error(ee);
                MessageBox.Show(ee.Message);
            }
            finally
            {
                EndUpdate();
            }
        }

        void TreeNodeCreate(IList<NodeObject> list)
        {
            // Collects the distinct owners of the new nodes. Only owners that already have tree
            // nodes are refilled; any other owner fills itself when it is first expanded.
            IDictionary<NodeObject, int> parentSet = new Dictionary<NodeObject, int>();
            foreach (NodeObject node in list)
            {
                parentSet[node.Owner] = 0;
            }
            foreach (NodeObject node in parentSet.Keys)
            {
                if (m_treeNodeDict.ContainsKey(node))
                {
                    PelretecTreeNode treeNode = GetTreeNode(node);
                    treeNode.HasBeenExpanded = false;
                    TreeNodeRetrieveSub(treeNode);
                }
            }
        }

        void TreeNodeRemove(NodeObject node)
        {
            // Nodes that never got a tree node have nothing to remove.
            if (!m_treeNodeDict.ContainsKey(node))
            {
                return;
            }

            PelretecTreeNode parentTreeNode = GetTreeNode(node.Owner);
            parentTreeNode.Nodes.Remove(GetTreeNode(node));
            m_treeNodeDict.Remove(node);
            // The remaining siblings' labels are refreshed only when the parent's children are
            // filled.
            if (parentTreeNode.HasBeenExpanded)
            {
                foreach (PelretecTreeNode childNode in parentTreeNode.Nodes)
                {
                    childNode.Text = childNode.NodeObject.GetNavigationName();
                }
            }
            // Recurses into children that have cached tree nodes so their cache entries are
            // dropped as well.
            foreach (NodeObject child in node.SubObjects)
            {
                if (m_treeNodeDict.ContainsKey(child))
                {
                    TreeNodeRemove(child);
                }
            }
        }

        void TreeNodeRefence(IList<NodeObject> list)
        {
            // First relabels each node and clears the children of filled nodes, then refills them
            // all in a second pass, once every flag has been reset.
            List<PelretecTreeNode> retrieved = new List<PelretecTreeNode>();
            foreach (NodeObject node in list)
            {
                if (m_treeNodeDict.ContainsKey(node))
                {
                    PelretecTreeNode treeNode = GetTreeNode(node);
                    treeNode.Text = node.GetNavigationName();
                    if (treeNode.HasBeenExpanded)
                    {
                        treeNode.HasBeenExpanded = false;
                        treeNode.Nodes.Clear();
                        retrieved.Add(treeNode);
                    }
                }
            }

            foreach (PelretecTreeNode item in retrieved)
            {
                TreeNodeRetrieveSub(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from project events before disposal so the project no longer calls into
            // this control.
            DettachNodeChangedEvent();
            base.Dispose(disposing);
        }
    }
}
