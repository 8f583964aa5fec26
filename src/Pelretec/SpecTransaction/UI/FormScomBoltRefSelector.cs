/*
 * A dialog that fills a checked list with the bolt sets found among a category's sub-objects,
 * pre-checking those whose ids appear in the component's Blrfarray. SetContent must run before the
 * dialog is shown. GetSelection reads the list's current checks whichever button closed the form,
 * so the caller should check DialogResult first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 螺栓组引用: lists the bolt sets (BTSE) of the component's category, those the component
    /// refers to (Blrfarray) checked; GetSelection gives the ids of the checked ones.
    /// </summary>
    public class FormScomBoltRefSelector : Form
    {
        private CheckedListBox m_cLBoxBoltSet;
        private Button m_btnOK;
        private Button m_btnCancel;

        public FormScomBoltRefSelector()
        {
            InitializeComponent();
        }

        public void SetContent(Component component, Category category)
        {
            m_cLBoxBoltSet.Items.Clear();
            // A null category leaves the list empty, so GetSelection then returns an empty list.
            if (category == null)
            {
                return;
            }
            foreach (NodeObject node in category.SubObjects)
            {
                BoltSet boltSet = node as BoltSet;
                if (boltSet == null)
                {
                    continue;
                }
                bool bChecked = false;
                // A null component or null Blrfarray leaves every set unchecked. Ids are matched
                // with Equals, and a set with a null Id is never checked.
                if (component != null && component.Blrfarray != null)
                {
                    foreach (object id in component.Blrfarray)
                    {
                        if (boltSet.Id != null && boltSet.Id.Equals(id))
                        {
                            bChecked = true;
                            break;
                        }
                    }
                }
                m_cLBoxBoltSet.Items.Add(new ComboBoxItem(boltSet.GetNavigationName(), boltSet), bChecked);
            }
        }

        /// <summary>
        /// 选定的螺栓组
        /// </summary>
        public List<ObjectId> GetSelection()
        {
            List<ObjectId> listIds = new List<ObjectId>();
            // Each item carries its bolt set as its Tag, so the ids come back in list order.
            foreach (object obj in m_cLBoxBoltSet.CheckedItems)
            {
                ComboBoxItem item = obj as ComboBoxItem;
                NodeObject node = item == null ? null : item.Tag as NodeObject;
                if (node != null)
                {
                    listIds.Add(node.Id);
                }
            }
            return listIds;
        }

        private void InitializeComponent()
        {
            this.m_cLBoxBoltSet = new System.Windows.Forms.CheckedListBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_cLBoxBoltSet
            // 
            this.m_cLBoxBoltSet.CheckOnClick = true;
            this.m_cLBoxBoltSet.Location = new System.Drawing.Point(12, 12);
            this.m_cLBoxBoltSet.Name = "m_cLBoxBoltSet";
            this.m_cLBoxBoltSet.Size = new System.Drawing.Size(268, 180);
            this.m_cLBoxBoltSet.TabIndex = 0;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(124, 202);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "确定";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(205, 202);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "取消";
            // 
            // FormScomBoltRefSelector
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 236);
            this.Controls.Add(this.m_cLBoxBoltSet);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScomBoltRefSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "螺栓组引用";
            this.ResumeLayout(false);
        }
    }
}
