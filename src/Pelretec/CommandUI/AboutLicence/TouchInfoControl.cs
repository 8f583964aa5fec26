/*
 * Shows a fixed contact text inside a group box, both docked to fill the control, so the text
 * follows the size the host form gives it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.CommandUI.AboutLicence
{
    /// <summary>
    /// 联系信息: the block on the about and licence forms that tells whom to ask for a licence.
    /// </summary>
    public class TouchInfoControl : UserControl
    {
        private GroupBox m_groupBox;
        private Label m_labelInfo;

        public TouchInfoControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_groupBox = new GroupBox();
            this.m_labelInfo = new Label();
            this.m_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelInfo
            // 
            this.m_labelInfo.Dock = DockStyle.Fill;
            this.m_labelInfo.Name = "m_labelInfo";
            this.m_labelInfo.TabIndex = 0;
            this.m_labelInfo.Text = "示例科技\r\n\r\n申请或更换许可证时，请将本机的机器码发给我们。";
            // 
            // m_groupBox
            // 
            this.m_groupBox.Controls.Add(this.m_labelInfo);
            this.m_groupBox.Dock = DockStyle.Fill;
            this.m_groupBox.Name = "m_groupBox";
            this.m_groupBox.TabIndex = 0;
            this.m_groupBox.TabStop = false;
            this.m_groupBox.Text = "联系方式";
            // 
            // TouchInfoControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_groupBox);
            this.Name = "TouchInfoControl";
            this.Size = new Size(305, 134);
            this.m_groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
