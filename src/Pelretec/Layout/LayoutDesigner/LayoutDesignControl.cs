/*
 * Hosts a form-designer surface whose root is a ComponentPaper holding a single
 * ComponentPaintAera, with the toolbox and property grid registered as services of the host
 * surface manager. Toolbar buttons and menu items carry a command name in their Tag, and
 * PerfomCommandAction turns it into a standard designer command or a save or load action. A layout
 * is written as XML: one element per component, a Property child whose children hold
 * string-converted property values, then the child components. A .txt file holds that XML
 * compressed. Loading clears the sheet and rebuilds children through AddComponent, which adds each
 * new component to the currently selected container, so the order of selections during a load
 * matters. OnSelectionChanged filters every selection change so the paper never stays selected,
 * then refreshes which commands are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Host;
using System.Xml;
using System.Drawing.Design;
using System.IO;
using System.Data;
using ToolboxLibrary;

namespace Pelretec.Layout.LayoutDesigner
{
    public partial class LayoutDesignControl : UserControl
    {
        #region 字段
        /// <summary>
        /// Owns the design surfaces; SetSelection returns without doing anything while this is
        /// null.
        /// </summary>
        HostSurfaceManager m_hostSurfaceManager;
        /// <summary>
        /// Host created in CustomInitialize; its DesignerHost root is the ComponentPaper that Paper
        /// returns.
        /// </summary>
        HostControl m_rootHostControl;
        /// <summary>
        /// Backing value for ShowSaveControls.
        /// </summary>
        bool m_bShowSaveControls;
        #endregion

        #region 属性
        /// <summary>
        /// Raised only by the save button and the save menu item, with no arguments; Save As writes
        /// a file through SaveAs instead.
        /// </summary>
        public event SaveLayout OnLayoutSave;

        public LayoutDesignControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it registers m_toolbox and
            // m_propertyGrid and docks the host in m_panelMain, all created there.
            CustomInitialize();

            // Static event: whenever a property object reports a size or location change, the
            // changed control is selected again so the grid refreshes.
            Propertys.Property.OnSizeOrLocationChanged += new Propertys.Property.SizeOrLocationChanged(Property_OnLocationChanged);
            // Hides the save button, the save menu item and their separator until a caller turns
            // them on.
            ShowSaveControls = false;
        }
        /// <summary>
        /// 清除全部设计
        /// </summary>
        public void ClearAll()
        {
            // Selects everything through the designer's global command, so the following Delete
            // acts on every component.
            PerfomCommandAction("SelectAll");
            object[] selection = GetSelection();
            // If the paint area is the only thing selected, the sheet holds nothing else, so there
            // is nothing to delete.
            if (selection.Length == 1 && selection[0] is Component.ComponentPaintAera)
            {
                return;
            }
            PerfomCommandAction("Delete");
            // The sheet's components are added to the selected container: the paint area is left
            // selected, as a delete leaves the deleted components' parent. (Mono's SelectAll also
            // selects the paper, and its Delete of the paper alone leaves nothing selected.)
            SetSelection(Paper.PaintAera);
        }
        /// <summary>
        /// 信息显示
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="bShowTextPage"></param>
        public void OutputMessage(string strText, bool bShowTextPage)
        {
            // Index 1 is the second tab, which holds m_richTextBox; the tab is switched only on
            // request and only when it is not already showing.
            if (bShowTextPage && this.m_tabControl.SelectedIndex != 1)
            {
                this.m_tabControl.SelectedIndex = 1;
            }
            // Each entry is a timestamp line, the text, then a blank line separating it from the
            // next entry.
            this.m_richTextBox.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                + "\n" + strText + "\n\n");
        }
        public void OutputMessage(string strText)
        {
            OutputMessage(strText, false);
        }
        /// <summary>
        /// 是否显示保存控件
        /// </summary>
        public bool ShowSaveControls
        {
            get
            {
                return m_bShowSaveControls;
            }
            set
            {
                // The three save items are always shown or hidden together.
                m_bShowSaveControls = value;
                this.m_tSBtnSave.Visible = value;
                this.m_tSMenuItemSave.Visible = value;
                this.m_tSSeparatorForSave.Visible = value;
            }
        }
        protected HostControl RootHostControl
        {
            get
            {
                return m_rootHostControl;
            }
            set
            {
                this.m_rootHostControl = value;
            }
        }
        protected Component.ComponentPaper Paper
        {
            get
            {
                // Null until CustomInitialize has created the host.
                if (RootHostControl == null)
                {
                    return null;
                }
                else
                {
                    // The as-cast yields null if the root component is not a ComponentPaper.
                    return RootHostControl.DesignerHost.RootComponent as Component.ComponentPaper;
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置被选中的组件集合
        /// </summary>
        /// <param name="component"></param>
        protected void SetSelection(IComponent component)
        {
            // Guards on the manager, not on RootHostControl; both are set in CustomInitialize.
            if (m_hostSurfaceManager == null)
            {
                return;
            }
            ISelectionService SelectionService = (ISelectionService)
                RootHostControl.HostSurface.GetService(typeof(ISelectionService));
            if (SelectionService != null)
            {
                // Passing null clears the selection with an empty array; otherwise the one
                // component becomes the whole selection.
                object[] newSelection = component == null ? new object[] { } : new object[] { component };
                SelectionService.SetSelectedComponents(newSelection);
            }
        }
        /// <summary>
        /// 获取被选中的组件集合
        /// </summary>
        /// <returns></returns>
        protected object[] GetSelection()
        {
            ISelectionService SelectionService = (ISelectionService)
                RootHostControl.HostSurface.GetService(typeof(ISelectionService));
            int count = SelectionService.SelectionCount;
            if (count == 0)
            {
                // Returns null rather than an empty array, so callers that index or read Length
                // depend on something being selected.
                return null;
            }
            object[] selection = new object[count];
            // Copies the selection into a fixed array, so later selection changes do not alter
            // what the caller holds.
            SelectionService.GetSelectedComponents().CopyTo(selection, 0);
            return selection;
        }
        /// <summary>
        /// 增加一个组件（以主机窗体为当前容器）
        /// </summary>
        /// <param name="theTypeToAdd">所要增加的组件的Type(必须是Control的子类型)</param>
        protected IComponent AddComponent(Type theTypeToAdd)
        {
            if (theTypeToAdd == null)//传入类型为空
            {
                throw new ArgumentNullException("theTypeToAdd");
            }

            IDesignerHost host = (IDesignerHost)RootHostControl.DesignerHost.GetService(typeof(IDesignerHost));

            // The root designer acts as the toolbox user; ToolPicked lets the designer create the
            // component and place it in its current container.
            IToolboxUser tbUser = host.GetDesigner(host.RootComponent) as IToolboxUser;
            if (tbUser != null)//将选中的组件增加到合适的容器中
            {
                ToolboxItem newTool = new ToolboxItem(theTypeToAdd);
                // The designer creates the instance from the type and selects it.
                tbUser.ToolPicked(newTool);
            }
            // 选择新增加的组件，使之成为当前属性设置组件
            object[] newSelection = GetSelection();
            // Relies on ToolPicked having left the new component as the first selected item; that
            // is the value returned.
            return newSelection[0] as IComponent;
        }
        /// <summary>
        /// 将设计生成Xml图形数据代码
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public XmlElement ToXmlElement(XmlDocument doc)
        {
            Component.ComponentPaper paper = Paper;
            // The paper may contain only its paint area; any other child control makes
            // serialization throw.
            if (Paper.Controls.Count > 1)
            {
                throw new Exception("图纸内包含非绘图区域的组件，无法执行系列化！");
            }
            // Writes the paper recursively, which includes the paint area and all its descendants.
            return ToXmlelement(paper, doc);
        }
        /// <summary>
        /// 将Xml图形数据代码反系列化设置到图纸上
        /// </summary>
        /// <param name="element"></param>
        public void FromXmlElement(XmlElement element)
        {
            // The current design is cleared first, so loading replaces the sheet rather than
            // merging into it.
            ClearAll();

            Type typePaper = Paper.GetType();

            // The root element must have the paper type's short name and a Type attribute equal to
            // its full name, exactly as ToXmlelement writes them.
            if (element.Name != typePaper.Name ||
                !element.HasAttribute("Type") || element.GetAttribute("Type") != typePaper.FullName)
            {
                throw new ArgumentException("给定的文件不是'布局编辑器文件'的合法形式！");
            }

            // The first child element is the paper's Property block.
            XmlElement childNode = element.FirstChild as XmlElement;

            UseConfig(Paper, childNode);

            // The next sibling is the paint area's element, whose children are the saved
            // components.
            childNode = childNode.NextSibling as XmlElement;

            try
            {
                // Unsubscribed during the rebuild, because re-selecting a control on each size or
                // location change would move the selection that AddComponent uses as the target
                // container.
                Propertys.Property.OnSizeOrLocationChanged -= new Propertys.Property.SizeOrLocationChanged(Property_OnLocationChanged);
                // The paint area already exists, so it is passed in and only configured and
                // filled, not created.
                FromXmlElement(Paper.PaintAera, childNode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and failure: resubscribes, re-selects components whose Property
                // is PropertyForModelContacted, then selects the paper, which OnSelectionChanged
                // turns into an empty selection with the paper's Property in the grid.
                Propertys.Property.OnSizeOrLocationChanged += new Propertys.Property.SizeOrLocationChanged(Property_OnLocationChanged);
                Update(Paper);
                SetSelection(Paper);
            }
        }
        /// <summary>
        /// 将图纸转化成Base64字符串
        /// </summary>
        /// <returns></returns>
        public string ToBase64String()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = ToXmlElement(doc);
            // The result is whatever Compress makes of the outer XML text; FromBase64String
            // reverses it with Decompress.
            return Propertys.StringOperation.Compress(element.OuterXml);
        }
        /// <summary>
        /// 从Base64字符串中创建图纸布局
        /// </summary>
        /// <param name="strBase64String"></param>
        public void FromBase64String(string strBase64String)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities in the text are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(Propertys.StringOperation.Decompress(strBase64String));
            FromXmlElement(doc.DocumentElement);
        }
        /// <summary>
        /// 将Xml图形数据代码反系列化设置到图纸上
        /// </summary>
        /// <param name="iComponent"></param>
        /// <param name="element"></param>
        protected void FromXmlElement(Component.IComponent iComponent, XmlElement element)
        {
            // The Type attribute holds a full name without an assembly, so Type.GetType resolves
            // it only from the calling assembly or mscorlib and otherwise returns null, which
            // makes AddComponent throw ArgumentNullException.
            Type type = Type.GetType(element.GetAttribute("Type"));

            if (iComponent == null)
            {
                // A null component means this element describes a new one; it is created inside
                // whatever container is currently selected.
                iComponent = AddComponent(type) as Component.IComponent;
            }

            XmlElement childNode = element.FirstChild as XmlElement;
            // The first child element is always the Property block; the elements after it are
            // child components.
            UseConfig(iComponent, childNode);

            while (childNode != null)
            {
                childNode = childNode.NextSibling as XmlElement;
                if (childNode != null)
                {
                    FromXmlElement(null, childNode);
                    // Building a child leaves that child or one of its descendants selected, so
                    // this component is selected again and the next sibling lands beside the
                    // previous one, not inside it. Example: with children A (holding C) and B, A
                    // is created, C goes into A, A is re-selected, then this component is
                    // re-selected before B is created.
                    SetSelection(iComponent as IComponent);
                }
            }
        }
        /// <summary>
        /// 采用Xml节点数据构建属性
        /// </summary>
        /// <param name="iComponent"></param>
        /// <param name="propertyNode"></param>
        protected void UseConfig(Component.IComponent iComponent, XmlElement propertyNode)
        {
            Type typeProperty = iComponent.Property.GetType();
            // The Type attribute must equal the full name of the component's property object's
            // type, or the whole element is rejected.
            if (!propertyNode.HasAttribute("Type") || propertyNode.GetAttribute("Type") != typeProperty.FullName)
            {
                throw new ArgumentException("给定的Xml节点" + propertyNode.Name + "不是" + iComponent.GetType().Name + "的属性类型！");
            }

            // Updating is held true while the saved values are assigned and set back to false
            // after the loop.
            iComponent.Property.Updating = true;
            foreach (XmlElement node in propertyNode)
            {
                try
                {
                    // An element name with no matching public property gives null here, so the
                    // next line throws and that property is only logged; the remaining properties
                    // are still applied.
                    System.Reflection.PropertyInfo pInfo = typeProperty.GetProperty(node.Name);
                    TypeConverter convert = TypeDescriptor.GetConverter(pInfo.PropertyType);
                    // ConvertFromString reverses the ConvertToString used by ToXmlelement for the
                    // same property type.
                    pInfo.SetValue(
                        iComponent.Property,
                        convert.ConvertFromString(node.InnerText),
                        null);
                }
                catch (Exception ex)
                {
                    OutputMessage("反系列化属性失败，信息：\n" + ex.ToString());
                }
            }
            iComponent.Property.Updating = false;
        }
        /// <summary>
        /// 利用属性数据生成Xml节点
        /// </summary>
        /// <param name="iComponent"></param>
        /// <param name="doc"></param>
        protected XmlElement ToXmlelement(Component.IComponent iComponent, XmlDocument doc)
        {
            Type nodeType = iComponent.GetType();

            // The element takes the component's short type name, while the Type attribute keeps
            // the full name that loading passes to Type.GetType.
            XmlElement root = doc.CreateElement(nodeType.Name);
            root.SetAttribute("Type", nodeType.FullName);

            Type propertyType = iComponent.Property.GetType();

            // Property is appended first, and loading expects it as the first child element.
            XmlElement property = doc.CreateElement("Property");
            property.SetAttribute("Type", propertyType.FullName);
            root.AppendChild(property);

            System.Reflection.PropertyInfo[] infos = propertyType.GetProperties();
            foreach (System.Reflection.PropertyInfo info in infos)
            {
                // Only read-write properties are written, since loading assigns each value back
                // through its setter.
                if (!info.CanRead || !info.CanWrite)
                {
                    continue;
                }
                // Properties marked NoSerialize are left out of the file.
                object[] atts = info.GetCustomAttributes(
                        typeof(Propertys.Attributes.NoSerializeAttribute), false);
                if (atts != null && atts.Length > 0)
                {
                    continue;
                }

                Type type = info.PropertyType;
                TypeConverter convert = TypeDescriptor.GetConverter(type);
                string value = convert.ConvertToString(info.GetValue(iComponent.Property, null));
                atts = info.GetCustomAttributes(
                        typeof(Propertys.Attributes.PathPropertyAttribute), false);
                // Non-empty values of properties marked as paths are stored in relative form
                // through PathConvert.
                if (atts != null && atts.Length > 0 && value != null && value.Length > 0)
                {
                    value = Pelretec.FrameWork.PathConvert.GetRelativepath(value);
                }
                XmlElement propertyInfo = doc.CreateElement(info.Name);
                propertyInfo.InnerText = value;
                property.AppendChild(propertyInfo);
            }

            Control host = iComponent as Control;
            // WinForms puts the front of the z-order at index 0, so children are written from the
            // back control to the front one.
            for (int i = host.Controls.Count - 1; i >= 0; i--)
            {
                Control control = host.Controls[i];
                // Child controls that are not IComponent are skipped with their whole subtree.
                if (!(control is Component.IComponent))
                {
                    continue;
                }
                Component.IComponent component = control as Component.IComponent;
                root.AppendChild(ToXmlelement(component, doc));
            }

            return root;
        }
        #endregion
        #region 事件
        /// <summary>
        /// 系统初始化
        /// </summary>
        private void CustomInitialize()
        {
            m_hostSurfaceManager = new HostSurfaceManager();

            // The toolbox is registered as the IToolboxService, and the property grid under its
            // own control type.
            m_hostSurfaceManager.AddService(typeof(IToolboxService), m_toolbox);
            m_hostSurfaceManager.AddService(typeof(PropertyGrid), m_propertyGrid);

            // A new design host with a ComponentPaper as its root component, created with no
            // loader.
            RootHostControl = m_hostSurfaceManager.GetNewHost(typeof(Component.ComponentPaper),
                                                          LoaderType.NoLoader);

            // The toolbox gets the host so it can create components on this surface.
            m_toolbox.DesignerHost = RootHostControl.DesignerHost;

            RootHostControl.Parent = m_panelMain;
            RootHostControl.Dock = DockStyle.Fill;

            // Subscribed before the paint area is added, so selection changes caused by adding it
            // already pass through the filtering handler.
            RootHostControl.HostSurface.SelectionService.SelectionChanged += new EventHandler(SelectionService_SelectionChanged);
            // The paint area is created through the root designer like any toolbox item, then
            // stored on the paper.
            IComponent paintAera = AddComponent(typeof(Component.ComponentPaintAera));
            Component.ComponentPaintAera theHost = paintAera as Component.ComponentPaintAera;

            Paper.PaintAera = theHost;
            // Selecting the paper puts its Property in the grid; OnSelectionChanged then empties
            // the selection.
            SetSelection(Paper);
        }
        /// <summary>
        /// 执行命令的实现
        /// </summary>
        /// <param name="strTag"></param>
        private void PerfomCommandAction(string strTag)
        {
            // The designer's menu command service runs the standard commands on the current
            // selection.
            IMenuCommandService mCommandService = RootHostControl.HostSurface.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
            try
            {
                // Lowercasing lets ClearAll pass "SelectAll" and "Delete" and still match the
                // cases; a null Tag throws here and ends in the failure message below.
                strTag = strTag.ToLower();   // 命令名为小写
                switch (strTag)
                {
                    case "delete":     // 删除菜单命令
                        mCommandService.GlobalInvoke(StandardCommands.Delete);
                        break;
                    case "selectall":  // 选择全部菜单命令
                        mCommandService.GlobalInvoke(StandardCommands.SelectAll);
                        break;
                    case "deleteall":
                        // Asks for confirmation first, and clears only on OK.
                        if (MessageBox.Show(this,
                            "确定清除所有组件吗？",
                            "清除",
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            ClearAll();
                        }
                        break;
                    #region  选择父对象
                    case "selectparent":
                        // Uses the first selected component; with nothing selected GetSelection
                        // returns null, and the resulting exception is reported by the catch
                        // below.
                        object[] selection = GetSelection();

                        if (selection.Length < 1)
                        {
                            break;
                        }

                        Control selectionCtrl = selection[0] as Control;

                        if (selectionCtrl == null)
                        {
                            break;
                        }

                        // The parent may be the paint area or the paper; selecting the paper is
                        // turned into an empty selection by OnSelectionChanged.
                        SetSelection(selectionCtrl.Parent);
                        break;
                    #endregion

                    #region 对齐设计
                    case "lefts":
                        mCommandService.GlobalInvoke(StandardCommands.AlignLeft);
                        break;
                    // "centers" maps to the horizontal-centers command and "middles" to the
                    // vertical-centers command.
                    case "centers":
                        mCommandService.GlobalInvoke(StandardCommands.AlignHorizontalCenters);
                        break;
                    case "rights":
                        mCommandService.GlobalInvoke(StandardCommands.AlignRight);
                        break;

                    case "tops":
                        mCommandService.GlobalInvoke(StandardCommands.AlignTop);
                        break;
                    case "middles":
                        mCommandService.GlobalInvoke(StandardCommands.AlignVerticalCenters);
                        break;
                    case "bottoms":
                        mCommandService.GlobalInvoke(StandardCommands.AlignBottom);
                        break;

                    case "bringtop":
                        mCommandService.GlobalInvoke(StandardCommands.BringToFront);
                        break;
                    #endregion

                    case "saveas":
                        this.SaveAs();
                        break;
                    case "loadfrom":
                        LoadFrom();
                        break;
                    // A command name with no case here is shown in a message box instead of being
                    // run.
                    default:
                        MessageBox.Show(strTag + "未处理！");
                        break;
                }
            }
            catch
            {
                // Any exception from a command is shown to the user in a generic failure message
                // and not rethrown.
                MessageBox.Show(this, "操作执行失败！");
            }
        }

        private void EnableCommandItems()
        {
            int length = this.RootHostControl.HostSurface.SelectionService.SelectionCount;
            object[] selectionList = new object[length];

            this.RootHostControl.HostSurface.SelectionService.GetSelectedComponents().CopyTo(selectionList, 0);

            // Alignment needs at least two components. Example: two labels selected gives length
            // 2, so alignment and delete are enabled while bring-to-front is disabled.
            bool bMoreThanOne = length > 1;
            bool bNothing = length == 0;
            // The paint area selected alone counts as no real component, so delete, bring-to-front
            // and select-parent stay disabled for it.
            bool bPaintAera = length == 1 && selectionList[0] is Component.ComponentPaintAera;
            bool bControl = !bNothing && !bPaintAera;
            #region 设计栏工具按钮
            this.m_tSBtnLefts.Enabled = this.m_tSMenuItem1Lefts.Enabled = bMoreThanOne;
            this.m_tSBtnBottoms.Enabled = this.m_tSMenuItemBottoms.Enabled = bMoreThanOne;
            this.m_tSBtnBringTop.Enabled = this.m_tSMenuItemBringTop.Enabled = bMoreThanOne ? false : bControl;
            this.m_tSBtnCenters.Enabled = this.m_tSMenuItemCenters.Enabled = bMoreThanOne;
            this.m_tSBtnDelete.Enabled = this.m_tSMenuItemDelete.Enabled = bControl;
            this.m_tSBtnMiddles.Enabled = this.m_tSMenuItemMiddles.Enabled = bMoreThanOne;
            // Right alignment exists only as a menu item, with no toolbar button.
            this.m_tSMenuItemRights.Enabled = bMoreThanOne;
            this.m_tSMenuItemSelectAll.Enabled = true;
            this.m_tSBtnSelectParent.Enabled = this.m_tSMenuItemSelectParent.Enabled = !bNothing && !bPaintAera;
            this.m_tSBtnTops.Enabled = this.m_tSMenuItemTops.Enabled = bMoreThanOne;
            #endregion
        }

        private void Update(Control control)
        {
            #region
            if (control == null)
            {
                // Null starts the walk at the paper.
                control = Paper;
            }

            if (control is Component.IComponent)
            {
                Component.IComponent setting = (Component.IComponent)control;

                if (setting.Property is Propertys.PropertyForModelContacted)
                {
                    // Each component whose Property is PropertyForModelContacted is selected in
                    // turn, and each selection raises SelectionChanged.
                    this.SetSelection(control);
                }
            }
            #endregion

            foreach (Control child in control.Controls)
            {
                // Depth-first over every descendant control, whether or not it is an IComponent.
                Update(child);
            }
        }
        /// <summary>
        /// 另存为
        /// </summary>
        private void SaveAs()
        {
            #region
            try
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Title = "保存布局为文件";
                saveFile.Filter = "XML布局文件(*.xml)|*.xml|TXT布局文件(*.txt)|*.txt||";
                if (saveFile.ShowDialog(this) == DialogResult.OK)
                {
                    this.OutputMessage("保存布局到文件：" + saveFile.FileName);
                    // The chosen extension decides the format; any extension other than .xml or
                    // .txt writes nothing.
                    string ext = Path.GetExtension(saveFile.FileName).ToLower();
                    if (ext == ".xml")
                    {
                        XmlDocument doc = new XmlDocument();
                        XmlElement root = this.ToXmlElement(doc);
                        // The element is created by the document but must be appended to become
                        // its root before Save.
                        doc.AppendChild(root);
                        doc.Save(saveFile.FileName);
                    }
                    else if (ext == ".txt")
                    {
                        StreamWriter sw = new StreamWriter(saveFile.FileName);
                        // The .txt format holds the compressed string that LoadFrom reads back
                        // through FromBase64String.
                        sw.Write(this.ToBase64String());
                        sw.Dispose();
                    }
                }
                saveFile.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are logged with full details, and the message tab is brought forward.
                OutputMessage("保存发生错误，信息：\n" + ex.ToString(), true);
            }
            #endregion
        }
        /// <summary>
        /// 从文件导入
        /// </summary>
        private void LoadFrom()
        {
            #region
            try
            {
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Title = "加载布局文件";
                openFile.Filter = "Xml布局文件(*.xml)|*.xml|文本布局文件(*.txt)|*.txt||";
                if (openFile.ShowDialog(this) == DialogResult.OK)
                {
                    OutputMessage("加载布局文件：" + openFile.FileName);
                    string ext = Path.GetExtension(openFile.FileName).ToLower();
                    if (ext == ".xml")
                    {
                        XmlDocument doc = new XmlDocument();
                        // External DTDs and entities in the loaded file are not resolved.
                        doc.XmlResolver = null;
                        using (StreamReader sr = new StreamReader(openFile.FileName))
                        {
                            doc.Load(sr);
                        }
                        // FromXmlElement clears the current design before rebuilding it from the
                        // file.
                        this.FromXmlElement(doc.DocumentElement);
                    }
                    else if (ext == ".txt")
                    {
                        string strContext;
                        using (StreamReader sr = new StreamReader(openFile.FileName))
                        {
                            strContext = sr.ReadToEnd();
                        }
                        this.FromBase64String(strContext);
                    }
                }
                openFile.Dispose();
            }
            catch (Exception ex)
            {
                // Any load failure is logged and the message tab is shown; the sheet may already
                // have been cleared by then.
                OutputMessage("加载发生错误，可能选择的文件不是合法布局文件，或文件已损坏。信息：\n" + ex.ToString(), true);
            }
            #endregion
        }
        #endregion
        #region 事件处理
        /// <summary>
        /// 系统初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayoutDesignControl_Load(object sender, EventArgs e)
        {
            // Runs the same setup as the constructor, building a new manager and host each time it
            // is called.
            CustomInitialize();
        }
        /// <summary>
        /// 被选择的组件变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            // The handler's own SetSelectedComponents calls raise SelectionChanged again; they are
            // not handled again. (Mono's selection service selects the root when the selection is
            // emptied, and raises the event on every set, so handling them would never end.)
            if (m_bSelectionChanging)
            {
                return;
            }
            m_bSelectionChanging = true;
            try
            {
                OnSelectionChanged(sender, e);
            }
            finally
            {
                m_bSelectionChanging = false;
            }
        }

        /// <summary>
        /// True only while OnSelectionChanged runs, so selection changes made from inside it are
        /// ignored.
        /// </summary>
        private bool m_bSelectionChanging = false;

        void OnSelectionChanged(object sender, EventArgs e)
        {
            // The paper is never left selected. When it is picked, its Property stays in the grid
            // and the selection is emptied.
            ISelectionService selectionService = (ISelectionService)sender;
            // An empty selection only updates the enabled commands; the grid keeps whatever object
            // it showed before.
            if (selectionService.SelectionCount == 0)
            {
                EnableCommandItems();
                return;
            }
            object[] selectionList = new object[selectionService.SelectionCount];
            selectionService.GetSelectedComponents().CopyTo(selectionList, 0);

            if (selectionList.Length == 1)
            {
                try
                {
                    // A non-IComponent selection fails this cast; the exception is swallowed and
                    // only the commands are refreshed.
                    Component.IComponent setting = (Component.IComponent)selectionList[0];
                    m_propertyGrid.SelectedObject = setting.Property;

                    if (setting is Component.ComponentPaper)
                    {
                        // When the paper is picked, its Property stays in the grid while the
                        // selection itself is emptied.
                        selectionService.SetSelectedComponents(new object[0]);
                    }
                }
                catch
                {
                }
                EnableCommandItems();
                return;
            }
            List<object> list = new List<object>();
            List<Propertys.Property> settingList = new List<Propertys.Property>();
            foreach (object selection in selectionList)
            {
                // In a multiple selection the paper and paint area are dropped. Example: SelectAll
                // returning the paper, the paint area and two labels keeps just the two labels.
                if (selection is Component.ComponentPaper || selection is Component.ComponentPaintAera)
                {
                    continue;
                }
                Component.IComponent setting = (Component.IComponent)selection;
                list.Add(setting);
                settingList.Add(setting.Property);
            }

            if (list.Count > 0)
            {
                selectionService.SetSelectedComponents(list);
                // All selected property objects go to the grid together, so it shows the
                // properties they share.
                m_propertyGrid.SelectedObjects = settingList.ToArray();
            }
            else
            {
                // If only the paper and paint area were selected, the selection is emptied and the
                // grid falls back to the paper's Property.
                selectionService.SetSelectedComponents(new object[0]);
                m_propertyGrid.SelectedObject =
                    ((Component.ComponentPaper)RootHostControl.DesignerHost.RootComponent).Property;
            }

            EnableCommandItems();
        }
        /// <summary>
        /// 宽度或高度发生变化
        /// </summary>
        /// <param name="control"></param>
        void Property_OnLocationChanged(Control control)
        {
            if (control != null)
            {
                // Clearing first makes the selection service report a change even if the control
                // was already selected, so the grid reloads its values.
                SetSelection(null);
                SetSelection(control);
            }
        }
        /// <summary>
        /// 命令菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandsMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            if (item != null)
            {
                // Menu items carry their command name in Tag.
                PerfomCommandAction(item.Tag as string);
            }
        }
        /// <summary>
        /// 命令按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandsBtn_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            if (btn != null)
            {
                // Toolbar buttons carry their command name in Tag, using the same names as the
                // menu items.
                PerfomCommandAction(btn.Tag as string);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tSBtnSave_Click(object sender, EventArgs e)
        {
            // The event is raised only when a handler is attached; otherwise clicking save does
            // nothing.
            if (OnLayoutSave != null)
            {
                OnLayoutSave();
            }
        }

        #endregion

    }
}
