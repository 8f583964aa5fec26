/*
 * Shows a list of the specs of one spec type and returns the one the user picks. The constructor
 * builds the controls and then calls SetSepcType, which sets the group title and fills the list.
 * The caller reads SelectedSpec once the form has closed with DialogResult.OK. The first list
 * entry is a plain string, not a Spec, so picking it gives a null SelectedSpec; this is how the
 * user chooses no spec.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;

namespace Pelretec.Design.DesignTransaction.Refrence
{
	/// <summary>
	/// Summary description for FormSpecSelection.
	/// </summary>
	public class FormSpecSelection : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox m_gBoxTitle;
		private System.Windows.Forms.ListBox m_lBoxMain;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Button m_btnOK;

		/// <summary>
		/// Set only by the OK handler. It stays null until OK succeeds, and it is also null when
		/// the first entry is the one chosen.
		/// </summary>
		private Spec m_selectedSpec;

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_gBoxTitle = new System.Windows.Forms.GroupBox();
			this.m_lBoxMain = new System.Windows.Forms.ListBox();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_gBoxTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gBoxTitle
			// 
			this.m_gBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_gBoxTitle.Controls.Add(this.m_lBoxMain);
			this.m_gBoxTitle.Location = new System.Drawing.Point(4, 12);
			this.m_gBoxTitle.Name = "m_gBoxTitle";
			this.m_gBoxTitle.Size = new System.Drawing.Size(317, 203);
			this.m_gBoxTitle.TabIndex = 0;
			this.m_gBoxTitle.TabStop = false;
			this.m_gBoxTitle.Text = "XXX等级列表";
			// 
			// m_lBoxMain
			// 
			this.m_lBoxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lBoxMain.FormattingEnabled = true;
			this.m_lBoxMain.ItemHeight = 12;
			this.m_lBoxMain.Location = new System.Drawing.Point(3, 17);
			this.m_lBoxMain.Name = "m_lBoxMain";
			this.m_lBoxMain.Size = new System.Drawing.Size(311, 172);
			this.m_lBoxMain.TabIndex = 0;
			this.m_lBoxMain.DoubleClick += new System.EventHandler(this.m_lBoxMain_DoubleClick);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(246, 221);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "取消(&C)";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOK.Location = new System.Drawing.Point(165, 221);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 1;
			this.m_btnOK.Text = "确定(&O)";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// FormSpecSelection
			// 
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 256);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_gBoxTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormSpecSelection";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择等级";
			this.m_gBoxTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public FormSpecSelection(PelretecEnum specType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SetSepcType(specType);
		}

		public Spec SelectedSpec
		{
			// Holds null after Cancel, or when the form closes without OK.
			get { return m_selectedSpec; }
		}


		private void SetSepcType(PelretecEnum specType)
		{
			switch (specType)
			{
				case PelretecEnum.SPECTYPE_EQUIP: m_gBoxTitle.Text = "设备等级列表"; break;
				case PelretecEnum.SPECTYPE_INS: m_gBoxTitle.Text = "保温等级列表"; break;
				case PelretecEnum.SPECTYPE_TRAC: m_gBoxTitle.Text = "伴热等级列表"; break;
				case PelretecEnum.SPECTYPE_NOZZLE: m_gBoxTitle.Text = "设备管嘴等级列表"; break;
				case PelretecEnum.SPECTYPE_PIPE: m_gBoxTitle.Text = "管道等级列表"; break;
				case PelretecEnum.SPECTYPE_STEEL: m_gBoxTitle.Text = "钢结构等级列表"; break;
				default: m_gBoxTitle.Text = "可选的等级"; break;
			}

			// Clearing first keeps old entries out of the list. The placeholder string then always
			// sits at index 0, ahead of any Spec.
			m_lBoxMain.Items.Clear();
			m_lBoxMain.Items.Add("(空)");

			IList<Spec> listSpec = SpecInterface.ListOfSpecByType(specType);

			// If the lookup returns null, only the placeholder is listed, so the form still opens
			// with one choice.
			if (listSpec != null)
			{
				foreach (Spec var in listSpec)
				{
					m_lBoxMain.Items.Add(var);
				}
			}
		}


		#region Event
		private void m_lBoxMain_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with nothing selected does nothing. Otherwise it acts exactly like
			// pressing OK.
			if (m_lBoxMain.SelectedItem != null)
				m_btnOK_Click(sender, e);
		}

		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			if (m_lBoxMain.SelectedItem == null)
			{
				MessageBox.Show(this, "请选择等级！", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The as cast turns the placeholder string into null instead of throwing. OK on the
			// first entry therefore closes with DialogResult.OK and no spec.
			m_selectedSpec = m_lBoxMain.SelectedItem as Spec;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion
	}
}
