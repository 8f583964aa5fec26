/*
 * A page that shows the live config object in a property grid, so edits change that object at
 * once. The Save button writes it out and then raises the config-changed notification.
 */
using System;
using System.Windows.Forms;

using Pelretec.Windows.Forms;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 设置: the catalogue tool's settings (ConfigService.Config) in a property grid; Save writes
    /// them to ConfigService.ConfigPath and tells the open pages.
    /// </summary>
    public class FormSettings : DockContent
    {
        private PropertyGrid m_pGridConfig;
        private Button m_btnSave;

        public FormSettings()
        {
            m_pGridConfig = new PropertyGrid();
            m_pGridConfig.Name = "m_pGridConfig";
            m_pGridConfig.Dock = DockStyle.Fill;

            m_btnSave = new Button();
            m_btnSave.Name = "m_btnSave";
            m_btnSave.Text = "保存(&S)";
            m_btnSave.Dock = DockStyle.Bottom;
            m_btnSave.Click += new EventHandler(m_btnSave_Click);

            this.Controls.Add(m_pGridConfig);
            this.Controls.Add(m_btnSave);
            this.Text = this.TabText = "设置";
            this.HideOnClose = true;
            this.Load += new EventHandler(FormSettings_Load);
        }

        void FormSettings_Load(object sender, EventArgs e)
        {
            // Bound on Load, which runs once per instance. Because closing only hides the page, it
            // keeps showing the object Config held when the page first loaded.
            m_pGridConfig.SelectedObject = ApplicationService.ConfigService.Config;
        }

        void m_btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigService service = ApplicationService.ConfigService;
                // Saving comes first, so listeners are notified only after a successful save. If
                // Save throws, the notification and the success message are both skipped and the
                // exception is reported.
                service.Save();
                service.InvokeConfigChanged();
                ApplicationService.WriteMessageToStatus("设置已保存。");
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
    }
}
