/*
 * A parameter row with a title, a drop-down of ItemClass entries and a "..." button. The button
 * opens EquipmentModifyProperties for the selected entry's "SPCO" and "PARENT" nodes, with "TMPL"
 * as the dialog's Tag. The row keeps whatever the dialog's GetEquipment returns as its
 * sub-equipment. Changing the selection, or calling setDefault, discards that result, so
 * GetSubEquipment only returns an equipment made for the template now selected.
 * AjustControlPosition lines the list up with the other rows and keeps the button right after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Design.Equip.UI;
using Pelretec.Design.Template;
using Pelretec.FrameWork;

namespace EquipmentTransaction.standardEquip
{
    /// <summary>
    /// A sub-equipment row: the list of sub-equipment templates (items holding "TMPL", "SPCO" and
    /// "PARENT"); its button opens the parameter dialog of the chosen template
    /// (EquipmentModifyProperties for a sub-equipment), whose result is the row's sub-equipment.
    /// </summary>
    public class ListBoxButtonControl : EquipBaseControl
    {
        private Label dataTitle;
        private ComboBox dataList;
        private Button dataButton;
        private DesData m_data = null;
        /// <summary>
        /// -1 until setIndex is called. A -1 default makes setDefault clear the selection.
        /// </summary>
        private int m_nDefault = -1;
        private NodeObject m_subEquipment = null;

        public ListBoxButtonControl()
        {
            this.dataTitle = new Label();
            this.dataList = new ComboBox();
            this.dataButton = new Button();
            this.SuspendLayout();
            this.dataTitle.AutoSize = true;
            this.dataTitle.Location = new Point(3, 5);
            this.dataTitle.Name = "dataTitle";
            this.dataList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dataList.Location = new Point(264, 1);
            this.dataList.Name = "dataList";
            this.dataList.Size = new Size(103, 20);
            this.dataList.SelectedIndexChanged += new EventHandler(this.dataList_SelectedIndexChanged);
            this.dataButton.Location = new Point(370, 0);
            this.dataButton.Name = "dataButton";
            this.dataButton.Size = new Size(27, 22);
            this.dataButton.Text = "...";
            this.dataButton.Click += new EventHandler(this.dataButton_Click);
            this.Controls.Add(this.dataButton);
            this.Controls.Add(this.dataList);
            this.Controls.Add(this.dataTitle);
            this.Name = "ListBoxButtonControl";
            this.Size = new Size(400, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string FormTitle
        {
            set { this.dataTitle.Text = value; }
        }

        public void SetData(DesData data)
        {
            m_data = data;
        }

        public int AddList(ItemClass item)
        {
            return this.dataList.Items.Add(item);
        }

        /// <summary>
        /// Stores the index as the default. Setting SelectedIndex fires
        /// dataList_SelectedIndexChanged when the index changes, which drops any sub-equipment
        /// already made.
        /// </summary>
        public void setIndex(int nIndex)
        {
            m_nDefault = nIndex;
            this.dataList.SelectedIndex = nIndex;
        }

        /// <summary>
        /// The sub-equipment made with the button for the chosen template; null until then.
        /// </summary>
        public NodeObject GetSubEquipment()
        {
            return m_subEquipment;
        }

        private void dataList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A sub-equipment belongs to the template that was selected when the button was
            // pressed, so a new selection discards it.
            m_subEquipment = null;
        }

        private void dataButton_Click(object sender, EventArgs e)
        {
            ItemClass item = this.dataList.SelectedItem as ItemClass;
            // With nothing selected, the button does nothing.
            if (item == null)
            {
                return;
            }
            using (EquipmentModifyProperties dlg = new EquipmentModifyProperties(false, item["SPCO"] as NodeObject, item["PARENT"] as NodeObject))
            {
                dlg.Tag = item["TMPL"];
                // Whatever the dialog's result, m_subEquipment takes GetEquipment's value and
                // replaces any earlier one.
                dlg.ShowDialog(this.FindForm());
                m_subEquipment = dlg.GetEquipment();
            }
        }

        public override int TitleWidth
        {
            get { return this.dataTitle.Width; }
        }

        public override void AjustControlPosition(int ispace)
        {
            this.dataList.Location = new Point(ispace, this.dataList.Location.Y);
            // The button sits 3 pixels after the list. With ispace 264 and a 103-wide list, the
            // list ends at 367 and the button starts at 370. The button's right edge, 397, becomes
            // the row's width.
            this.dataButton.Location = new Point(this.dataList.Right + 3, this.dataButton.Location.Y);
            this.Size = new Size(this.dataButton.Right, this.Size.Height);
        }

        public override void setDefault()
        {
            this.dataList.SelectedIndex = m_nDefault;
            // Cleared here as well, because SelectedIndexChanged does not fire when the default
            // index is already selected.
            m_subEquipment = null;
        }
    }
}
