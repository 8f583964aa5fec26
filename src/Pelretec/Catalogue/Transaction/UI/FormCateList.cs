/*
 * Shows the categories of the configured catalogue whose purpose matches the configured filter,
 * lets the user narrow them by type, standard and search text, and passes the selected one to a
 * reused add dialog for a chosen spec. RefreshCataList runs ConfigToLists, which reads the
 * catalogue tree into three cached lists, and then ListsToUI, which puts those lists into the
 * combos and the list view. FilterCate rebuilds the list view from the cached category list when a
 * combo changes or Enter is pressed. The m_bIsRefreshing flag is shared by the refresh and
 * FilterCate. AddToSpec sends TheSpec and the selected category to m_dlgAddCate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;

namespace Pelretec.Catalogue.Transaction.UI
{
	/// <summary>
	/// 原件列表界面
	/// </summary>
	public class FormCateList : FormBase
	{
		#region 域对象接口
		/// <summary>
		/// Target spec for AddToSpec. It can be set by callers or by picking from the drop-down
		/// combo, and setting it also refreshes the split button's tooltip.
		/// </summary>
		public Spec TheSpec
		{
			get { return m_theSpec; }
			set 
			{ 
				m_theSpec = value;
                if (value != null)
                {
                    // Assigning null leaves the tooltip from the previous spec.
                    m_tSSBtnAddToSpec.ToolTipText = "添加到管道" + value.GetNavigationName();
                }
			}
		}
		#endregion
		#region 字段
		/// <summary>
		/// Created once with the form and reused by every AddToSpec call. RefreshCataList also asks
		/// it to reload its material list.
		/// </summary>
		FormAddCate m_dlgAddCate = new FormAddCate();
		Spec m_theSpec;
		bool m_bIsRefreshing = false;

		/// <summary>
		/// Categories kept by ConfigToLists, each held once. ListsToUI and every FilterCate pass
		/// read this list, so filtering never rereads the catalogue.
		/// </summary>
		List<Category> m_listCates = new List<Category>();
		/// <summary>
		/// Distinct GType values in the order they were first seen, which may include one null
		/// entry. The Type combo is filled from this list after "ALL".
		/// </summary>
		List<string> m_listTypes = new List<string>();
		/// <summary>
		/// Distinct Cstandard values in the order they were first seen, which may include null. The
		/// Standards combo is filled from this list in the same way.
		/// </summary>
		List<string> m_listStandards = new List<string>();
		#endregion
		
		#region 域对象属性
		List<Category> ListCates
		{
			get { return m_listCates; }
		}
		List<string> ListTypes
		{
			get { return m_listTypes; }
		}
		List<string> ListStandards
		{
			get { return m_listStandards; }
		}
		#endregion

		#region 界面属性
		/// <summary>
		/// Both combos use DropDownList style, so the text is the selected item: "ALL", a type, or
		/// "" for a null type.
		/// </summary>
		string CurrentType
		{
			get { return m_cBoxType.Text; }
			set { m_cBoxType.Text = value; }
		}
		string CurrentStandard
		{
			get { return m_cBoxStandards.Text; }
			set { m_cBoxStandards.Text = value; }
		}
		string CurrentFileter
		{
			get { return m_tBoxSearch.Text; }
			set { m_tBoxSearch.Text = value; }
		}
		/// <summary>
		/// Returns the Category stored in the selected item's Tag, or null when nothing is
		/// selected.
		/// </summary>
		Category TheCate
		{
			get 
			{ 
				// MultiSelect is off, so at most one item can be selected.
				if (m_lViewCates.SelectedItems.Count == 0)
				{
					return null;
				}

				return m_lViewCates.SelectedItems[0].Tag as Category;
			}
		}
		#endregion

		#region 内部操作
		public FormCateList()
		{
			InitializeComponent();
		}
		/// <summary>
		/// After a refresh, both combos are back on "ALL" and every kept category is listed. The
		/// search box keeps its text, but that text is not applied until Enter is pressed again.
		/// Errors are shown to the user and also logged.
		/// </summary>
		public void RefreshCataList()
		{
			try
			{
				// While this flag is set, FilterCate returns at once. ListsToUI sets both combo
				// indexes, and each of those fires SelectedIndexChanged; without the flag, the
				// list would be rebuilt from half-updated state in the middle of the refresh.
				m_bIsRefreshing = true;

				ConfigToLists();
				ListsToUI();
				m_dlgAddCate.UpdateMaterialList();
				m_dlgAddCate.UpdateUI();
			}
			catch (Exception ex)
			{	
				MessageBox.Show(this, ex.Message, "刷新元件列表", MessageBoxButtons.OK, MessageBoxIcon.Information);
				ErrorManager.Error(ex);
			}
			finally
			{
				// This is reset in finally so that a failed refresh does not leave filtering
				// switched off for good.
				m_bIsRefreshing = false;
			}
		}
		/// <summary>
		/// 从配置信息抽取类型和标准
		/// </summary>
		void ConfigToLists()
		{
			SpecConfig config = SpecConfigManager.Instance.CurrentConfig;
			if (config == null)
			{
				// With no config, the three lists keep their previous contents, and ListsToUI
				// shows them again.
				return;
			}
			string strPurpose = config.CataPruposeFileter;
			Pelretec.Catalogue.CatalogueDomain.Catalogue theCata = config.TagCata;
			// Depth 2 matches the two levels walked below: sections, then the categories under
			// them.
			theCata.Accessor.GetTree(theCata.Id, 2);

			// The lists are cleared only after GetTree succeeds, so a failed tree load keeps the
			// previous contents.
			ListCates.Clear();
			ListTypes.Clear();
			ListStandards.Clear();

			foreach (NodeObject n in theCata.SubObjects)
			{
				if (n is Section)
				{
					foreach (NodeObject cate in n.SubObjects)
					{
						if (cate is Category)
						{
							// An empty purpose filter keeps every category with a non-null
							// Purpose, because IndexOf("") returns 0. With the filter "PIPE", a
							// category with Purpose "PIPE,FLAN" is kept and one with "FLAN" is
							// dropped.
							Category c = cate as Category;
							// A category is kept when its Purpose contains the configured filter
							// as a substring. A null Purpose always drops it.
							if (c.Purpose == null || c.Purpose.IndexOf(strPurpose) < 0)
							{
								continue;
							}
                            // 添加到列表中
							if (!this.ListCates.Contains(c))
							{
								// Contains stops the same category from being listed twice when it
								// is reached more than once.
								this.ListCates.Add(c);
							}
                            // 类型
							if (!this.ListTypes.Contains(c.GType))
							{
								this.ListTypes.Add(c.GType);
							}
                            // 标准
							if (!this.m_listStandards.Contains(c.Cstandard))
							{
								this.ListStandards.Add(c.Cstandard);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 通过类型和标准集更新界面
		/// </summary>
		void ListsToUI()
		{
			// The list view is cleared too, so nothing added by the "当前" button survives a
			// refresh.
			m_cBoxType.Items.Clear();
			m_cBoxStandards.Items.Clear();
			m_lViewCates.Items.Clear();

			// "ALL" sits at index 0 as the entry FilterCate reads as "no filter" for this combo.
			m_cBoxType.Items.Add("ALL");
			foreach (string type in this.ListTypes)
			{
				// A null type is shown as "". FilterCate treats a selected "" as matching both
				// null and "" values.
				m_cBoxType.Items.Add(type==null?"":type);
			}

			m_cBoxStandards.Items.Add("ALL");
			foreach (string str in this.ListStandards)
			{
				m_cBoxStandards.Items.Add(str==null?"":str);
			}

			ListViewItem item;
			foreach (Category c in this.ListCates)
			{
				item = new ListViewItem();
				item.Tag = c;
				item.Text = c.Name;
				item.SubItems.Add(c.Description==null?"":c.Description);
				item.SubItems.Add(c.GType==null?"":c.GType);
				item.SubItems.Add(c.Cstandard==null?"":c.Cstandard);
				m_lViewCates.Items.Add(item);
			}

			// "ALL" is always at index 0, so this index is valid even when no categories were
			// found.
			this.m_cBoxType.SelectedIndex = 0;
			this.m_cBoxStandards.SelectedIndex = 0;
			// The first item is selected while the refresh flag is still set, so this selection
			// starts no filtering.
			if (m_lViewCates.Items.Count > 0)
			{
				m_lViewCates.Items[0].Selected = true;
			}
		}
		#endregion

		#region 界面处理
		void m_tSBtnConfig_Click(object sender, EventArgs e)
		{
			SpecConfigManager.Instance.ShowUI(this);
		}
		void m_btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Adds the category active in the navigator to the list view only, not to ListCates. The
		/// next FilterCate or refresh therefore drops it again.
		/// </summary>
		void m_tSBtnCE_Click(object sender, EventArgs e)
		{
			NodeObject active = Pelretec.FrameWork.Application.Instance().ActiveObject;
			if (!(active is Category))
			{
				MessageBox.Show(this, "必须在导航栏选中CATE类型节点～！", "添加元件组", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// 是否在同一个工程里
			string strActiveProject = active.Accessor.Owner.Owner.Name;
			string strConfigProject = strActiveProject;
			Pelretec.Catalogue.CatalogueDomain.Catalogue theCata = SpecConfigManager.Instance.CurrentConfig == null ? null : SpecConfigManager.Instance.CurrentConfig.TagCata;
			// With no catalogue configured, both names are equal and the project check always
			// passes.
			if (theCata != null)
			{
				strConfigProject = theCata.Accessor.Owner.Owner.Name;
			}

			if (strActiveProject != strConfigProject)
			{
				MessageBox.Show(this, "选中的CATE节点" + active.Name + "和等级配置中的其它节点不在同一个工程～！", "添加元件组", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// 是否已经添加
			foreach (ListViewItem item in this.m_lViewCates.Items)
			{
				// Tags are compared by reference, so the match must be the same Category object as
				// the active node.
				if (item.Tag == active)
				{
					// 选中即可
					item.Selected = true;
					return;
				}
			}
			// 添加到列表
			Category c = active as Category;
			ListViewItem newItem = new ListViewItem();
			newItem.Tag = c;
			newItem.Text = c.Name;
			newItem.SubItems.Add(c.Description);
			newItem.SubItems.Add(c.GType);
			newItem.SubItems.Add(c.Cstandard);
            // The item is marked selected before it is added, so it shows as selected once it is
            // in the list.
            newItem.Selected = true;
			m_lViewCates.Items.Add(newItem);
		}
		/// <summary>
		/// Does nothing when no row is selected.
		/// </summary>
		void m_tSBtnGoto_Click(object sender, EventArgs e)
		{
			if (m_lViewCates.SelectedItems.Count == 0)
			{
				return;
			}

			Project theProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
			// 打开模块
			Module module = theProject.OpenModule(Module.CataModule);
			// The navigator is told to select the node only when the catalogue module opens.
			if (module != null)
			{
				// Only the first selected row is used, because MultiSelect is off.
				NodeObject node = m_lViewCates.SelectedItems[0].Tag as NodeObject;
				// 通知导航栏
				new Msg.Message(PelretecEnum.F_PROJECT, PelretecEnum.BROWSE_NODE).AddParam(node).Invoke();
			}
		}
		void m_lViewCates_DoubleClick(object sender, EventArgs e)
		{
			AddToSpec();
		}
		void m_cBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Search text is not applied here. It takes effect only when Enter is pressed in the
			// search box.
			FilterCate(this.CurrentType, this.CurrentStandard, null);
		}
		void m_tBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// Marked handled so the Enter key does nothing else in the text box.
				e.Handled = true;
				FilterCate(this.CurrentType, this.CurrentStandard, this.CurrentFileter);
				this.m_tBoxSearch.Focus();
			}
		}
		/// <summary>
		/// 通过类型和标准过滤列表
		/// </summary>
		/// <param name="strType">类型</param>
		/// <param name="strStandard">标准</param>
		/// <param name="strFilter">过滤字符</param>
		void FilterCate(string strType, string strStandard, string strFilter)
		{
			try
			{
				if (m_bIsRefreshing)
				{
					return;
				}

				// A null type or "ALL" switches type filtering off. An empty string is a real
				// value that stands for a null type.
				bool bTypeAll = (strType == null || strType == "ALL");
				bool bStandardAll = (strStandard == null || strStandard == "ALL");
				// The combo handler passes null here, so changing a combo always drops the text
				// search.
				bool bFilter = (strFilter != null && strFilter != "");
				m_lViewCates.Items.Clear();

				// The view is rebuilt from ListCates on each call. For example, with type "A",
				// standard "ALL" and search "bo", a category with GType "A" and name "box" is
				// kept. A category with GType "B" is skipped.
				foreach (Category c in this.ListCates)
				{
					if (!bTypeAll)
					{// 类型过滤
						// If the selected type is "", this keeps categories whose type is null or
						// "". Any other value needs an exact match.
						if ((c.GType == null && strType != "") || (c.GType != null && c.GType != strType))
						{
							continue;
						}
					}
					if (!bStandardAll)
					{
						// 标准过滤
						if (c.Cstandard == null)
						{
							if (strStandard != "")
							{
								continue;
							}
						}
						else
						{
							if (c.Cstandard != strStandard)
							{
								continue;
							}
						}
					}

					if (bFilter)
					{// 模糊过滤
						// The search is a case-sensitive substring match against either the name
						// or the description.
						if ((c.Name == null || c.Name.IndexOf(strFilter) < 0) 
							&& (c.Description == null || c.Description.IndexOf(strFilter) < 0))
						{
							continue;
						}
					}

					ListViewItem item = new ListViewItem();
					item.Tag = c;
					item.Text = c.Name;
					item.SubItems.Add(c.Description==null?"":c.Description);
					item.SubItems.Add(c.GType==null?"":c.GType);
					item.SubItems.Add(c.Cstandard==null?"":c.Cstandard);
					m_lViewCates.Items.Add(item);
				}
				
				// This takes focus. The Enter handler moves focus back to the search box
				// afterwards.
				m_lViewCates.Focus();
				// The window title shows how many rows passed the filters.
				this.Text = string.Format("元件列表 共{0}个", this.m_lViewCates.Items.Count);
				if (m_lViewCates.Items.Count > 0)
				{
					m_lViewCates.Items[0].Selected = true;
				}
			}
			catch (Exception ex) 
			{
                MessageBox.Show(this, ex.Message, "过滤元件列表", MessageBoxButtons.OK, MessageBoxIcon.Information);
				ErrorManager.Error(ex);
			}
		}

		void m_tSSBtnAddToSpec_ButtonClick(object sender, EventArgs e)
		{
			AddToSpec();
		}

		/// <summary>
		/// The spec list is fetched again each time the drop-down opens. Failures here are only
		/// logged and are not shown to the user.
		/// </summary>
		void m_tSSBtnAddToSpec_DropDownOpening(object sender, EventArgs e)
		{
			try
			{
				m_tSCBoxSpecs.Items.Clear();
				IList<Spec> listSpecs = SpecInterface.ListOfSpecByType(PelretecEnum.MODULE_CATALOGUE_PIPE_SPEC);
				if (listSpecs != null)
				{
					foreach (Spec s in listSpecs)
					{
						m_tSCBoxSpecs.Items.Add(s);
					}
					if (m_tSCBoxSpecs.Items.Count > 0)
					{
						// Setting this fires SelectedIndexChanged. That handler adds only when the
						// spec differs, so reopening the drop-down adds nothing.
						m_tSCBoxSpecs.SelectedItem = this.TheSpec;
					}
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}
		/// <summary>
		/// Picking a different spec both changes TheSpec, which also updates the tooltip, and opens
		/// the add dialog right away.
		/// </summary>
		void m_tSCBoxSpecs_SelectedIndexChanged(object sender, EventArgs e)
		{
			Spec theSpec = m_tSCBoxSpecs.SelectedItem as Spec;
			// Picking the current spec again does not add.
			if (theSpec != null && theSpec != TheSpec)
			{
				TheSpec = theSpec;
				AddToSpec();
			}
		}
		// 添加到管道
		void AddToSpec()
		{
			try
			{
				if (TheSpec == null)
				{
					throw new Exception("没有指定要添加到的等级！");
				}

				// A single dialog instance is reused. TheCate may be null when nothing is
				// selected.
				m_dlgAddCate.TheSpec = this.TheSpec;
				m_dlgAddCate.TheCate = this.TheCate;
				m_dlgAddCate.UpdateUI();

				if (!m_dlgAddCate.Visible)
				{
					// The dialog is shown modeless, owned by the AutoCAD window. If it is already
					// open, it is only restored from minimised.
					m_dlgAddCate.Show(SpecTransactionHander.WndAutoCAD);
				}
				else if (m_dlgAddCate.WindowState == FormWindowState.Minimized)
				{
					m_dlgAddCate.WindowState = FormWindowState.Normal;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "操作失败，信息：" + ex.Message, "添加元件到等级", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Dispose & InitializeComponent
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCateList));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_tBoxSearch = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_lViewCates = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.m_cBoxType = new System.Windows.Forms.ComboBox();
			this.m_cBoxStandards = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.m_tSBtnConfig = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tSBtnCE = new System.Windows.Forms.ToolStripButton();
			this.m_tSBtnGoto = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tSSBtnAddToSpec = new System.Windows.Forms.ToolStripSplitButton();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.m_tSCBoxSpecs = new System.Windows.Forms.ToolStripComboBox();
			this.groupBox1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.m_tBoxSearch);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.m_lViewCates);
			this.groupBox1.Controls.Add(this.m_cBoxType);
			this.groupBox1.Controls.Add(this.m_cBoxStandards);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(0, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 295);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "元件组";
			// 
			// m_tBoxSearch
			// 
			this.m_tBoxSearch.AcceptsReturn = true;
			this.m_tBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tBoxSearch.Location = new System.Drawing.Point(304, 20);
			this.m_tBoxSearch.MaxLength = 32;
			this.m_tBoxSearch.Name = "m_tBoxSearch";
			this.m_tBoxSearch.Size = new System.Drawing.Size(124, 21);
			this.m_tBoxSearch.TabIndex = 4;
			this.toolTip1.SetToolTip(this.m_tBoxSearch, "输入字符串，按回车查找。");
			this.m_tBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tBoxSearch_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(269, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "查找";
			// 
			// m_lViewCates
			// 
			this.m_lViewCates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lViewCates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.m_lViewCates.FullRowSelect = true;
			this.m_lViewCates.GridLines = true;
			this.m_lViewCates.HideSelection = false;
			this.m_lViewCates.Location = new System.Drawing.Point(6, 46);
			this.m_lViewCates.MultiSelect = false;
			this.m_lViewCates.Name = "m_lViewCates";
			this.m_lViewCates.Size = new System.Drawing.Size(428, 243);
			this.m_lViewCates.TabIndex = 2;
			this.toolTip1.SetToolTip(this.m_lViewCates, "双击添加到等级。");
			this.m_lViewCates.UseCompatibleStateImageBehavior = false;
			this.m_lViewCates.View = System.Windows.Forms.View.Details;
			this.m_lViewCates.DoubleClick += new System.EventHandler(this.m_lViewCates_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "名称";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "描述";
			this.columnHeader2.Width = 240;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "类型";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "标准";
			// 
			// m_cBoxType
			// 
			this.m_cBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cBoxType.FormattingEnabled = true;
			this.m_cBoxType.Location = new System.Drawing.Point(164, 20);
			this.m_cBoxType.Name = "m_cBoxType";
			this.m_cBoxType.Size = new System.Drawing.Size(99, 20);
			this.m_cBoxType.TabIndex = 1;
			this.m_cBoxType.SelectedIndexChanged += new System.EventHandler(this.m_cBox_SelectedIndexChanged);
			// 
			// m_cBoxStandards
			// 
			this.m_cBoxStandards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cBoxStandards.FormattingEnabled = true;
			this.m_cBoxStandards.Location = new System.Drawing.Point(39, 20);
			this.m_cBoxStandards.Name = "m_cBoxStandards";
			this.m_cBoxStandards.Size = new System.Drawing.Size(84, 20);
			this.m_cBoxStandards.TabIndex = 1;
			this.m_cBoxStandards.SelectedIndexChanged += new System.EventHandler(this.m_cBox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "标准";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(129, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "类型";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSBtnConfig,
            this.toolStripSeparator1,
            this.m_tSBtnCE,
            this.m_tSBtnGoto,
            this.toolStripSeparator3,
            this.m_tSSBtnAddToSpec});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(440, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// m_tSBtnConfig
			// 
			this.m_tSBtnConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_tSBtnConfig.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnConfig.Image")));
			this.m_tSBtnConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tSBtnConfig.Name = "m_tSBtnConfig";
			this.m_tSBtnConfig.Size = new System.Drawing.Size(33, 22);
			this.m_tSBtnConfig.Text = "配置";
			this.m_tSBtnConfig.ToolTipText = "打开等级配置";
			this.m_tSBtnConfig.Click += new System.EventHandler(this.m_tSBtnConfig_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// m_tSBtnCE
			// 
			this.m_tSBtnCE.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_tSBtnCE.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnCE.Image")));
			this.m_tSBtnCE.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tSBtnCE.Name = "m_tSBtnCE";
			this.m_tSBtnCE.Size = new System.Drawing.Size(33, 22);
			this.m_tSBtnCE.Text = "当前";
			this.m_tSBtnCE.ToolTipText = "添加导航栏选中的元件组到列表中";
			this.m_tSBtnCE.Click += new System.EventHandler(this.m_tSBtnCE_Click);
			// 
			// m_tSBtnGoto
			// 
			this.m_tSBtnGoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_tSBtnGoto.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnGoto.Image")));
			this.m_tSBtnGoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tSBtnGoto.Name = "m_tSBtnGoto";
			this.m_tSBtnGoto.Size = new System.Drawing.Size(33, 22);
			this.m_tSBtnGoto.Text = "转到";
			this.m_tSBtnGoto.ToolTipText = "在导航栏中显示当前列表选中的元件组";
			this.m_tSBtnGoto.Click += new System.EventHandler(this.m_tSBtnGoto_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// m_tSSBtnAddToSpec
			// 
			this.m_tSSBtnAddToSpec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.m_tSSBtnAddToSpec.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSCBoxSpecs});
			this.m_tSSBtnAddToSpec.Image = ((System.Drawing.Image)(resources.GetObject("m_tSSBtnAddToSpec.Image")));
			this.m_tSSBtnAddToSpec.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tSSBtnAddToSpec.Name = "m_tSSBtnAddToSpec";
			this.m_tSSBtnAddToSpec.Size = new System.Drawing.Size(81, 22);
			this.m_tSSBtnAddToSpec.Text = "添加到等级";
			this.m_tSSBtnAddToSpec.DropDownOpening += new System.EventHandler(this.m_tSSBtnAddToSpec_DropDownOpening);
			this.m_tSSBtnAddToSpec.ButtonClick += new System.EventHandler(this.m_tSSBtnAddToSpec_ButtonClick);
			// 
			// m_btnClose
			// 
			this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnClose.Location = new System.Drawing.Point(359, 329);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 23);
			this.m_btnClose.TabIndex = 2;
			this.m_btnClose.Text = "关闭(&C)";
			this.m_btnClose.UseVisualStyleBackColor = true;
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// m_tSCBoxSpecs
			// 
			this.m_tSCBoxSpecs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_tSCBoxSpecs.Name = "m_tSCBoxSpecs";
			this.m_tSCBoxSpecs.Size = new System.Drawing.Size(121, 20);
			this.m_tSCBoxSpecs.SelectedIndexChanged += new System.EventHandler(this.m_tSCBoxSpecs_SelectedIndexChanged);
			// 
			// FormCateList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 360);
			this.Controls.Add(this.m_btnClose);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.toolStrip1);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(330, 300);
			this.Name = "FormCateList";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "元件列表";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Drop-down item of the "添加到等级" split button. Its items are Spec objects loaded when the
		/// drop-down opens.
		/// </summary>
		private ToolStripComboBox m_tSCBoxSpecs;
		#endregion


		#region 控件
		/// <summary>
		/// Container that owns toolTip1. Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton m_tSBtnCE;
		private System.Windows.Forms.ToolStripButton m_tSBtnGoto;
		private System.Windows.Forms.ToolStripButton m_tSBtnConfig;
		private System.Windows.Forms.ComboBox m_cBoxStandards;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button m_btnClose;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ComboBox m_cBoxType;
		private System.Windows.Forms.ListView m_lViewCates;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TextBox m_tBoxSearch;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSplitButton m_tSSBtnAddToSpec;
		#endregion

		#endregion
	}
}
