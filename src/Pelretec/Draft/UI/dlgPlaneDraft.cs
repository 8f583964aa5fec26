/*
 * Runs the plan and section drawing dialog. The user picks a folder of XML drawing rule files, one
 * file is loaded into a DraftSpec, and each model view the rule defines is wrapped in a ViewProxy
 * and listed. Selecting a view copies its drafting nodes, slice planes, projection direction and
 * scales into the controls; switching away or submitting writes the controls back into that proxy
 * through SetCurrentView, with m_currentViewProxy marking which proxy the controls belong to.
 * Loading cascades: SetCurrentSpecDir fills the file list, and selecting an entry fires the
 * selection handler, which loads the spec, which then selects its first view. On submit the edits
 * are flushed and checked, then the dialog either closes with OK when modal or sends a
 * "Draft.Plan.Do" message with the spec and views when modeless.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;
using Pelretec.Forms;
using RalriNo;
using Pelretec.Draft.Transaction;
using Pelretec.Draft.Transaction.Plan;
using Pelretec.Draft.DraftModifySpec;
using static Pelretec.Draft.DraftModifySpec.ModifyFileForm;
using Pelretec.Draft.Specification;
using Pelretec.Draft.DraftCommon;
using System.Windows.Forms;

namespace Pelretec.Draft.UI
{
    public partial class dlgPlaneDraft : Form
    {
        /// <summary>
        /// Backing field for CurrentStatus; StatusLocker writes it on entry and restores the
        /// previous value on dispose.
        /// </summary>
        private Status m_eStatus;
        private Status CurrentStatus
        {
            get
            {
                return m_eStatus;
            }
            set
            {
                m_eStatus = value;
            }
        }
        /// <summary>
        /// The proxy whose settings the view controls currently show. Null means the controls
        /// belong to no view, so the next SetCurrentView call loads without first saving anything
        /// back.
        /// </summary>
        ViewProxy m_currentViewProxy; //模型的显示内容
        DraftSpec m_currentSpec = null; //当前使用的出图规则
        /// <summary>
        /// Holds only the file name, without the directory; the file-list handler compares it with
        /// the selected entry to skip reloading the same rule.
        /// </summary>
        string m_strCurrectSpecFile = ""; //当前规则文件名

        /// <summary>
        /// The order matters: controls must exist before they are filled, and InitDefautSpecPath
        /// runs last because it can load a spec and select a view, which reads the combo boxes
        /// filled just before. A missing design module only shows a notice; the dialog is still
        /// built.
        /// </summary>
        public dlgPlaneDraft()
        {
            InitializeComponent();
            //初始化节点树
            if (!m_simpleNavigation.SetRootTo(FrameWork.Module.DesignModule))
            {
                MessageBox.Show(this, "当前工程不存在设计模块数据！", "平断面图",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            //初始化快速剖切类型下拉列表
            m_p22CBoxDirection.Items.AddRange(ProjectionConvert.StandardNames());

            //初始化剖切面法向输入
            InitComboxPlanDirection();

            //显示默认规则文件夹
            InitDefautSpecPath();

            //监控出图规则变化
            DraftTransHandler.eSpecFileChanged += new DraftTransHandler.dSpecFileChanged(DraftTransHandler_eSpecFileChanged);
        }

        /// <summary>
        /// Reacts only to changes of plan-type rule files; changes to other rule kinds leave the
        /// list untouched.
        /// </summary>
        private void DraftTransHandler_eSpecFileChanged(
            ModifyFileForm.SpecType eSpecType, 
            ModifyFileForm.ModifyType eModifyType, 
            string strFileName)
        {
            if (eSpecType != ModifyFileForm.SpecType.ePLAN)
                return;
            UpdateSpecs();
        }

        /// <summary>
        /// Rebuilds the file list for the folder shown in the text box, or falls back to the
        /// configured default folder when that box is empty or the folder no longer exists.
        /// </summary>
        private void UpdateSpecs()
        {
            if (m_tBoxSpecDirectory.Text == null || m_tBoxSpecDirectory.Text == string.Empty
                || !Directory.Exists(m_tBoxSpecDirectory.Text))
            {
                InitDefautSpecPath();
                return;
            }
            // Passing null as the file name lets SetCurrentSpecDir keep the previously loaded file
            // selected if it is still present. Because the selection handler skips a name equal to
            // m_strCurrectSpecFile, re-selecting the current file does not reread it here.
            SetCurrentSpecDir(m_tBoxSpecDirectory.Text, null);
        }

        /// <summary>
        /// 初始化平断面图规则文件资源管理器
        /// </summary>
        private void InitDefautSpecPath()
        {
            try
            {
                // DefaultPlanPath is split into folder and file name so the folder is listed and
                // that file is preselected; any exception from the configuration or the path calls
                // is reported through ErrorManager instead of stopping the dialog.
                DraftConfig config = DraftConfig.Instance;
                string strDir = Path.GetDirectoryName(config.DefaultPlanPath);
                string strFile = Path.GetFileName(config.DefaultPlanPath);
                SetCurrentSpecDir(strDir, strFile);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 由剖切面法向得到相应的描述值
        /// </summary>
        private static string GetDescBySliceDirection(GeDirection3d dir)
        {
            return dir.ToString();
        }

        /// <summary>
        /// 初始化剖切信息列表
        /// </summary>
        private void InitComboxPlanDirection()
        {
            // The combo box gets the ComboBoxItem objects themselves, so m_btnAddPlanFast_Click
            // can read the direction back from the selected item's Tag. The static array is
            // already initialized when the constructor calls this.
            for (int i = 0; i < m_SliceDirArray.Length; i++)
            {
                m_p22CBoxPlanDirection.Items.Add(m_SliceDirArray[i]);
            }
            m_p22CBoxPlanDirection.SelectedIndex = 0;
        }

		/// <summary>
		/// 出图规则
		/// </summary>
		public DraftSpec DraftSpec
		{
			get
			{
				// Same field that SetCurrentSpec fills and CheckContentBeforeClose requires to be
				// non-null.
				return m_currentSpec;
			}
            set
            {
                m_currentSpec = value;
            }
		}

        /// <summary>
        /// 视图结果列表
        /// </summary>
        public List<ViewProxy> DraftViewProxys
        {
            get
            {
                // A new list is built on each read from the proxies in the view list box. Read it
                // after CheckContentBeforeClose, which flushes the controls into the current
                // proxy, so the last edits are included.
                List<ViewProxy> views = new List<ViewProxy>();
                foreach (ViewProxy view in m_p2ListBoxViews.Items)
                {
                    views.Add(view);
                }
                return views;
            }
        }

        /// <summary>
        /// 清除绘图内容
        /// </summary>
        private void ClearContent()
		{
			// Clears the spec reference and the node and view lists together, so nothing refers to
			// views from an earlier rule.
			m_currentSpec = null ;
			m_p2ListBoxNodes.Items.Clear() ;
			m_p2ListBoxViews.Items.Clear();
		}

        /// <summary>
        /// 设置出图规则文件夹
        /// </summary>
        private void SetCurrentSpecDir(string strDefaultPlanDirectory, string strDefaultSpecFileName)
        {
            // A missing folder is ignored silently, leaving the text box and file list as they
            // were.
            if (!Directory.Exists(strDefaultPlanDirectory))
                return;
            // The locker sets the status for the whole refill and restores the earlier value when
            // the block ends, even if an exception occurs.
            using (new StatusLocker(this, Status.eSettingSpecDir))
            {
                m_tBoxSpecDirectory.Text = strDefaultPlanDirectory;

                //设置文件夹下所有规则文件
                m_lBoxSpecFiles.Items.Clear();
                String[] specFiles = Directory.GetFiles(strDefaultPlanDirectory, "*.xml", SearchOption.TopDirectoryOnly);
                foreach (String specFile in specFiles)
                {
                    // Names are stored in lower case, so every later lookup lowercases its name
                    // before calling Contains or setting SelectedItem.
                    m_lBoxSpecFiles.Items.Add(Path.GetFileName(specFile).ToLower());
                }

                //当前出图规则选择
                if (m_lBoxSpecFiles.Items.Count > 0)
                {
                    // The selection order is: the requested file name, then the previously loaded
                    // file if it still exists in this folder, then the first entry. Each
                    // assignment fires m_lBoxSpecFiles_SelectedIndexChanged, which performs the
                    // actual load.
                    if (strDefaultSpecFileName != null &&
                        m_lBoxSpecFiles.Items.Contains(strDefaultSpecFileName.ToLower()))
                    {
                        m_lBoxSpecFiles.SelectedItem = strDefaultSpecFileName.ToLower();
                    }
                    else if (m_strCurrectSpecFile != null &&
                        m_strCurrectSpecFile != string.Empty)
                    {
                        string strSpecFileName = Path.Combine(strDefaultPlanDirectory, m_strCurrectSpecFile);
                        if (File.Exists(strSpecFileName) &&
                            m_lBoxSpecFiles.Items.Contains(m_strCurrectSpecFile.ToLower()))
                        {
                            m_lBoxSpecFiles.SelectedItem = m_strCurrectSpecFile.ToLower();
                        }
                        else
                        {
                            m_lBoxSpecFiles.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        m_lBoxSpecFiles.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 设置出图规则到Form
        /// </summary>
        /// <param name="strSpecFileName">包括路径名</param>
        private void SetCurrentSpec(String strSpecFileName)
        {
            // The locker restores the previous status on exit, so when this runs inside
            // SetCurrentSpecDir the directory status returns after the file has loaded.
            using (new StatusLocker(this, Status.eSettingSpecFile))
            {
                try
                {
                    // The name and window title are set before the file is read, so they already
                    // show this file if the load below fails.
                    m_strCurrectSpecFile = Path.GetFileName(strSpecFileName);
                    this.Text = "Pdmax平断面图 当前规则：" + m_strCurrectSpecFile;
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, external resources referenced by the XML are not fetched
                    // while the document loads.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(strSpecFileName);
                    // If the root element does not produce a DraftSpec, the cast yields null and
                    // the next use of m_currentSpec throws; the catch below then reports the file
                    // as unreadable.
                    m_currentSpec = SpecFactory.CreateNode(xmlDoc.DocumentElement) as DraftSpec;

                    // Cleared before the view list is refilled, so that selecting index 0 below
                    // makes SetCurrentView load the new view rather than save the controls into a
                    // proxy from the previous rule.
                    m_currentViewProxy = null;
                    m_p2ListBoxViews.Items.Clear();

                    List<PropertyForViewOfModel> views = m_currentSpec.PlotAndLayoutSpec.ListModelViews;
                    foreach (PropertyForViewOfModel view in views)
                    {
                        m_p2ListBoxViews.Items.Add(new ViewProxy(view));
                    }

                    if (m_p2ListBoxViews.Items.Count > 0)
                    {
                        // Setting the index fires m_p2ListBoxViews_SelectedIndexChanged, which
                        // loads this first view into the controls.
                        m_p2ListBoxViews.SelectedIndex = 0;
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format("选定的规则中没有关于视图的设定项，请到修改规则中添加模型视图！"), this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "读取出图规则失败，可能该文件格式已损坏！信息：\n\n"
                        + "文件=\"" + strSpecFileName + "\"\n" + ex.Message,
                        "Pelretec·选择出图规则",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ErrorManager.Error(ex);
                }
            }
        }

        /// <summary>
        /// 设置视图内容
        /// </summary>
        private void SetCurrentView(ViewProxy viewProxy)
        {
            // The method has three branches. If no view is shown and one is given, its data is
            // loaded into the controls. If null is given while a view is shown, the controls are
            // saved back into it without clearing m_currentViewProxy. If a different view is
            // given, the old one is saved and the new one loaded. Passing the same reference that
            // is already current does nothing.
            if (m_currentViewProxy == null && viewProxy != null)
            {
                //设置视图内容到控件
                m_p2ListBoxNodes.Items.Clear();

                //出图节点
                foreach (NodeObject obj in viewProxy.ModelPropery.DraftNodes)
                {
                    m_p2ListBoxNodes.Items.Add(obj);
                }

                //剖切面
                m_p22listViewPlans.Items.Clear();
                foreach (GePlaneItem splice in viewProxy.SlicePlans)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = splice;
                    item.Text = splice.Name;
                    item.SubItems.Add(splice.ToString());
                    m_p22listViewPlans.Items.Add(item);
                }

                //投影方向
                if (viewProxy.ModelPropery.Direction != null)
                {
                    // A null direction leaves the combo box at whatever the previous view
                    // selected.
                    this.m_p22CBoxDirection.Text = viewProxy.ModelPropery.Direction;
                }

                //自定义剖切面设置值归零
                this.m_p22dbTBoxX.Text = "";
                this.m_p22dbTBoxY.Text = "";
                this.m_p22dbTBoxZ.Text = "";

                //可见比例
                this.m_tBoxViewScale.Text = (viewProxy.ModelPropery.GraphicScale * 100.0).ToString();
                this.m_tBoxViewScale.Enabled = viewProxy.ModelPropery.AutoScale;

                //打印比例
                this.m_tBoxPaperScale.Text = (1.0 / viewProxy.ModelPropery.Scale).ToString();
                this.m_tBoxPaperScale.Enabled = !viewProxy.ModelPropery.AutoScale;

                // Set last, so that the fields above are filled before this proxy is marked as the
                // one the controls belong to.
                m_currentViewProxy = viewProxy;
            }
            else if (viewProxy == null && m_currentViewProxy != null)
            {
                //从视图内容控件中保存内容
                m_currentViewProxy.ModelPropery.DraftNodes.Clear();
                // Both lists are cleared and rebuilt from the controls, so items removed in the
                // dialog disappear from the proxy as well.
                m_currentViewProxy.SlicePlans.Clear();
                foreach (var obj in m_p2ListBoxNodes.Items)
                {
                    NodeObject node = (NodeObject) obj ;
                    m_currentViewProxy.ModelPropery.DraftNodes.Add(node);
                }

                //可见比例
                m_currentViewProxy.ModelPropery.GraphicScale = (double)m_tBoxViewScale.Value / 100.0;
                //打印比例
                m_currentViewProxy.ModelPropery.Scale = 1.0 / (double)m_tBoxPaperScale.Value;
                foreach (ListViewItem item in m_p22listViewPlans.Items)
                {
                    GePlaneItem splice = (GePlaneItem)item.Tag;
                    m_currentViewProxy.SlicePlans.Add(splice);
                }

                //投影方向
                m_currentViewProxy.ModelPropery.Direction = (string)m_p22CBoxDirection.SelectedItem;

                // Slicing is switched on exactly when at least one plane remains in the list.
                m_currentViewProxy.SliceEnabled = m_p22listViewPlans.Items.Count >0;
            }
            else if (viewProxy != null && m_currentViewProxy != null && !Object.ReferenceEquals(viewProxy, m_currentViewProxy))
            {
                // The outgoing view is saved and m_currentViewProxy cleared before loading the new
                // one; without clearing it, the recursive call would match none of the branches.
                SetCurrentView(null);
                m_currentViewProxy = null;
                SetCurrentView(viewProxy);
            }
        }

        /// <summary>
        /// 点击OK时确认所有内容已经被设置
        /// </summary>
        private bool CheckContentBeforeClose()
        {
            //确认出图规则是否有效
			if (m_currentSpec == null)
			{
				// Each failed check shows a message and returns false, so the OK handler leaves
				// the dialog open.
				MessageBox.Show(this, "请选择出图规则！", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false ;
			}
			
			//确认出图视图数量大于不小于1
			if (m_p2ListBoxViews.Items.Count == 0)
			{
				MessageBox.Show(this, "该出图规则不包含视图项，请重新选择出图规则！", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false ;
			}
			
			//确认是否设置了出图节点
			if (m_p2ListBoxNodes.Items.Count == 0)
			{
                MessageBox.Show(this, "请选择出图内容！", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.m_p2TabControl.SelectedIndex = 0;
				return false ;
			}

            //确认是否设置了投影方向
            if (m_p22CBoxDirection.SelectedIndex < 0)
            {
                MessageBox.Show(this, "请选择平断面图投影方向！", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_p22CBoxDirection.Focus();
                this.m_p2TabControl.SelectedIndex = 1;
                return false;
            }

            // Flushes the shown view into its proxy; every proxy is then checked below, including
            // views the user never opened.
            SetCurrentView(null);

            //确认所有节点都被选择
            foreach (var obj in m_p2ListBoxViews.Items)
            {
                ViewProxy viewProxy = (ViewProxy)obj;
                if (viewProxy.ModelPropery.DraftNodes.Count == 0)
                {
                    MessageBox.Show(this, "请选择出图内容！", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.m_p2TabControl.SelectedIndex = 0;
                    // Selecting the failing view in the list may fire the selection handler, which
                    // saves the shown view and loads this one. The explicit call after it does
                    // nothing once this proxy is current.
                    this.m_p2ListBoxViews.SelectedItem = obj;
                    SetCurrentView(viewProxy);
                    return false;
                }

                if (viewProxy.ModelPropery.Direction == null || viewProxy.ModelPropery.Direction == string.Empty)
                {
                    MessageBox.Show(this, "请选择平断面图投影方向！", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_p22CBoxDirection.Focus();
                    this.m_p2TabControl.SelectedIndex = 1;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 添加出图内容节点至列表框m_p2ListBoxNodes
        /// </summary>
        /// <param name="obj">出图节点</param>
        private void AddViewNodes(NodeObject obj)
        {
            // A null node, for example when nothing is selected in the tree, is ignored.
            if (obj == null)
			{
				return ;
			}

			//不允许插入相同节点或其子节点
            NodeObject owner = obj;
            // Walks from the new node up through its Owner chain. If the node itself or any
            // ancestor is already listed, the node is refused, because the listed entry already
            // covers it.
            while (owner != null)
			{
                if (this.m_p2ListBoxNodes.Items.IndexOf(owner) >= 0)
				{
                    if (owner == obj)
				    {
                        MessageBox.Show(this, "该节点 [" + owner.GetNavigationName() + "] 已包含在列表中！", "Pelretec·出图",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return ;
				    }
                    else
                    {
                        MessageBox.Show(this, "该节点的父级节点 [" + owner.GetNavigationName() + "] 已包含在列表中！", "Pelretec·出图",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
				}
                owner = owner.Owner ;
			}
			
			//不允许包含其子节点
            System.Collections.Generic.List<object> deleteNodes = new System.Collections.Generic.List<object>();
            string strDeleteNodesInfo = "";
            // Collects listed nodes that have the new node somewhere among their owners. They are
            // collected first and removed afterwards, so the list is not changed while it is being
            // enumerated.
            foreach (var item in this.m_p2ListBoxNodes.Items)
            {
                owner = ((NodeObject)item).Owner;
                while (owner != null)
                {
                    if (owner == obj)
                    {
                        deleteNodes.Add(item);
                        strDeleteNodesInfo += item.ToString() ;
                        strDeleteNodesInfo += "\n";
                    }
                    owner = owner.Owner;
                }
            }
            if (deleteNodes.Count > 0)
            {
                DialogResult dr = MessageBox.Show(this, "如果加入该节点，该节点的下述子节点将从列表中移除：\n\n" 
                    + strDeleteNodesInfo
                    + "\n确定加入节点 [" + obj.ToString() + "] 吗？", 
                    "Pelretec·出图",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No leaves the list unchanged, with neither removal nor addition.
                if (dr == DialogResult.No)
                {
                    return;
                }
                foreach (var item in deleteNodes)
                {
                    this.m_p2ListBoxNodes.Items.Remove(item);
                }
            }

			this.m_p2ListBoxNodes.Items.Add(obj) ;            
        }

        /// <summary>
        /// 方向字符串转换为方向量
        /// </summary>
        /// <param name="strDir">方向字符串</param>
        /// <returns>方向向量</returns>
        private GeDirection3d GetSlicenPlanNormalDir(String strDir)
        {
            // Blank input gives a zero vector, which m_btnAddPlan_Click_1 treats as invalid. The
            // text is upper-cased before parsing.
            if (strDir == null || strDir.Trim() == string.Empty)
            {
                return new GeDirection3d(0, 0, 0);
            }
            strDir = strDir.ToUpper();
            return DirectionParse.ParseStringToVector(strDir);
        }

        /// <summary>
        /// 添加剖切面
        /// </summary>
        private void AddSlicencePlan(String strName, GeDirection3d dir, GePoint3d ptPos)
        {
            // The plane object is kept in the row's Tag, so SetCurrentView and the remove handler
            // can read it back; the columns only display its name and text form.
            GePlaneItem plan = new GePlaneItem(strName, dir, ptPos);

            ListViewItem item = new ListViewItem();
            item.Text = plan.Name;
            item.SubItems.Add(plan.ToString());
            item.Tag = plan;
            this.m_p22listViewPlans.Items.Add(item);
        }

        /// <summary>
        /// 清除剖切面列表
        /// </summary>
        private void m_btnClearSliencePlan_Click(object sender, EventArgs e)
        {
            this.m_p22listViewPlans.Items.Clear();
        }

        /// <summary>
        /// 添加自定义剖切面
        /// </summary>
        private void m_btnAddPlan_Click_1(object sender, EventArgs e)
        {
            try
            {
                GeDirection3d dirNormalPlan = GetSlicenPlanNormalDir(this.m_tBoxDirinput.Text);
                // A zero vector, whether from blank text or from the parser, cannot serve as a
                // plane normal and is rejected with a hint about the expected format.
                if (dirNormalPlan.X == 0 && dirNormalPlan.Y == 0 && dirNormalPlan.Z == 0)
                {
                    MessageBox.Show(this, "剖切面法线法向输入不正确！\n\n"
                        + "正确格式类似 'x,y,z' 或 '(x,y,z)'，\n"
                        + "其中, x、y、z是数字，代表方向在X轴、Y轴、Z轴上的分量。",
                        "添加自定义剖切面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // All three point boxes must hold valid numbers; the plane is added with a null
                // name.
                if (this.m_p22dbTBoxX.IsValid &&
                    this.m_p22dbTBoxY.IsValid &&
                    this.m_p22dbTBoxZ.IsValid)
                {
                    GePoint3d ptLocation = new GePoint3d(this.m_p22dbTBoxX.Value, 
                        this.m_p22dbTBoxY.Value, 
                        this.m_p22dbTBoxZ.Value);
                    AddSlicencePlan(null, dirNormalPlan, ptLocation);
                }
                else
                {
                    MessageBox.Show(this, "点信息未输入完整，或输入不合法！", "添加自定义剖切面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 删除选择的剖切面
        /// </summary>
        private void m_btnRemovePlan_Click(object sender, EventArgs e)
        {
            // Only the first selected row is removed, even if several are selected.
            if (this.m_p22listViewPlans.SelectedItems.Count > 0)
            {
                int iSelectIndex = this.m_p22listViewPlans.SelectedItems[0].Index;
                GePlaneItem splice = (GePlaneItem)this.m_p22listViewPlans.SelectedItems[0].Tag;
                this.m_p22listViewPlans.Focus();
                this.m_p22listViewPlans.Items.RemoveAt(iSelectIndex);
                // Keeps a row selected after removal. Removing the last of three rows (index 2)
                // leaves two rows, so the index drops to 1; otherwise the row that moved up into
                // the same index is selected.
                if (this.m_p22listViewPlans.Items.Count > 0)
                {
                    if (iSelectIndex > this.m_p22listViewPlans.Items.Count - 1)
                    {
                        iSelectIndex--;
                    }
                    this.m_p22listViewPlans.Items[iSelectIndex].Selected = true;
                }
                // The removed plane's name and location are copied back into the custom-plane
                // inputs, so it can be edited and added again.
                this.m_tBoxDirinput.Text = splice.Name;
                this.m_p22dbTBoxX.Text = splice.Location.X.ToString();
                this.m_p22dbTBoxY.Text = splice.Location.Y.ToString();
                this.m_p22dbTBoxZ.Text = splice.Location.Z.ToString();
            }
        }

        /// <summary>
        /// 添加快速剖切面
        /// </summary>
        private void m_btnAddPlanFast_Click(object sender, EventArgs e)
        {
            int index = this.m_p22CBoxPlanDirection.SelectedIndex;
            if (index < 0)
            {
                MessageBox.Show(this, "请选择剖切面类型～！", "快速添加剖切面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.m_p22CBoxPlanDirection.Focus();
                return;
            }
            if (!this.m_dTBoxSlicenPos.IsValid)
            {
                MessageBox.Show(this, "未输入剖切值或输入非法！", "快速添加剖切面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.m_dTBoxSlicenPos.Focus();
                return;
            }

            //剖切坐标值
            index /= 2;
            double pos = this.m_dTBoxSlicenPos.Value;
            // Only the chosen axis coordinate is set; the other two stay at the origin value.
            GePoint3d ptLocation = GePoint3d.Origin;
            if (index == 0)
            {
                ptLocation.Z = pos;
            }
            else if (index == 1)
            {
                ptLocation.X = pos;
            }
            else
            {
                ptLocation.Y = pos;
            }

            //剖切方向
            ComboBoxItem item = (ComboBoxItem)m_p22CBoxPlanDirection.SelectedItem;
            GeDirection3d dir = (GeDirection3d)item.Tag;

            //剖切名称
            string strName = string.Format("{0} {1} 的模型", item.Desc, pos);

            AddSlicencePlan(strName, dir, ptLocation);
        }

        /// <summary>
        /// 设置当前出图规则
        /// </summary>
        private void m_modifySpecForm_specFileSelected(String strFilePathName)
        {
            // Reloads only when the given name differs from the loaded file name.
            if (m_strCurrectSpecFile != strFilePathName)
            {
                SetCurrentSpec(strFilePathName);
            }
        }

        /// <summary>
        /// RemoveNode, RemoveAll.
        /// </summary>
        private void m_p2BtnRemoveNode_Click(object sender, EventArgs e)
        {
            // The clear button shares this handler, and the sender tells the two buttons apart.
            if(sender == this.m_p2BtnRemoveAll)
            {
                this.m_p2ListBoxNodes.Items.Clear();
                return ;
            }
            
            //创建要删除的对象列表
            List<Object> removeList = new List<Object> () ;
            // Selected items are copied first because removing entries changes SelectedItems while
            // it is being enumerated.
            foreach (var item in this.m_p2ListBoxNodes.SelectedItems)
            {
                removeList.Add(item) ;
            }
            
            //从列表中移除对象
            foreach (var obj in removeList)
            {
                this.m_p2ListBoxNodes.Items.Remove(obj) ;
            }
        }

        /// <summary>
        /// 添加模型对象节点
        /// </summary>
        private void m_p2BtnAddNode_Click(object sender, EventArgs e)
        {
            NodeObject selNode = m_simpleNavigation.CurrentNode ;
            AddViewNodes(selNode) ;
        }
        
        /// <summary>
        /// 即时选择视图，改变对象
        /// </summary>
        private void m_p2ListBoxViews_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewProxy view = (ViewProxy)this.m_p2ListBoxViews.SelectedItem ;
            // A null selection, which occurs while the list is being cleared, is ignored, so the
            // shown view keeps its controls.
            if (view != null)
            {
                SetCurrentView(view) ;
            }
        }

        /// <summary>
        /// 取消对话框
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {           
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 按下回车，跳转查找
        /// </summary>
        private void m_p2tBoxGotoNode_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain Return, with no modifier keys, triggers the search, and empty text is
            // ignored.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                if (this.m_p2tBoxGotoNode.Text.Length > 0)
                {
                    m_simpleNavigation.BrowseTo(this.m_p2tBoxGotoNode.Text);
                }
            }
        }

        /// <summary>
        /// 对话框关闭
        /// </summary>
        private void dlgPlaneDraft_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A modeless dialog closed by the user is hidden instead of disposed, so the same
            // instance and its settings can be shown again; other close reasons, and modal use,
            // close normally.
            if (!this.Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// 提交出图
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            //如果设置不通过则返回
            if (!CheckContentBeforeClose())
            {
                return;
            }
            //模态调用，关闭对话框
            if (this.Modal)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            //非模型调用，不关闭对话框
            else
            {
                // The button is disabled while the message is processed, so the same drawing
                // cannot be started again before Invoke returns.
                this.m_btnOK.Enabled = false;
                Pelretec.Msg.Message message = new Pelretec.Msg.Message("Draft.Plan.Do");
                message.AddParam(this.DraftSpec);
                message.AddParam(this.DraftViewProxys);
                message.Invoke();
                this.m_btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// 浏览出图规则
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            m_wndFolderBrowser.Description = "流量Pdmax平断面图规则文件夹";
            m_wndFolderBrowser.SelectedPath = this.m_tBoxSpecDirectory.Text;
            DialogResult result = m_wndFolderBrowser.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                SetCurrentSpecDir(m_wndFolderBrowser.SelectedPath, null);
            }
        }

        /// <summary>
        /// 选择出图规则
        /// </summary>
        private void m_lBoxSpecFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that equals the loaded name returns early; this also covers re-selecting
            // the current file after the list is refilled.
            string strSelSpecFile = (string)m_lBoxSpecFiles.SelectedItem;
            if (strSelSpecFile == m_strCurrectSpecFile)
                return;
            // The path is built from the folder text box and the lower-cased list entry; a missing
            // file is reported rather than loaded.
            string strSelSpecFilePath = m_tBoxSpecDirectory.Text + "\\" + strSelSpecFile;
            if (File.Exists(strSelSpecFilePath))
            {
                SetCurrentSpec(strSelSpecFilePath);
            }
            else
            {
                MessageBox.Show(this, string.Format("规则文件'{0}'不存在！", strSelSpecFilePath), "选择规则文件",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk) ;
            }
        }

        /// <summary>
        /// 编辑选中的规则文件
        /// </summary>
        private void m_lBoxSpecFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string strSelSpecFile = (string)m_lBoxSpecFiles.SelectedItem;
            // With no selection, the path ends at the separator and fails the File.Exists test, so
            // nothing happens.
            string strSelSpecFilePath = m_tBoxSpecDirectory.Text + "\\" + strSelSpecFile;
            if (!File.Exists(strSelSpecFilePath))
                return;
            try
            {
                // The file is parsed again into a separate spec object for the editor. Only when
                // the editor returns OK is the file overwritten with the spec's XML and loaded
                // into the dialog.
                DraftSpec spec = SpecFactory.CreateNode(strSelSpecFilePath) as DraftSpec;
                DraftSpecForm form = DraftSpecForm.CreatePlanForm(spec);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    StreamWriter sw = File.CreateText(strSelSpecFilePath);
                    sw.Write(spec.ToXml());
                    sw.Close();
                    SetCurrentSpec(strSelSpecFilePath);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// The order forms pairs per axis, Z, X and then Y, with the positive direction first;
        /// m_btnAddPlanFast_Click relies on this order when it divides the index by 2.
        /// </summary>
        private static ComboBoxItem[] m_SliceDirArray = 
        {
                new ComboBoxItem("剖切掉Z坐标小于",GeDirection3d.DZ),
                new ComboBoxItem("剖切掉Z坐标大于",-GeDirection3d.DZ),
                new ComboBoxItem("剖切掉X坐标小于",GeDirection3d.DX),
                new ComboBoxItem("剖切掉X坐标大于",-GeDirection3d.DX),
                new ComboBoxItem("剖切掉Y坐标小于",GeDirection3d.DY),
                new ComboBoxItem("剖切掉Y坐标大于",-GeDirection3d.DY)
        };

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 屏幕选取添加自定义剖切面
        /// </summary>
        private void m_btnSelection_Click(object sender, EventArgs e)
        {
            try
            {
                // Hidden so the drawing window can be used while the plane is picked; the finally
                // block restores visibility and focus even if the prompt throws.
                this.Visible = false;
                IEditor editor = FrameWork.Application.DocumentManager.CurrentDocument.Editor ;
                editor.SetFocusToCad();
                PromptPlaneResult prPlaneRes = editor.GetPlane();
                // Only a successful plane pick fills the inputs; the plane is not added until the
                // user presses the add button.
                if (prPlaneRes.Status == PromptStatus.ePlane)
                {
                    this.m_tBoxDirinput.Text = DirectionParse.ParseVectorToString(prPlaneRes.Value.Normal);
                    this.m_p22dbTBoxX.Text = prPlaneRes.Value.Location.X.ToString();
                    this.m_p22dbTBoxY.Text = prPlaneRes.Value.Location.Y.ToString();
                    this.m_p22dbTBoxZ.Text = prPlaneRes.Value.Location.Z.ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            finally
            {
                FrameWork.Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n");
                this.Visible = true;
                this.Focus();
            }
        }

        #region private class
        /// <summary>
        /// Sets the dialog status for the lifetime of a using block and restores the value found at
        /// construction. Nested lockers therefore unwind in reverse order.
        /// </summary>
        private class StatusLocker : IDisposable
        {
            Status m_eLastStatus;
            dlgPlaneDraft m_dlg;
            public StatusLocker(dlgPlaneDraft dlg, Status status)
            {
                this.m_dlg = dlg;
                this.m_eLastStatus = dlg.CurrentStatus;
                dlg.CurrentStatus = status;
            }

            #region IDisposable 成员

            public void Dispose()
            {
                m_dlg.CurrentStatus = this.m_eLastStatus;
            }

            #endregion
        }
        private enum Status
        {
            eOk,
            eSettingSpecDir,
            eSettingSpecFile,
            eSettingView,
        }
        #endregion
    }
}
