/*
 * Dialog that creates one of seven predefined component groups through AssembliesTrans. The list
 * box index is the single key across the form. Init adds the entries in a fixed order.
 * AssemListBox_SelectedValueChanged maps each index to the distance and direction inputs it
 * enables. Button_Apply_Click maps the same index to an AssembliesTrans call that takes those
 * inputs. Adding or reordering an entry therefore means changing all three places together. A
 * failed call is logged and shown, and the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.PipeTransaction
{
	public class NewAssembliesForm : Pelretec.CommandUI.PelretecBaseForm
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox m_AssmListBox;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DoubleTextBox m_txtDistance;
        private System.Windows.Forms.DirectionTextBox m_txtDirection;
        /// <summary>
        /// Each item is a ComboBoxItem whose tag is a MoveType, either group centre or group end.
        /// Apply casts the tag back, so an item of any other type would throw there.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_DistanceType;
	
	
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAssembliesForm));
            this.m_AssmListBox = new System.Windows.Forms.ListBox();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_txtDistance = new System.Windows.Forms.DoubleTextBox();
            this.m_txtDirection = new System.Windows.Forms.DirectionTextBox();
            this.comboBox_DistanceType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_AssmListBox
            // 
            this.m_AssmListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_AssmListBox.FormattingEnabled = true;
            this.m_AssmListBox.ItemHeight = 12;
            this.m_AssmListBox.Location = new System.Drawing.Point(12, 12);
            this.m_AssmListBox.Name = "m_AssmListBox";
            this.m_AssmListBox.Size = new System.Drawing.Size(193, 124);
            this.m_AssmListBox.TabIndex = 0;
            this.m_AssmListBox.SelectedValueChanged += new System.EventHandler(this.AssemListBox_SelectedValueChanged);
            // 
            // m_btnApply
            // 
            this.m_btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnApply.Location = new System.Drawing.Point(23, 207);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(63, 23);
            this.m_btnApply.TabIndex = 1;
            this.m_btnApply.Text = "应  用";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.Location = new System.Drawing.Point(142, 207);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "关  闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "方    向：";
            // 
            // m_txtDistance
            // 
            this.m_txtDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtDistance.Location = new System.Drawing.Point(91, 154);
            this.m_txtDistance.MaxValue = Double.MaxValue;
            this.m_txtDistance.MinValue = Double.MinValue;
            this.m_txtDistance.Name = "m_txtDistance";
            this.m_txtDistance.ShowError = false;
            this.m_txtDistance.Size = new System.Drawing.Size(114, 21);
            this.m_txtDistance.TabIndex = 4;
            this.m_txtDistance.Text = "0";
            this.m_txtDistance.Value = 0;
            // 
            // m_txtDirection
            // 
            this.m_txtDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtDirection.Location = new System.Drawing.Point(91, 181);
            this.m_txtDirection.Name = "m_txtDirection";
            this.m_txtDirection.ShowError = false;
            this.m_txtDirection.Size = new System.Drawing.Size(114, 21);
            this.m_txtDirection.TabIndex = 5;
            // 
            // comboBox_DistanceType
            // 
            this.comboBox_DistanceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox_DistanceType.FormattingEnabled = true;
            this.comboBox_DistanceType.Location = new System.Drawing.Point(12, 154);
            this.comboBox_DistanceType.Name = "comboBox_DistanceType";
            this.comboBox_DistanceType.Size = new System.Drawing.Size(73, 20);
            this.comboBox_DistanceType.TabIndex = 6;
            // 
            // NewAssembliesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(222, 238);
            this.Controls.Add(this.comboBox_DistanceType);
            this.Controls.Add(this.m_txtDirection);
            this.Controls.Add(this.m_txtDistance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.m_AssmListBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "NewAssembliesForm";
            this.Text = "组创建";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Init must follow InitializeComponent, because the controls and the list box's
		/// SelectedValueChanged handler exist only after it runs.
		/// </summary>
		public NewAssembliesForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            Init();
		}

        private void Init()
        {
            this.m_AssmListBox.Items.Add("在分支头处插垫片法兰");
            this.m_AssmListBox.Items.Add("在分支尾处插垫片法兰");
            this.m_AssmListBox.Items.Add("创建一对夹垫片的法兰");
            this.m_AssmListBox.Items.Add("创建活动的带法兰垫片的阀门");
            this.m_AssmListBox.Items.Add("创建固定的带法兰垫片的阀门");
            this.m_AssmListBox.Items.Add("在分支头处插带法兰垫片的阀门");
            this.m_AssmListBox.Items.Add("在分支尾处插带法兰垫片的阀门");
            // Setting index 0 raises SelectedValueChanged, so the handler disables both inputs
            // before the form is first shown.
            this.m_AssmListBox.SelectedIndex = 0;
            m_txtDirection.Text = "Z";

            comboBox_DistanceType.Items.Add(new ComboBoxItem("中心距离", MoveType.eGroupCenter));
            comboBox_DistanceType.Items.Add(new ComboBoxItem("端面距离", MoveType.eGroupEnd));
            comboBox_DistanceType.SelectedIndex = 0;
        }

        private void Button_Apply_Click(object sender, System.EventArgs e)
        {
            if (m_AssmListBox.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("请先选择一种要创建的组合！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Both inputs are checked whatever entry is selected, even though cases 0 and 1 use
            // neither of them.
            if (!m_txtDistance.IsValid)
            {
                System.Windows.Forms.MessageBox.Show("请输入一段距离！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_txtDistance.Focus();
                return;
            }
            if (!m_txtDirection.IsValid)
            {
                System.Windows.Forms.MessageBox.Show("请输入一个方向！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_txtDirection.Focus();
                return;
            }
            
            try
            {
                // The direction and the distance type are read for every case. Only cases 3 to 6
                // pass the direction, and only cases 2 and 3 pass the type.
                GeDirection3d dir = m_txtDirection.Value;
                MoveType type = (MoveType)((ComboBoxItem)comboBox_DistanceType.SelectedItem).Tag;
                AssembliesTrans trans = new AssembliesTrans();

                switch (m_AssmListBox.SelectedIndex)
                {
                    case 0:
                        trans.NewGasketFlangeToHead();
                        break;

                    case 1:
                        trans.NewFlangeGasketToTail();
                        break;

                    case 2:
                        trans.NewFlangeSetADistance(m_txtDistance.Value, type);
                        break;

                    case 3:
                        trans.NewFlangedValveSetADistance(dir, m_txtDistance.Value,type);
                        break;

                    case 4:
                        trans.NewFlangedValveSetToFitting(dir);
                        break;

                    case 5:
                        trans.NewFlangedValveToHead(dir);
                        break;

                    case 6:
                        trans.NewFlangedValueToTail(dir);
                        break;
                }
            }
            catch (System.Exception exception)
            {
                // Any failure inside the transaction is logged through ErrorManager before the
                // message box appears.
                ErrorManager.Error(exception);
                System.Windows.Forms.MessageBox.Show(exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void Button_Close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void AssemListBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            int nIndex = m_AssmListBox.SelectedIndex;
            if (nIndex < 0) return;

            // This table matches the arguments passed in Button_Apply_Click: case 2 needs the
            // distance only, case 3 needs both, cases 4 to 6 need the direction only, and cases 0
            // and 1 need neither.
            switch(nIndex)
            {
                case 0:
                case 1:
                    SetDistanceAndDirectionEnable(false, false);
                    break;
                case 2:
                    SetDistanceAndDirectionEnable(true, false);
                    break;
                case 3:
                    SetDistanceAndDirectionEnable(true, true);
                    break;
                case 4:
                case 5:
                case 6:
                    SetDistanceAndDirectionEnable(false, true);
                    break;
            }
        }

        /// <summary>
        /// Only the two text inputs are toggled. The distance-type combo stays enabled even for
        /// entries that ignore it.
        /// </summary>
        private void SetDistanceAndDirectionEnable(bool bDis, bool bDir)
        {
            m_txtDistance.Enabled = bDis;
            m_txtDirection.Enabled = bDir;
        }
	}
}
