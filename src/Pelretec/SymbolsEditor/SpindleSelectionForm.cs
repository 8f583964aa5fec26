/*
 * Shows a dialog with a grid of picture boxes and records which one the user picks, using each
 * box's tooltip text as its identifier. A single click copies that text into the selection and
 * shows it in the label and caption. A double click or OK changes "None" to an empty string and
 * closes the dialog, and Cancel clears the selection. Callers read the result through GetSelection
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Pelretec.SymbolsEditor
{
	/// <summary>
	/// Dialog for selecting a standard spindle symbol.
	/// </summary>
	public class SpindleSelectionForm : Form
	{
		/// <summary>
		/// Owns toolTip1, so disposing the form also disposes the tooltip.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button		m_btnCancel;
		private System.Windows.Forms.PictureBox pictureBox05;
		private System.Windows.Forms.PictureBox pictureBox09;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox pictureBox01;
		private System.Windows.Forms.PictureBox pictureBox06;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.PictureBox pictureBox02;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox07;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox03;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.PictureBox pictureBox08;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.PictureBox pictureBox04;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label		m_label;
		private System.Windows.Forms.Button		m_btnOK;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox02 = new System.Windows.Forms.PictureBox();
			this.pictureBox16 = new System.Windows.Forms.PictureBox();
			this.pictureBox05 = new System.Windows.Forms.PictureBox();
			this.pictureBox15 = new System.Windows.Forms.PictureBox();
			this.pictureBox06 = new System.Windows.Forms.PictureBox();
			this.pictureBox14 = new System.Windows.Forms.PictureBox();
			this.pictureBox07 = new System.Windows.Forms.PictureBox();
			this.pictureBox13 = new System.Windows.Forms.PictureBox();
			this.pictureBox08 = new System.Windows.Forms.PictureBox();
			this.pictureBox04 = new System.Windows.Forms.PictureBox();
			this.pictureBox09 = new System.Windows.Forms.PictureBox();
			this.pictureBox03 = new System.Windows.Forms.PictureBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.pictureBox01 = new System.Windows.Forms.PictureBox();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.m_label = new System.Windows.Forms.Label();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox02)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox05)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox06)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox07)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox08)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox04)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox09)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox03)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox01)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
			this.SuspendLayout();
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(198, 267);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(59, 23);
			this.m_btnCancel.TabIndex = 0;
			this.m_btnCancel.Text = "取消(&C)";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.pictureBox02);
			this.groupBox1.Controls.Add(this.pictureBox16);
			this.groupBox1.Controls.Add(this.pictureBox05);
			this.groupBox1.Controls.Add(this.pictureBox15);
			this.groupBox1.Controls.Add(this.pictureBox06);
			this.groupBox1.Controls.Add(this.pictureBox14);
			this.groupBox1.Controls.Add(this.pictureBox07);
			this.groupBox1.Controls.Add(this.pictureBox13);
			this.groupBox1.Controls.Add(this.pictureBox08);
			this.groupBox1.Controls.Add(this.pictureBox04);
			this.groupBox1.Controls.Add(this.pictureBox09);
			this.groupBox1.Controls.Add(this.pictureBox03);
			this.groupBox1.Controls.Add(this.pictureBox10);
			this.groupBox1.Controls.Add(this.pictureBox11);
			this.groupBox1.Controls.Add(this.pictureBox01);
			this.groupBox1.Controls.Add(this.pictureBox12);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(245, 249);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "双击图形以选取一个手柄";
			// 
			// pictureBox02
			// 
			this.pictureBox02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox02.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox02.Image = global::Pelretec.SymbolsEditor.Properties.Resources._02SP;
			this.pictureBox02.Location = new System.Drawing.Point(71, 24);
			this.pictureBox02.Name = "pictureBox02";
			this.pictureBox02.Size = new System.Drawing.Size(48, 48);
			this.pictureBox02.TabIndex = 1;
			this.pictureBox02.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox02, "02SP");
			this.pictureBox02.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox02.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox16
			// 
			this.pictureBox16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox16.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox16.Location = new System.Drawing.Point(179, 186);
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.Size = new System.Drawing.Size(48, 48);
			this.pictureBox16.TabIndex = 1;
			this.pictureBox16.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox16, "None");
			this.pictureBox16.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox16.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox05
			// 
			this.pictureBox05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox05.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox05.Image = global::Pelretec.SymbolsEditor.Properties.Resources._05SP;
			this.pictureBox05.Location = new System.Drawing.Point(17, 78);
			this.pictureBox05.Name = "pictureBox05";
			this.pictureBox05.Size = new System.Drawing.Size(48, 48);
			this.pictureBox05.TabIndex = 1;
			this.pictureBox05.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox05, "05SP");
			this.pictureBox05.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox05.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox15
			// 
			this.pictureBox15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox15.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox15.Image = global::Pelretec.SymbolsEditor.Properties.Resources._15SP;
			this.pictureBox15.Location = new System.Drawing.Point(125, 186);
			this.pictureBox15.Name = "pictureBox15";
			this.pictureBox15.Size = new System.Drawing.Size(48, 48);
			this.pictureBox15.TabIndex = 1;
			this.pictureBox15.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox15, "15SP");
			this.pictureBox15.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox15.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox06
			// 
			this.pictureBox06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox06.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox06.Image = global::Pelretec.SymbolsEditor.Properties.Resources._06SP;
			this.pictureBox06.Location = new System.Drawing.Point(71, 78);
			this.pictureBox06.Name = "pictureBox06";
			this.pictureBox06.Size = new System.Drawing.Size(48, 48);
			this.pictureBox06.TabIndex = 1;
			this.pictureBox06.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox06, "06SP");
			this.pictureBox06.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox06.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox14
			// 
			this.pictureBox14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox14.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox14.Image = global::Pelretec.SymbolsEditor.Properties.Resources._14SP;
			this.pictureBox14.Location = new System.Drawing.Point(71, 186);
			this.pictureBox14.Name = "pictureBox14";
			this.pictureBox14.Size = new System.Drawing.Size(48, 48);
			this.pictureBox14.TabIndex = 1;
			this.pictureBox14.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox14, "14SP");
			this.pictureBox14.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox14.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox07
			// 
			this.pictureBox07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox07.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox07.Image = global::Pelretec.SymbolsEditor.Properties.Resources._07SP;
			this.pictureBox07.Location = new System.Drawing.Point(125, 78);
			this.pictureBox07.Name = "pictureBox07";
			this.pictureBox07.Size = new System.Drawing.Size(48, 48);
			this.pictureBox07.TabIndex = 1;
			this.pictureBox07.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox07, "07SP");
			this.pictureBox07.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox07.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox13
			// 
			this.pictureBox13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox13.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox13.Image = global::Pelretec.SymbolsEditor.Properties.Resources._13SP;
			this.pictureBox13.Location = new System.Drawing.Point(17, 186);
			this.pictureBox13.Name = "pictureBox13";
			this.pictureBox13.Size = new System.Drawing.Size(48, 48);
			this.pictureBox13.TabIndex = 1;
			this.pictureBox13.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox13, "13SP");
			this.pictureBox13.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox13.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox08
			// 
			this.pictureBox08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox08.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox08.Image = global::Pelretec.SymbolsEditor.Properties.Resources._08SP;
			this.pictureBox08.Location = new System.Drawing.Point(179, 78);
			this.pictureBox08.Name = "pictureBox08";
			this.pictureBox08.Size = new System.Drawing.Size(48, 48);
			this.pictureBox08.TabIndex = 1;
			this.pictureBox08.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox08, "08SP");
			this.pictureBox08.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox08.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox04
			// 
			this.pictureBox04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox04.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox04.Image = global::Pelretec.SymbolsEditor.Properties.Resources._04SP;
			this.pictureBox04.Location = new System.Drawing.Point(179, 24);
			this.pictureBox04.Name = "pictureBox04";
			this.pictureBox04.Size = new System.Drawing.Size(48, 48);
			this.pictureBox04.TabIndex = 1;
			this.pictureBox04.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox04, "04SP");
			this.pictureBox04.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox04.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox09
			// 
			this.pictureBox09.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox09.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox09.Image = global::Pelretec.SymbolsEditor.Properties.Resources._09SP;
			this.pictureBox09.Location = new System.Drawing.Point(17, 132);
			this.pictureBox09.Name = "pictureBox09";
			this.pictureBox09.Size = new System.Drawing.Size(48, 48);
			this.pictureBox09.TabIndex = 1;
			this.pictureBox09.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox09, "09SP");
			this.pictureBox09.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox09.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox03
			// 
			this.pictureBox03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox03.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox03.Image = global::Pelretec.SymbolsEditor.Properties.Resources._03SP;
			this.pictureBox03.Location = new System.Drawing.Point(125, 24);
			this.pictureBox03.Name = "pictureBox03";
			this.pictureBox03.Size = new System.Drawing.Size(48, 48);
			this.pictureBox03.TabIndex = 1;
			this.pictureBox03.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox03, "03SP");
			this.pictureBox03.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox03.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox10
			// 
			this.pictureBox10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox10.Image = global::Pelretec.SymbolsEditor.Properties.Resources._10SP;
			this.pictureBox10.Location = new System.Drawing.Point(71, 132);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(48, 48);
			this.pictureBox10.TabIndex = 1;
			this.pictureBox10.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox10, "10SP");
			this.pictureBox10.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox10.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox11
			// 
			this.pictureBox11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox11.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox11.Image = global::Pelretec.SymbolsEditor.Properties.Resources._11SP;
			this.pictureBox11.Location = new System.Drawing.Point(125, 132);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(48, 48);
			this.pictureBox11.TabIndex = 1;
			this.pictureBox11.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox11, "11SP");
			this.pictureBox11.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox11.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox01
			// 
			this.pictureBox01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox01.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox01.Image = global::Pelretec.SymbolsEditor.Properties.Resources._01SP;
			this.pictureBox01.Location = new System.Drawing.Point(17, 24);
			this.pictureBox01.Name = "pictureBox01";
			this.pictureBox01.Size = new System.Drawing.Size(48, 48);
			this.pictureBox01.TabIndex = 1;
			this.pictureBox01.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox01, "01SP");
			this.pictureBox01.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox01.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// pictureBox12
			// 
			this.pictureBox12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox12.Image = global::Pelretec.SymbolsEditor.Properties.Resources._12SP;
			this.pictureBox12.Location = new System.Drawing.Point(179, 132);
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.Size = new System.Drawing.Size(48, 48);
			this.pictureBox12.TabIndex = 1;
			this.pictureBox12.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox12, "12SP");
			this.pictureBox12.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
			this.pictureBox12.Click += new System.EventHandler(this.pictureBox_Click);
			// 
			// m_label
			// 
			this.m_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_label.Location = new System.Drawing.Point(12, 267);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(65, 23);
			this.m_label.TabIndex = 3;
			this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(83, 267);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(59, 23);
			this.m_btnOK.TabIndex = 4;
			this.m_btnOK.Text = "确定(&O)";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// SpindleSelectionForm
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(268, 299);
			this.ControlBox = false;
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpindleSelectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "标准手柄";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox02)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox05)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox06)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox07)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox08)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox04)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox09)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox03)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox01)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Selected spindle symbol.
		/// </summary>
		private string			  m_strSelection = "";


		/// <summary>
		/// Constructor.
		/// </summary>
		public SpindleSelectionForm()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Returns the selected spindle symbol.
		/// </summary>
		public string GetSelection()
		{
			// Empty after Cancel, or when the "None" box is confirmed.
			return m_strSelection;
		}


		/// <summary>
		/// The tooltip text is the value returned, so changing a box's tooltip changes what callers
		/// receive.
		/// </summary>
		private void pictureBox_DoubleClick(object sender, System.EventArgs e)
		{
			// 戳中的对象
			m_strSelection = toolTip1.GetToolTip(sender as System.Windows.Forms.Control);
			if (m_strSelection == "None") {
				m_strSelection = "";
			}
			Close();
		}


		/// <summary>
		/// Only previews the choice; the dialog stays open until OK or a double click.
		/// </summary>
		private void pictureBox_Click(object sender, System.EventArgs e)
		{
			// 戳中的对象
			m_strSelection = toolTip1.GetToolTip(sender as System.Windows.Forms.Control);
			m_label.Text = m_strSelection;
			this.Text = "标准手柄 " + m_strSelection;
		}
		

		/// <summary>
		/// Cancel's DialogResult already closes the form; clearing here keeps an earlier click from
		/// leaking into GetSelection.
		/// </summary>
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			m_strSelection = "";
		}


		/// <summary>
		/// Close is called explicitly because m_btnOK has no DialogResult assigned.
		/// </summary>
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			if (m_strSelection == "None") {
				m_strSelection = "";
			}
			Close();
		}

	}
}
