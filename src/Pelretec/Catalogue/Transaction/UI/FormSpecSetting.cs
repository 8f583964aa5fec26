/*
 * Edits the named spec configurations that SpecConfigManager keeps. All edits go to a private
 * copy, m_config. Choosing an entry in the combo copies that config in, and the "取当前" buttons set
 * the catalogue and section targets from the navigation tree's active node. Save copies m_config
 * into the manager's config of the same name, loads its nodes, makes it current, writes the
 * manager and asks the catalogue list to refresh. ConfigsToUI runs each time the form is shown and
 * again after Delete or Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Catalogue.Transaction.UI
{
	/// <summary>
	/// 等级配置界面：编辑SpecConfigManager中的配置(元件库、材料组、描述组、元件用途过滤、
	/// 排除的公称通径)，保存后作为当前配置，并刷新元件列表
	/// </summary>
	public class FormSpecSetting : FormBase
	{
		#region 字段
		/// <summary>
		/// 正在编辑的配置(副本)，保存时拷贝到管理器中的同名配置
		/// </summary>
		SpecConfig m_config = new SpecConfig();
		/// <summary>
		/// True while ConfigsToUI refills the combo, so SelectedIndexChanged events raised by the
		/// refill do not copy a config over m_config.
		/// </summary>
		bool m_bIsRefreshing = false;
		#endregion

		#region 内部操作
		public FormSpecSetting()
		{
			InitializeComponent();
		}
		protected override void ClearUI()
		{
			// The copy is replaced, not just emptied, so after New a Save under a new name adds a
			// config and leaves the selected one unchanged.
			m_config = new SpecConfig();
			UpdateData(true);
		}
		protected override Boolean IsValid()
		{
			// Checked only after UpdateData(false), so it sees the trimmed name taken from the
			// text box.
			return m_config.Name != null && m_config.Name.Trim() != "";
		}
		protected override void UpdateData(Boolean toUI)
		{
			if (toUI)
			{
				m_tBoxName.Text = m_config.Name;
				m_tBoxPurpose.Text = m_config.CataPruposeFileter;
				// The catalogue and section boxes are read-only and only displayed here;
				// UpdateData(false) never reads them, because the buttons set those targets.
				m_tBoxCata.Text = m_config.TagCata == null ? "" : m_config.TagCata.Name;
				m_tBoxMSection.Text = m_config.TagMSection == null ? "" : m_config.TagMSection.Name;
				m_tBoxDSection.Text = m_config.TagDSection == null ? "" : m_config.TagDSection.Name;
				List<string> listBores = new List<string>();
				foreach (MyDouble val in m_config.ListExculeBores)
				{
					listBores.Add(val.Value.ToString());
				}
				// For example, bores 15 and 20 are shown as "15,20".
				m_tBoxBores.Text = string.Join(",", listBores.ToArray());
			}
			else
			{
				m_config.Name = m_tBoxName.Text.Trim();
				m_config.CataPruposeFileter = m_tBoxPurpose.Text.Trim();
				// The list is rebuilt from the text on every call. Commas, spaces and semicolons
				// all split it, so "15, 20;25" gives 15, 20 and 25. Any parse exception raised
				// here is caught by m_btnSave_Click.
				m_config.ListExculeBores.Clear();
				foreach (string str in m_tBoxBores.Text.Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					m_config.ListExculeBores.Add(MyDouble.Parse(str));
				}
			}
		}
		/// <summary>
		/// 配置列表，选中当前配置
		/// </summary>
		void ConfigsToUI()
		{
			m_bIsRefreshing = true;
			try
			{
				m_cBoxConfigs.Items.Clear();
				foreach (SpecConfig config in SpecConfigManager.Instance.Configs.Values)
				{
					m_cBoxConfigs.Items.Add(config);
				}
				// If CurrentConfig is null or is not in the list, the combo is left with no
				// selection.
				m_cBoxConfigs.SelectedItem = SpecConfigManager.Instance.CurrentConfig;
			}
			finally
			{
				m_bIsRefreshing = false;
			}
			// Runs after the flag is cleared, so the current config is loaded into the copy
			// exactly once; with no current config the form starts blank.
			if (SpecConfigManager.Instance.CurrentConfig != null)
			{
				m_config.CopyFrom(SpecConfigManager.Instance.CurrentConfig);
				UpdateData(true);
			}
			else
			{
				ClearUI();
			}
		}
		/// <summary>
		/// 导航栏中选中的节点
		/// </summary>
		NodeObject ActiveNode(string strType)
		{
			NodeObject active = Pelretec.FrameWork.Application.Instance().ActiveObject;
			// The node's Type must equal the code exactly; any other node, or none, shows a
			// message and returns null.
			if (active == null || active.Type != strType)
			{
				MessageBox.Show(this, "必须在导航栏选中" + strType + "类型节点～！", "等级配置", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			return active;
		}
		#endregion

		#region 界面处理
		void FormSpecSetting_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				ConfigsToUI();
			}
		}
		void m_cBoxConfigs_SelectedIndexChanged(object sender, EventArgs e)
		{
			SpecConfig config = m_cBoxConfigs.SelectedItem as SpecConfig;
			if (m_bIsRefreshing || config == null)
			{
				return;
			}
			m_config.CopyFrom(config);
			UpdateData(true);
		}
		void m_btnCata_Click(object sender, EventArgs e)
		{
			Pelretec.Catalogue.CatalogueDomain.Catalogue cata = ActiveNode("CATA") as Pelretec.Catalogue.CatalogueDomain.Catalogue;
			if (cata != null)
			{
				m_config.TagCata = cata;
				m_tBoxCata.Text = cata.Name;
			}
		}
		void m_btnMSection_Click(object sender, EventArgs e)
		{
			Section sect = ActiveNode("SECT") as Section;
			if (sect != null)
			{
				m_config.TagMSection = sect;
				m_tBoxMSection.Text = sect.Name;
			}
		}
		void m_btnDSection_Click(object sender, EventArgs e)
		{
			Section sect = ActiveNode("SECT") as Section;
			if (sect != null)
			{
				m_config.TagDSection = sect;
				m_tBoxDSection.Text = sect.Name;
			}
		}
		void m_btnNew_Click(object sender, EventArgs e)
		{
			ClearUI();
		}
		void m_btnDelete_Click(object sender, EventArgs e)
		{
			SpecConfig config = m_cBoxConfigs.SelectedItem as SpecConfig;
			if (config == null)
			{
				return;
			}
			// Removed by name. The current config is cleared only when it is this same object, and
			// the result is written to file at once.
			SpecConfigManager.Instance.Configs.Remove(config.Name);
			if (SpecConfigManager.Instance.CurrentConfig == config)
			{
				SpecConfigManager.Instance.CurrentConfig = null;
			}
			SpecConfigManager.Instance.Save();
			ConfigsToUI();
		}
		void m_btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				UpdateData(false);
				if (!IsValid())
				{
					MessageBox.Show(this, "请输入配置名称～！", "等级配置", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// Found by name, so a matching name overwrites that config and a new name adds an
				// entry to Configs.
				SpecConfig config = SpecConfigManager.Instance.OpenConfig(m_config.Name);
				if (config == null)
				{
					config = new SpecConfig();
					SpecConfigManager.Instance.Configs[m_config.Name] = config;
				}
				config.CopyFrom(m_config);
				// If the nodes cannot be loaded, the config is neither made current nor written to
				// file.
				if (!config.TryLoadNodes())
				{
					return;
				}
				SpecConfigManager.Instance.CurrentConfig = config;
				SpecConfigManager.Instance.Save();
				// Refills the combo and reloads m_config from the config that was just made
				// current.
				ConfigsToUI();
				// 刷新元件列表
				new Msg.Message("CATA.RefreshCataList").Invoke();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "操作失败，信息：" + ex.Message, "等级配置", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorManager.Error(ex);
			}
		}
		void m_btnClose_Click(object sender, EventArgs e)
		{
			this.Hide();
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.m_cBoxConfigs = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_tBoxName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_tBoxPurpose = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_tBoxCata = new System.Windows.Forms.TextBox();
			this.m_btnCata = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.m_tBoxMSection = new System.Windows.Forms.TextBox();
			this.m_btnMSection = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.m_tBoxDSection = new System.Windows.Forms.TextBox();
			this.m_btnDSection = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.m_tBoxBores = new System.Windows.Forms.TextBox();
			this.m_btnNew = new System.Windows.Forms.Button();
			this.m_btnDelete = new System.Windows.Forms.Button();
			this.m_btnSave = new System.Windows.Forms.Button();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "配置：";
			// 
			// m_cBoxConfigs
			// 
			this.m_cBoxConfigs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cBoxConfigs.Location = new System.Drawing.Point(100, 12);
			this.m_cBoxConfigs.Name = "m_cBoxConfigs";
			this.m_cBoxConfigs.Size = new System.Drawing.Size(220, 20);
			this.m_cBoxConfigs.TabIndex = 0;
			this.m_cBoxConfigs.SelectedIndexChanged += new System.EventHandler(this.m_cBoxConfigs_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Text = "名称：";
			// 
			// m_tBoxName
			// 
			this.m_tBoxName.Location = new System.Drawing.Point(100, 42);
			this.m_tBoxName.Name = "m_tBoxName";
			this.m_tBoxName.Size = new System.Drawing.Size(220, 21);
			this.m_tBoxName.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 72);
			this.label3.Name = "label3";
			this.label3.Text = "元件用途：";
			// 
			// m_tBoxPurpose
			// 
			this.m_tBoxPurpose.Location = new System.Drawing.Point(100, 69);
			this.m_tBoxPurpose.Name = "m_tBoxPurpose";
			this.m_tBoxPurpose.Size = new System.Drawing.Size(220, 21);
			this.m_tBoxPurpose.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 99);
			this.label4.Name = "label4";
			this.label4.Text = "元件库：";
			// 
			// m_tBoxCata
			// 
			this.m_tBoxCata.Location = new System.Drawing.Point(100, 96);
			this.m_tBoxCata.Name = "m_tBoxCata";
			this.m_tBoxCata.ReadOnly = true;
			this.m_tBoxCata.Size = new System.Drawing.Size(160, 21);
			this.m_tBoxCata.TabIndex = 3;
			// 
			// m_btnCata
			// 
			this.m_btnCata.Location = new System.Drawing.Point(266, 95);
			this.m_btnCata.Name = "m_btnCata";
			this.m_btnCata.Size = new System.Drawing.Size(54, 23);
			this.m_btnCata.TabIndex = 4;
			this.m_btnCata.Text = "取当前";
			this.m_btnCata.Click += new System.EventHandler(this.m_btnCata_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 126);
			this.label5.Name = "label5";
			this.label5.Text = "材料组：";
			// 
			// m_tBoxMSection
			// 
			this.m_tBoxMSection.Location = new System.Drawing.Point(100, 123);
			this.m_tBoxMSection.Name = "m_tBoxMSection";
			this.m_tBoxMSection.ReadOnly = true;
			this.m_tBoxMSection.Size = new System.Drawing.Size(160, 21);
			this.m_tBoxMSection.TabIndex = 5;
			// 
			// m_btnMSection
			// 
			this.m_btnMSection.Location = new System.Drawing.Point(266, 122);
			this.m_btnMSection.Name = "m_btnMSection";
			this.m_btnMSection.Size = new System.Drawing.Size(54, 23);
			this.m_btnMSection.TabIndex = 6;
			this.m_btnMSection.Text = "取当前";
			this.m_btnMSection.Click += new System.EventHandler(this.m_btnMSection_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 153);
			this.label6.Name = "label6";
			this.label6.Text = "描述组：";
			// 
			// m_tBoxDSection
			// 
			this.m_tBoxDSection.Location = new System.Drawing.Point(100, 150);
			this.m_tBoxDSection.Name = "m_tBoxDSection";
			this.m_tBoxDSection.ReadOnly = true;
			this.m_tBoxDSection.Size = new System.Drawing.Size(160, 21);
			this.m_tBoxDSection.TabIndex = 7;
			// 
			// m_btnDSection
			// 
			this.m_btnDSection.Location = new System.Drawing.Point(266, 149);
			this.m_btnDSection.Name = "m_btnDSection";
			this.m_btnDSection.Size = new System.Drawing.Size(54, 23);
			this.m_btnDSection.TabIndex = 8;
			this.m_btnDSection.Text = "取当前";
			this.m_btnDSection.Click += new System.EventHandler(this.m_btnDSection_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 180);
			this.label7.Name = "label7";
			this.label7.Text = "排除的通径：";
			// 
			// m_tBoxBores
			// 
			this.m_tBoxBores.Location = new System.Drawing.Point(100, 177);
			this.m_tBoxBores.Name = "m_tBoxBores";
			this.m_tBoxBores.Size = new System.Drawing.Size(220, 21);
			this.m_tBoxBores.TabIndex = 9;
			// 
			// m_btnNew
			// 
			this.m_btnNew.Location = new System.Drawing.Point(12, 212);
			this.m_btnNew.Name = "m_btnNew";
			this.m_btnNew.Size = new System.Drawing.Size(72, 23);
			this.m_btnNew.TabIndex = 10;
			this.m_btnNew.Text = "新建";
			this.m_btnNew.Click += new System.EventHandler(this.m_btnNew_Click);
			// 
			// m_btnDelete
			// 
			this.m_btnDelete.Location = new System.Drawing.Point(90, 212);
			this.m_btnDelete.Name = "m_btnDelete";
			this.m_btnDelete.Size = new System.Drawing.Size(72, 23);
			this.m_btnDelete.TabIndex = 11;
			this.m_btnDelete.Text = "删除";
			this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
			// 
			// m_btnSave
			// 
			this.m_btnSave.Location = new System.Drawing.Point(168, 212);
			this.m_btnSave.Name = "m_btnSave";
			this.m_btnSave.Size = new System.Drawing.Size(72, 23);
			this.m_btnSave.TabIndex = 12;
			this.m_btnSave.Text = "保存";
			this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
			// 
			// m_btnClose
			// 
			this.m_btnClose.Location = new System.Drawing.Point(248, 212);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(72, 23);
			this.m_btnClose.TabIndex = 13;
			this.m_btnClose.Text = "关闭";
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// FormSpecSetting
			// 
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(334, 247);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_cBoxConfigs);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_tBoxName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_tBoxPurpose);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_tBoxCata);
			this.Controls.Add(this.m_btnCata);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.m_tBoxMSection);
			this.Controls.Add(this.m_btnMSection);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.m_tBoxDSection);
			this.Controls.Add(this.m_btnDSection);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.m_tBoxBores);
			this.Controls.Add(this.m_btnNew);
			this.Controls.Add(this.m_btnDelete);
			this.Controls.Add(this.m_btnSave);
			this.Controls.Add(this.m_btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSpecSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "等级配置";
			this.VisibleChanged += new System.EventHandler(this.FormSpecSetting_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_cBoxConfigs;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_tBoxName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox m_tBoxPurpose;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox m_tBoxCata;
		private System.Windows.Forms.Button m_btnCata;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_tBoxMSection;
		private System.Windows.Forms.Button m_btnMSection;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox m_tBoxDSection;
		private System.Windows.Forms.Button m_btnDSection;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox m_tBoxBores;
		private System.Windows.Forms.Button m_btnNew;
		private System.Windows.Forms.Button m_btnDelete;
		private System.Windows.Forms.Button m_btnSave;
		private System.Windows.Forms.Button m_btnClose;
		#endregion
	}
}
