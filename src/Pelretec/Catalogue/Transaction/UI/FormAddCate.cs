/*
 * Lists a category's components with check boxes and adds the checked ones to a spec.
 * UpdateMaterialList and UpdateUI fill the controls from the current spec config and from TheSpec
 * and TheCate. The Add button runs AddToSpec, which has each component's edit service build its
 * part of the spec into one shared map of created nodes. Every map entry is then saved inside a
 * single combined transaction. Close only hides the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.EditService;

namespace Pelretec.Catalogue.Transaction.UI
{
	/// <summary>
	/// 添加元件到等级界面：把分类(CATE)下选中的元件(SCOM)按公称通径加入等级(SELE/SPCO)，
	/// 每个元件的层次由EditServiceForScom.AddScomToSpec创建；材料/描述文字取自当前等级配置
	/// </summary>
	public class FormAddCate : FormBase
	{
		#region 域对象接口
		public Spec TheSpec
		{
			get { return m_theSpec; }
			set { m_theSpec = value; }
		}
		public Category TheCate
		{
			get { return m_theCate; }
			set { m_theCate = value; }
		}
		#endregion

		#region 字段
		Spec m_theSpec;
		Category m_theCate;
		#endregion

		#region 内部操作
		public FormAddCate()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 按当前等级配置的材料组和描述组更新材料、描述文字列表
		/// </summary>
		public void UpdateMaterialList()
		{
			// Both lists are rebuilt from scratch. Because the blank first item is a string, the
			// "as" casts in AddToSpec turn it into null, meaning no text is given.
			m_cBoxMText.Items.Clear();
			m_cBoxDText.Items.Clear();
			// 第一项为空：不指定
			m_cBoxMText.Items.Add("");
			m_cBoxDText.Items.Add("");

			SpecConfig config = SpecConfigManager.Instance.CurrentConfig;
			if (config != null)
			{
				if (config.TagMSection != null)
				{
					foreach (NodeObject n in config.TagMSection.SubObjects)
					{
						if (n is MaterialText)
						{
							m_cBoxMText.Items.Add(n);
						}
					}
				}
				if (config.TagDSection != null)
				{
					foreach (NodeObject n in config.TagDSection.SubObjects)
					{
						if (n is DetailText)
						{
							m_cBoxDText.Items.Add(n);
						}
					}
				}
			}
			// Index 0 is always the blank item, so this selection holds even when there is no
			// config or no section.
			m_cBoxMText.SelectedIndex = 0;
			m_cBoxDText.SelectedIndex = 0;
		}
		/// <summary>
		/// 按TheSpec和TheCate更新界面：分类下的元件，被等级配置排除通径的元件不选中
		/// </summary>
		public void UpdateUI()
		{
			m_lblTarget.Text = string.Format("添加 {0} 到 {1}",
				TheCate == null ? "" : TheCate.GetNavigationName(),
				TheSpec == null ? "" : TheSpec.GetNavigationName());
			m_cLBoxScoms.Items.Clear();
			if (TheCate == null)
			{
				return;
			}

			// The config may be null, and then no component is excluded.
			SpecConfig config = SpecConfigManager.Instance.CurrentConfig;
			foreach (NodeObject n in TheCate.SubObjects)
			{
				Component scom = n as Component;
				if (scom == null)
				{
					continue;
				}
				List<double> listBore = scom.GetBoreList();
				// Only the first bore of each component is tested. A component with no bore list,
				// or an empty one, is always listed as checked. For example, bores [50, 80] with
				// 50 excluded give an unchecked item.
				bool bExclude = config != null && listBore != null && listBore.Count > 0 && config.IsExclude(listBore[0]);
				m_cLBoxScoms.Items.Add(scom, !bExclude);
			}
		}
		/// <summary>
		/// 把选中的元件加入等级，一个事务保存
		/// </summary>
		void AddToSpec()
		{
			if (TheSpec == null || TheCate == null)
			{
				throw new Exception("没有指定等级或元件分类！");
			}
			MaterialText mText = m_cBoxMText.SelectedItem as MaterialText;
			DetailText dText = m_cBoxDText.SelectedItem as DetailText;

			int nAddCount = 0;
			// Every AddScomToSpec call below gets this same map and adds to it. Each pair then
			// becomes one MultiCreateOperate.
			Dictionary<NodeObject, NodeObject> mapTopCreatedNodes = new Dictionary<NodeObject, NodeObject>();
			// The cast to Component holds because UpdateUI adds only Component items.
			foreach (Component scom in m_cLBoxScoms.CheckedItems)
			{
				// The service is chosen by the component's runtime type and the category's GType.
				// If any component has no service, the exception stops the whole add before
				// anything is saved.
				EditServiceForScom service = EditServiceManager.Instance.GetEditService(scom.GetType(), TheCate.GType) as EditServiceForScom;
				if (service == null)
				{
					throw new Exception("元件" + scom.GetNavigationName() + "不能加入等级！");
				}
				// A null result means that component added nothing, and it is not counted.
				if (service.AddScomToSpec(TheSpec, scom, m_tBoxSType.Text.Trim(), m_chkShop.Checked, dText, mText, mapTopCreatedNodes) != null)
				{
					nAddCount++;
				}
			}
			if (nAddCount == 0)
			{
				MessageBox.Show(this, "没有元件被加入等级～！", "添加元件到等级", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			MultiCreateOperate multi;
			ComboMultiTransaction combo = new ComboMultiTransaction();
			foreach (KeyValuePair<NodeObject, NodeObject> item in mapTopCreatedNodes)
			{
				// Nodes that have no id yet get their ids from the value's accessor before they
				// are saved.
				if (ObjectId.IsNull(item.Key.Id))
				{
					item.Value.Accessor.BuildObjectsId(item.Key);
				}
				multi = new MultiCreateOperate();
				multi.SaveOnly = true;
				multi.IsImport = true;
				multi.Add(item.Key, item.Value);
				combo.Add(multi);
			}
			// If the transaction fails, only the error box is shown and no success line is
			// written.
			if (combo.Execute() != ComboMultiTransaction.ExecuteResulte.eSeccessful)
			{
				MessageBox.Show(this, "添加元件到等级" + TheSpec.GetNavigationName() + "失败，信息请查看日志记录。", "添加元件到等级", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			new Msg.Message("WriteMessage").AddParam(string.Format("\n添加元件到{0}，成功添加{1}个元件。", TheSpec.GetNavigationName(), nAddCount)).Invoke();
		}
		#endregion

		#region 界面处理
		/// <summary>
		/// Any exception from AddToSpec is shown and logged, and the form stays open.
		/// </summary>
		void m_btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				AddToSpec();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "操作失败，信息：" + ex.Message, "添加元件到等级", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
			this.m_lblTarget = new System.Windows.Forms.Label();
			this.m_cLBoxScoms = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_tBoxSType = new System.Windows.Forms.TextBox();
			this.m_chkShop = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_cBoxMText = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_cBoxDText = new System.Windows.Forms.ComboBox();
			this.m_btnAdd = new System.Windows.Forms.Button();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblTarget
			// 
			this.m_lblTarget.AutoSize = true;
			this.m_lblTarget.Location = new System.Drawing.Point(12, 9);
			this.m_lblTarget.Name = "m_lblTarget";
			// 
			// m_cLBoxScoms
			// 
			this.m_cLBoxScoms.CheckOnClick = true;
			this.m_cLBoxScoms.Location = new System.Drawing.Point(12, 28);
			this.m_cLBoxScoms.Name = "m_cLBoxScoms";
			this.m_cLBoxScoms.Size = new System.Drawing.Size(300, 164);
			this.m_cLBoxScoms.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 205);
			this.label1.Name = "label1";
			this.label1.Text = "类型(STYP)：";
			// 
			// m_tBoxSType
			// 
			this.m_tBoxSType.Location = new System.Drawing.Point(100, 202);
			this.m_tBoxSType.Name = "m_tBoxSType";
			this.m_tBoxSType.Size = new System.Drawing.Size(120, 21);
			this.m_tBoxSType.TabIndex = 1;
			// 
			// m_chkShop
			// 
			this.m_chkShop.AutoSize = true;
			this.m_chkShop.Checked = true;
			this.m_chkShop.Location = new System.Drawing.Point(232, 204);
			this.m_chkShop.Name = "m_chkShop";
			this.m_chkShop.TabIndex = 2;
			this.m_chkShop.Text = "SHOP";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 232);
			this.label2.Name = "label2";
			this.label2.Text = "材料文字：";
			// 
			// m_cBoxMText
			// 
			this.m_cBoxMText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cBoxMText.Location = new System.Drawing.Point(100, 229);
			this.m_cBoxMText.Name = "m_cBoxMText";
			this.m_cBoxMText.Size = new System.Drawing.Size(212, 20);
			this.m_cBoxMText.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 259);
			this.label3.Name = "label3";
			this.label3.Text = "描述文字：";
			// 
			// m_cBoxDText
			// 
			this.m_cBoxDText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cBoxDText.Location = new System.Drawing.Point(100, 256);
			this.m_cBoxDText.Name = "m_cBoxDText";
			this.m_cBoxDText.Size = new System.Drawing.Size(212, 20);
			this.m_cBoxDText.TabIndex = 4;
			// 
			// m_btnAdd
			// 
			this.m_btnAdd.Location = new System.Drawing.Point(156, 288);
			this.m_btnAdd.Name = "m_btnAdd";
			this.m_btnAdd.Size = new System.Drawing.Size(75, 23);
			this.m_btnAdd.TabIndex = 5;
			this.m_btnAdd.Text = "添加";
			this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
			// 
			// m_btnClose
			// 
			this.m_btnClose.Location = new System.Drawing.Point(237, 288);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 23);
			this.m_btnClose.TabIndex = 6;
			this.m_btnClose.Text = "关闭";
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// FormAddCate
			// 
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(324, 323);
			this.Controls.Add(this.m_lblTarget);
			this.Controls.Add(this.m_cLBoxScoms);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_tBoxSType);
			this.Controls.Add(this.m_chkShop);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_cBoxMText);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_cBoxDText);
			this.Controls.Add(this.m_btnAdd);
			this.Controls.Add(this.m_btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormAddCate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "添加元件到等级";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label m_lblTarget;
		private System.Windows.Forms.CheckedListBox m_cLBoxScoms;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_tBoxSType;
		private System.Windows.Forms.CheckBox m_chkShop;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox m_cBoxMText;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox m_cBoxDText;
		private System.Windows.Forms.Button m_btnAdd;
		private System.Windows.Forms.Button m_btnClose;
		#endregion
	}
}
