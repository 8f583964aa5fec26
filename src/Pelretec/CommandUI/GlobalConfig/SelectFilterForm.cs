/*
 * Builds, at runtime, one check box per SelectionType in an ElementSelectFilterConfig, plus a
 * drop-down of its SubSelectionType items when it has any. Each control's Tag holds its
 * SelectionType, and the event handlers write user edits straight into those config objects.
 * Initialize must be called after construction to create the rows. The OK and Cancel buttons only
 * close the form, because by then the values are already in the config objects; Cancel also
 * carries DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.CommandUI.GlobalConfig
{
	/// <summary>
	/// SelectFilterForm 的摘要说明。
	/// </summary>
    [Obsolete ("被替代了")]
	public class SelectFilterForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button Button_Ok;
		private System.Windows.Forms.Button Button_Cancel;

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
			this.Button_Ok = new System.Windows.Forms.Button();
			this.Button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Button_Ok
			// 
			this.Button_Ok.Location = new System.Drawing.Point(109, 199);
			this.Button_Ok.Name = "Button_Ok";
			this.Button_Ok.Size = new System.Drawing.Size(65, 23);
			this.Button_Ok.TabIndex = 1;
			this.Button_Ok.Text = "确 定";
			this.Button_Ok.UseVisualStyleBackColor = true;
			this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
			// 
			// Button_Cancel
			// 
			this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Button_Cancel.Location = new System.Drawing.Point(191, 199);
			this.Button_Cancel.Name = "Button_Cancel";
			this.Button_Cancel.Size = new System.Drawing.Size(65, 23);
			this.Button_Cancel.TabIndex = 2;
			this.Button_Cancel.Text = "取 消";
			this.Button_Cancel.UseVisualStyleBackColor = true;
			this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// SelectFilterForm
			// 
			this.AcceptButton = this.Button_Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Button_Cancel;
			this.ClientSize = new System.Drawing.Size(267, 234);
			this.Controls.Add(this.Button_Cancel);
			this.Controls.Add(this.Button_Ok);
			this.Name = "SelectFilterForm";
			this.Text = "对象选择模式";
			this.ResumeLayout(false);

		}
		#endregion

		public SelectFilterForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        /// <summary>
        /// Layout is suspended while the rows are created and resumed once at the end, so the form
        /// lays out once rather than per control.
        /// </summary>
        public void Initialize(Pelretec.FrameWork.Config.ElementSelectFilterConfig config)
        {
            this.SuspendLayout();

            // The outer panel stacks one row per SelectionType from top to bottom, starting at
            // (12,12), and grows to fit its rows.
            FlowLayoutPanel fp = new FlowLayoutPanel();
            fp.SuspendLayout();
            fp.Name = "flowLayoutPanel";
            fp.AutoSize = true;
            fp.FlowDirection = FlowDirection.TopDown;
            fp.Location = new Point(12, 12);

            foreach (Pelretec.FrameWork.Config.SelectionType selType in config.List)
            {
                FlowLayoutPanel p = new FlowLayoutPanel();
                p.SuspendLayout();
                p.AutoSize = true;
                p.FlowDirection = FlowDirection.LeftToRight;

                CheckBox checkBox = new CheckBox();
                checkBox.AutoSize = true;
                // RightToLeft puts the box to the right of its description text.
                checkBox.RightToLeft = RightToLeft.Yes;
                checkBox.Text = selType.Description;
                checkBox.UseVisualStyleBackColor = true;
                checkBox.Tag = selType;
                // Checked is set before CheckedChanged is subscribed, so filling in the stored
                // Invalide value does not run the handler.
                checkBox.Checked = selType.Invalide;
                checkBox.CheckedChanged += new EventHandler(this.CheckBoxCheckedChanged);
                p.Controls.Add(checkBox);

                if (selType.List.Count > 0)
                {
                    ComboBox comBox = new ComboBox();
                    comBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    comBox.Tag = selType;
                    comBox.Size = new Size(108, 20);
                    p.Controls.Add(comBox);
                    // This handler is subscribed before the items are added and the index is set,
                    // so the initial selection fires it and writes the same index back. For
                    // example, CurSubSlectionType 2 selects item 2, and IndexOf returns 2.
                    comBox.SelectedValueChanged += new EventHandler(this.ComBoxSelectedValueChanged);

                    foreach (Pelretec.FrameWork.Config.SubSelectionType subType in selType.List)
                    {
                        comBox.Items.Add(subType);
                    }
                    // CurSubSlectionType must be -1 or a valid index into List, since ComboBox
                    // rejects any other value.
                    comBox.SelectedIndex = selType.CurSubSlectionType;
                    // Follows the same rule as CheckBoxCheckedChanged: the drop-down is usable
                    // only while its row's box is checked.
                    comBox.Enabled = selType.Invalide;
                }

                p.ResumeLayout(false);
                p.PerformLayout();
                fp.Controls.Add(p);
            }
            this.Controls.Add(fp);
            fp.ResumeLayout(false);
            fp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ComBoxSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox comBox = sender as ComboBox;
            Pelretec.FrameWork.Config.SelectionType selType = comBox.Tag as Pelretec.FrameWork.Config.SelectionType;
            Pelretec.FrameWork.Config.SubSelectionType subSelectType = comBox.SelectedItem as Pelretec.FrameWork.Config.SubSelectionType;
            // Items were added in List order, so the item's position in List equals the combo
            // index that was picked.
            selType.CurSubSlectionType = selType.List.IndexOf(subSelectType);         
        }

		private void Button_Ok_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            Pelretec.FrameWork.Config.SelectionType selType = checkBox.Tag as Pelretec.FrameWork.Config.SelectionType;
            selType.Invalide = checkBox.Checked;
            // The parent is the row panel, so only the drop-down in the same row is enabled or
            // disabled.
            foreach (Control c in checkBox.Parent.Controls)
            {
                if (c is ComboBox)
                {
                    c.Enabled = checkBox.Checked;
                }
            }
        }
	}
}
