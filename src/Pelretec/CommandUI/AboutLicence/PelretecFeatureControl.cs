using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Licence;

namespace Pelretec.CommandUI.AboutLicence
{
    /// <summary>
    /// 许可功能列表: one row per licensed feature with the uses left, the users allowed and the
    /// end date, as the licence now in force grants them.
    /// </summary>
    public class PelretecFeatureControl : UserControl
    {
        private ListView m_listView;

        public PelretecFeatureControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_listView = new ListView();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            this.m_listView.Columns.Add("功能", 150);
            this.m_listView.Columns.Add("可用次数", 70);
            this.m_listView.Columns.Add("用户数", 60);
            this.m_listView.Columns.Add("截止日期", 90);
            this.m_listView.Dock = DockStyle.Fill;
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.Name = "m_listView";
            this.m_listView.TabIndex = 0;
            this.m_listView.View = View.Details;
            // 
            // PelretecFeatureControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_listView);
            this.Name = "PelretecFeatureControl";
            this.Size = new Size(382, 159);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Re-reads every feature from LicenceManager, once each (second names of a feature and
        /// slots without a description are not listed). A count of 0xfe means no limit.
        /// </summary>
        public void RefreshFeatures()
        {
            m_listView.BeginUpdate();
            m_listView.Items.Clear();
            List<RegisterFeature.FeatureEnum> listed = new List<RegisterFeature.FeatureEnum>();
            foreach (RegisterFeature.FeatureEnum feature in Enum.GetValues(typeof(RegisterFeature.FeatureEnum)))
            {
                string strDescription = new RegisterFeature(feature).Description;
                if (feature == RegisterFeature.FeatureEnum.eStart || listed.Contains(feature) || strDescription == "")
                {
                    continue;
                }
                listed.Add(feature);
                int nCount = LicenceManager.Instance.GetCanUseCount(feature);
                ListViewItem item = new ListViewItem(strDescription);
                item.SubItems.Add(nCount == 0xfe ? "不限" : nCount.ToString());
                item.SubItems.Add(LicenceManager.Instance.GetMaxUser(feature).ToString());
                item.SubItems.Add(LicenceManager.Instance.GetEndTime(feature).ToShortDateString());
                m_listView.Items.Add(item);
            }
            m_listView.EndUpdate();
        }
    }
}
