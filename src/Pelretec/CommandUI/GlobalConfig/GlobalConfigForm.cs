/*
 * Lets the user edit the colours of a global config through an embedded colour control that works
 * on the config's ColorConfig. Nothing is saved while the form is open. Whenever the form closes,
 * whether by its button or any other way, the config is written to XML and its change event is
 * raised.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork.Config;

namespace Pelretec.CommandUI.GlobalConfig
{
    /// <summary>
    /// 全局颜色设置 (in place of GlobalColorConfigForm): edits the colours of the given global
    /// config. Closing saves the config and tells its listeners that it changed.
    /// </summary>
    public class GlobalConfigForm : Form
    {
        private GlobalColorConfigControl m_globalColorConfigControl;
        private Button m_btnClose;
        private Pelretec.FrameWork.Config.GlobalConfig m_config;

        public GlobalConfigForm(Pelretec.FrameWork.Config.GlobalConfig config)
        {
            m_config = config;
            InitializeComponent();
            // This must follow InitializeComponent, because the colour control only exists once
            // that has run.
            m_globalColorConfigControl.Initialize(config.ColorConfig);
        }

        private void InitializeComponent()
        {
            this.m_globalColorConfigControl = new GlobalColorConfigControl();
            this.m_btnClose = new Button();
            this.SuspendLayout();
            // 
            // m_globalColorConfigControl
            // 
            this.m_globalColorConfigControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_globalColorConfigControl.Location = new Point(12, 12);
            this.m_globalColorConfigControl.Name = "m_globalColorConfigControl";
            this.m_globalColorConfigControl.Size = new Size(416, 329);
            this.m_globalColorConfigControl.TabIndex = 0;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnClose.Location = new Point(326, 348);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new Size(102, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "关闭(&C)";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new EventHandler(this.m_btnClose_Click);
            // 
            // GlobalConfigForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(440, 383);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_globalColorConfigControl);
            this.MaximizeBox = false;
            this.Name = "GlobalConfigForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "颜色配置";
            this.FormClosed += new FormClosedEventHandler(this.GlobalConfigForm_FormClosed);
            this.ResumeLayout(false);
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GlobalConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The save comes before OnChange, so listeners are notified only after the XML has
            // been written.
            m_config.SaveXml();
            m_config.OnChange(this, EventArgs.Empty);
        }
    }
}
