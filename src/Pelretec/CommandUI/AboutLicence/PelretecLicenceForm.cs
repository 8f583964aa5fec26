/*
 * Shows the current licence state in a dialog and lets the user switch the licence source, load a
 * licence file, or reveal this machine's request code. When the form loads, it sets the source
 * combo from the stored config flag, which raises comboBox_licSource_SelectedIndexChanged. That
 * handler saves a changed flag, rechecks the licence, shows or hides the buttons and finally calls
 * Initizlize, which refills the feature list and labels from LicenceManager.Instance. A successful
 * licence file load also ends in Initizlize, so the labels are refreshed after each change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using Pelretec.Licence;

namespace Pelretec.CommandUI.AboutLicence
{
	/// <summary>
	/// 注册授权窗体。
	/// </summary>
	public class PelretecLicenceForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private PelretecFeatureControl m_pelretecFeatureControl;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button m_btnCopyLicenceCode;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button m_btnClose;
		private System.Windows.Forms.Button m_btnChangeLicence;
		private System.Windows.Forms.GroupBox groupBox1;
		private TouchInfoControl touchInfoControl1;
		private System.Windows.Forms.Label m_labelLicenceType;
		private System.Windows.Forms.Label m_labelProductionName;
		private System.Windows.Forms.Label m_labelLicSource;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_licSource;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_machineCode;
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)

				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelretecLicenceForm));
			this.label2 = new Label();
			this.label3 = new Label();
			this.m_btnCopyLicenceCode = new Button();
			this.m_btnChangeLicence = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.m_btnClose = new Button();
			this.groupBox1 = new GroupBox();
			this.m_labelLicSource = new Label();
			this.m_labelLicenceType = new Label();
			this.m_labelProductionName = new Label();
			this.label1 = new Label();
			this.label7 = new Label();
			this.comboBox_licSource = new ComboBox();
			this.label4 = new Label();
			this.textBox_machineCode = new TextBox();
			this.touchInfoControl1 = new TouchInfoControl();
			this.m_pelretecFeatureControl = new PelretecFeatureControl();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// label2
			//
			this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(402, 81);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "授权类型";
			//
			// label3
			//
			this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(402, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "授权给:";
			//
			// m_btnCopyLicenceCode
			//
			this.m_btnCopyLicenceCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btnCopyLicenceCode.Location = new System.Drawing.Point(499, 142);
			this.m_btnCopyLicenceCode.Name = "m_btnCopyLicenceCode";
			this.m_btnCopyLicenceCode.Size = new System.Drawing.Size(93, 23);
			this.m_btnCopyLicenceCode.TabIndex = 7;
			this.m_btnCopyLicenceCode.Text = "本机申请码";
			this.toolTip1.SetToolTip(this.m_btnCopyLicenceCode, "复制证书申请码");
			this.m_btnCopyLicenceCode.UseVisualStyleBackColor = true;
			this.m_btnCopyLicenceCode.Click += new EventHandler(this.m_btnCopyLicenceCode_Click);
			//
			// m_btnChangeLicence
			//
			this.m_btnChangeLicence.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btnChangeLicence.Location = new System.Drawing.Point(517, 264);
			this.m_btnChangeLicence.Name = "m_btnChangeLicence";
			this.m_btnChangeLicence.Size = new System.Drawing.Size(93, 23);
			this.m_btnChangeLicence.TabIndex = 7;
			this.m_btnChangeLicence.Text = "更换证书文件";
			this.m_btnChangeLicence.UseVisualStyleBackColor = true;
			this.m_btnChangeLicence.Click += new EventHandler(this.m_btnChangeLicence_Click);
			//
			// m_btnClose
			//
			this.m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btnClose.Location = new System.Drawing.Point(517, 311);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(93, 23);
			this.m_btnClose.TabIndex = 8;
			this.m_btnClose.Text = "确定(&X)";
			this.m_btnClose.UseVisualStyleBackColor = true;
			this.m_btnClose.Click += new EventHandler(this.m_btnClose_Click);
			//
			// groupBox1
			//
			this.groupBox1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right;
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.textBox_machineCode);
			this.groupBox1.Controls.Add(this.m_labelLicSource);
			this.groupBox1.Controls.Add(this.m_labelLicenceType);
			this.groupBox1.Controls.Add(this.m_labelProductionName);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.m_pelretecFeatureControl);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.m_btnCopyLicenceCode);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(614, 193);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "授权信息";
			//
			// m_labelLicSource
			//
			this.m_labelLicSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_labelLicSource.BackColor = System.Drawing.Color.Transparent;
			this.m_labelLicSource.BorderStyle = BorderStyle.Fixed3D;
			this.m_labelLicSource.Location = new System.Drawing.Point(472, 107);
			this.m_labelLicSource.Name = "m_labelLicSource";
			this.m_labelLicSource.Size = new System.Drawing.Size(120, 21);
			this.m_labelLicSource.TabIndex = 9;
			this.m_labelLicSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// m_labelLicenceType
			//
			this.m_labelLicenceType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_labelLicenceType.BackColor = System.Drawing.Color.Transparent;
			this.m_labelLicenceType.BorderStyle = BorderStyle.Fixed3D;
			this.m_labelLicenceType.Location = new System.Drawing.Point(472, 77);
			this.m_labelLicenceType.Name = "m_labelLicenceType";
			this.m_labelLicenceType.Size = new System.Drawing.Size(120, 21);
			this.m_labelLicenceType.TabIndex = 9;
			this.m_labelLicenceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// m_labelProductionName
			//
			this.m_labelProductionName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_labelProductionName.BackColor = System.Drawing.Color.Transparent;
			this.m_labelProductionName.Location = new System.Drawing.Point(415, 41);
			this.m_labelProductionName.Name = "m_labelProductionName";
			this.m_labelProductionName.Size = new System.Drawing.Size(199, 21);
			this.m_labelProductionName.TabIndex = 9;
			this.m_labelProductionName.Text = "一二三四五六七八九十一共十六个字";
			this.m_labelProductionName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// label1
			//
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(401, 111);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "许可证介质";
			//
			// label7
			//
			this.label7.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(399, 230);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(89, 12);
			this.label7.TabIndex = 4;
			this.label7.Text = "选择许可证来源";
			//
			// comboBox_licSource
			//
			this.comboBox_licSource.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.comboBox_licSource.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_licSource.FormattingEnabled = true;
			this.comboBox_licSource.Items.AddRange(new object[] {
				"单机许可证",
				"网络许可证"});
			this.comboBox_licSource.Location = new System.Drawing.Point(494, 227);
			this.comboBox_licSource.Name = "comboBox_licSource";
			this.comboBox_licSource.Size = new System.Drawing.Size(121, 20);
			this.comboBox_licSource.TabIndex = 13;
			this.comboBox_licSource.SelectedIndexChanged += new EventHandler(this.comboBox_licSource_SelectedIndexChanged);
			//
			// label4
			//
			this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(402, 145);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "本机申请码";
			this.label4.Visible = false;
			//
			// textBox_machineCode
			//
			this.textBox_machineCode.Location = new System.Drawing.Point(472, 142);
			this.textBox_machineCode.Name = "textBox_machineCode";
			this.textBox_machineCode.ReadOnly = true;
			this.textBox_machineCode.Size = new System.Drawing.Size(120, 21);
			this.textBox_machineCode.TabIndex = 10;
			this.textBox_machineCode.Visible = false;
			//
			// touchInfoControl1
			//
			this.touchInfoControl1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.touchInfoControl1.BackColor = System.Drawing.Color.Transparent;
			this.touchInfoControl1.Location = new System.Drawing.Point(12, 214);
			this.touchInfoControl1.Name = "touchInfoControl1";
			this.touchInfoControl1.Size = new System.Drawing.Size(360, 118);
			this.touchInfoControl1.TabIndex = 12;
			//
			// m_pelretecFeatureControl
			//
			this.m_pelretecFeatureControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right;
			this.m_pelretecFeatureControl.BackColor = System.Drawing.Color.Transparent;
			this.m_pelretecFeatureControl.Location = new System.Drawing.Point(14, 19);
			this.m_pelretecFeatureControl.Name = "m_pelretecFeatureControl";
			this.m_pelretecFeatureControl.Size = new System.Drawing.Size(382, 159);
			this.m_pelretecFeatureControl.TabIndex = 2;
			//
			// PelretecLicenceForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(638, 346);
			this.Controls.Add(this.comboBox_licSource);
			this.Controls.Add(this.touchInfoControl1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_btnClose);
			this.Controls.Add(this.m_btnChangeLicence);
			this.Controls.Add(this.label7);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PelretecLicenceForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Pdmax注册授权";
			this.Load += new EventHandler(this.PelretecLicenceForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public PelretecLicenceForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		
		/// <summary>
		/// Pulls the feature list and the user, licence type and source descriptions from
		/// LicenceManager.Instance, so callers run it after any licence change to keep the dialog
		/// current.
		/// </summary>
		public void Initizlize()
		{
			this.m_pelretecFeatureControl.RefreshFeatures();
			this.m_labelProductionName.Text = LicenceManager.Instance.GetUserDesc();
			this.m_labelLicenceType.Text = LicenceManager.Instance.GetLicTypeDesc();
			this.m_labelLicSource.Text = LicenceManager.Instance.GetLicSource();
		}

		private void m_btnChangeLicence_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog fileDialog = new OpenFileDialog();
				fileDialog.Filter = "许可证文件 (*.lic)|*.lic|All files (*.*)|*.*";
				fileDialog.FilterIndex = 0;
				fileDialog.CheckFileExists = true;
				fileDialog.Multiselect = false;

				// The licence is replaced only when the user confirms a file; if loading throws,
				// the error is logged and shown and the labels keep their old values.
				if (fileDialog.ShowDialog() == DialogResult.OK)
				{
					LicenceManager.Instance.ChangeLicenceFromFile(fileDialog.FileName);
					this.Initizlize();
				}
			}
			catch (System.Exception ex)
			{
				ErrorManager.Error(ex);
				MessageBox.Show(ex.Message);
			}
		}

		private void m_btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void m_btnCopyLicenceCode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The code is fetched only on demand; once it is shown, the button is hidden and
				// the read-only text box and its label take its place.
				this.textBox_machineCode.Text = HardwareCode.GetHardwareCode();
				this.m_btnCopyLicenceCode.Visible = false;
				this.label4.Visible = this.textBox_machineCode.Visible = true;
			}
			catch (System.Exception ex)
			{
				ErrorManager.Error(ex);
				MessageBox.Show(ex.Message);
			}
		}

		private void comboBox_licSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Index 0 is the standalone licence entry; any other index means the network
				// source.
				bool selLan = this.comboBox_licSource.SelectedIndex != 0;
				// Config is written only when the flag really changes, so the load-time selection
				// that mirrors the stored value saves nothing.
				if (selLan != Pelretec.FrameWork.Application.Config.Right.LicenceSourceIsLan)
				{
					Pelretec.FrameWork.Application.Config.Right.LicenceSourceIsLan = selLan;
					Pelretec.FrameWork.Application.Config.SaveXml();
				}
				// The licence is rechecked on every selection, even when the flag was unchanged.
				LicenceManager.Instance.CheckLicence();

				this.m_btnChangeLicence.Visible = this.comboBox_licSource.SelectedIndex == 0;
				// The request-code button returns only for licence types below 2 and only while no
				// code has been fetched; after one click the text box is non-empty, so it stays
				// hidden.
				this.m_btnCopyLicenceCode.Visible = LicenceManager.Instance.GetLicType() < 2
					&& this.textBox_machineCode.Text == "";
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// Outside the try so the labels are refreshed even when the check throws.
			this.Initizlize();
		}

		private void PelretecLicenceForm_Load(object sender, System.EventArgs e)
		{
			// The combo starts at index -1, so this assignment raises SelectedIndexChanged and
			// performs the dialog's first refresh.
			this.comboBox_licSource.SelectedIndex = Pelretec.FrameWork.Application.Config.Right.LicenceSourceIsLan ? 1 : 0;
		}

		
	}
}
