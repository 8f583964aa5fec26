/*
 * Shows the schemas of a table report service in a dialog, one read-only text tab per schema,
 * built by SetContent. Each tab's Tag holds its TextBox, which the toolbar handlers read to save
 * the selected tab's text to a file chosen in a save dialog or copy it to the clipboard. Until
 * SetContent is called with a service, no tabs exist and both handlers do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Pelretec.Draft.DraftModifySpec.TableReports
{
	/// <summary>
	/// 表格数据结构查看器.
	/// </summary>
	public class FormTableSchema : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton m_tSBtnSave;
        private System.Windows.Forms.SaveFileDialog m_saveFileDlg;
        private ToolStripButton m_tSBtnClose;
        private ToolStripButton m_tSBtnCopy;
        private ToolStripSeparator toolStripSeparator1;
        private TabControl m_tabControl;
		
		/// <summary>
		/// 构造函数.
		/// </summary>
		public FormTableSchema()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from
			// the finalizer.
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTableSchema));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.m_tSBtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSBtnClose = new System.Windows.Forms.ToolStripButton();
            this.m_saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tSBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSBtnSave,
            this.m_tSBtnCopy,
            this.toolStripSeparator1,
            this.m_tSBtnClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(433, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_tSBtnSave
            // 
            this.m_tSBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnSave.Image")));
            this.m_tSBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnSave.Name = "m_tSBtnSave";
            this.m_tSBtnSave.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnSave.ToolTipText = "保存到文件";
            this.m_tSBtnSave.Click += new System.EventHandler(this.m_tSBtnSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tSBtnClose
            // 
            this.m_tSBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnClose.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnClose.Image")));
            this.m_tSBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnClose.Name = "m_tSBtnClose";
            this.m_tSBtnClose.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnClose.ToolTipText = "关闭窗口";
            this.m_tSBtnClose.Click += new System.EventHandler(this.m_tSBtnClose_Click);
            // 
            // m_saveFileDlg
            // 
            this.m_saveFileDlg.Filter = "Xml文件(*.xml)|*.xml||";
            this.m_saveFileDlg.Title = "保存表格架构";
            // 
            // m_tabControl
            // 
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 25);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(433, 241);
            this.m_tabControl.TabIndex = 2;
            // 
            // m_tSBtnCopy
            // 
            this.m_tSBtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tSBtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("m_tSBtnCopy.Image")));
            this.m_tSBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tSBtnCopy.Name = "m_tSBtnCopy";
            this.m_tSBtnCopy.Size = new System.Drawing.Size(23, 22);
            this.m_tSBtnCopy.ToolTipText = "复制";
            this.m_tSBtnCopy.Click += new System.EventHandler(this.m_tSBtnCopy_Click);
            // 
            // FormTableSchema
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 266);
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormTableSchema";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表格架构查看器";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 设置显示内容.
		/// </summary>
		public void SetContent( Pelretec.Draft.Report.TableService service )
		{
            // Clearing first means each call replaces the earlier tabs instead of adding to them;
            // a null service leaves the control empty.
            m_tabControl.TabPages.Clear();

            if(null == service ){
                return;
            }

            foreach (Pelretec.Draft.Report.Schema schema in service.Schemas)
            {
                TextBox tb = new TextBox();

                tb.Multiline = true;
                tb.Dock = DockStyle.Fill;
                tb.ScrollBars = ScrollBars.Vertical;
                tb.ReadOnly = true;
                tb.BackColor = SystemColors.Window;

                tb.Text = schema.ToSchemaString();
                TabPage tp = new TabPage(schema.Name);

                // Storing the TextBox in Tag lets the save and copy handlers reach the selected
                // tab's text without searching its Controls.
                tp.Tag = tb;

                tp.Controls.Add(tb);
                tp.Text = schema.Name;
                m_tabControl.TabPages.Add(tp);

            }

            // With no schemas there is nothing to select, SelectedTab stays null, and the toolbar
            // handlers return early.
            if (m_tabControl.TabPages.Count > 0)
            {
                m_tabControl.SelectedIndex = 0;
            }
		}

		/// <summary>
		/// 关闭窗口.
		/// </summary>
		private void m_tSBtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 保存到文件.
		/// </summary>
		private void m_tSBtnSave_Click(object sender, System.EventArgs e)
		{
            if (null == m_tabControl.SelectedTab){
                return;
            }

            TextBox tb = m_tabControl.SelectedTab.Tag as TextBox;
            
            // Saving is skipped when the Tag holds no TextBox or the text is empty.
            if (null != tb && tb.Text != null && tb.Text != string.Empty)
            {
                try
                {
                    string strFileName = Pelretec.FrameWork.Application.Instance().PelretecPath +
                                            "\\Config\\Draft\\表格架构\\";

                    // The suggested name is built from the tab title, e.g. a tab titled "A" gives
                    // "A_架构.xml" in the Config\Draft\表格架构 folder under PelretecPath.
                    strFileName = strFileName + m_tabControl.SelectedTab.Text + "_架构.xml";

                    m_saveFileDlg.FileName = strFileName;

				    // A file is written only when the user confirms; cancelling writes nothing.
				    if (  m_saveFileDlg.ShowDialog(this) == DialogResult.OK ){
                        StreamWriter sw = new StreamWriter(m_saveFileDlg.FileName);
                        sw.Write(tb.Text);
                        sw.Dispose();
                    }
                }
                catch (System.Exception ex)
                {
                    // This catch also covers reading PelretecPath, so a failure there is reported
                    // the same way.
                    MessageBox.Show(this, "保存架构失败！信息: " + ex.Message, "保存架构", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ErrorManager.Error(ex);
                }
            }
		}
        private void m_tSBtnCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (null != m_tabControl.SelectedTab){
                    TextBox tb = m_tabControl.SelectedTab.Tag as TextBox;

                    // Unlike saving, empty text is not filtered out here, so that case reaches
                    // Clipboard.SetText, and any exception it throws ends in the catch below.
                    if (null != tb && tb.Text != null)
                    {
                        Clipboard.SetText(tb.Text);
                    }
                }
            }
            catch (System.Exception ex){            
                // Copy failures are only passed to ErrorManager; no message box is shown, unlike
                // saving.
                ErrorManager.Error(ex);
            }
        }

		

		

		
	}
}
