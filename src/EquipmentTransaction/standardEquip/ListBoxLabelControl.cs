/*
 * A parameter row with a title and a drop-down list. The caller reads the chosen item in one of
 * two ways. GetValueForDouble converts it to a number. GetValueForNode takes an ItemClass's "SPCO"
 * as the default of a clone of FormDesData. DigitalFlag is only stored here for the caller; this
 * class never consults it.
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
    /// A parameter row with a list of values: the template's valid values of a design parameter
    /// (DigitalFlag: read back as a number), or catalogue parts (items holding "SPCO"), read back
    /// as a copy of the row's DesData whose default is the chosen part.
    /// </summary>
    public class ListBoxLabelControl : EquipBaseControl
    {
        private Label dataTitle;
        private ComboBox dataList;
        private bool m_bDigital = false;
        private DesData m_data = null;
        /// <summary>
        /// -1 until setIndex. setDefault then falls back to the first item.
        /// </summary>
        private int m_nDefault = -1;

        public ListBoxLabelControl()
        {
            this.dataTitle = new Label();
            this.dataList = new ComboBox();
            this.SuspendLayout();
            this.dataTitle.AutoSize = true;
            this.dataTitle.Location = new Point(3, 5);
            this.dataTitle.Name = "dataTitle";
            this.dataList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dataList.Location = new Point(264, 1);
            this.dataList.Name = "dataList";
            this.dataList.Size = new Size(133, 20);
            this.Controls.Add(this.dataList);
            this.Controls.Add(this.dataTitle);
            this.Name = "ListBoxLabelControl";
            this.Size = new Size(400, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string FormTitle
        {
            set { this.dataTitle.Text = value; }
        }

        public bool DigitalFlag
        {
            get { return m_bDigital; }
            set { m_bDigital = value; }
        }

        public DesData FormDesData
        {
            get { return m_data; }
            set { m_data = value; }
        }

        public int AddList(object item)
        {
            return this.dataList.Items.Add(item);
        }

        /// <summary>
        /// Selects item nIndex and keeps it as the default; -1 selects nothing.
        /// </summary>
        public void setIndex(int nIndex)
        {
            m_nDefault = nIndex;
            this.dataList.SelectedIndex = nIndex;
        }

        public double GetValueForDouble()
        {
            return Convert.ToDouble(this.dataList.SelectedItem);
        }

        public NodeObject GetValueForNode()
        {
            ItemClass item = this.dataList.SelectedItem as ItemClass;
            // Returns null when the selected item is not an ItemClass or no DesData was given.
            if (item == null || m_data == null)
            {
                return null;
            }
            // The change is made on the Clone result, not on m_data, so the row's own DesData
            // keeps its default.
            DesData data = m_data.Clone() as DesData;
            data.DDDfault = item["SPCO"] as string;
            return data;
        }

        public override int TitleWidth
        {
            get { return this.dataTitle.Width; }
        }

        public override void AjustControlPosition(int ispace)
        {
            this.dataList.Location = new Point(ispace, this.dataList.Location.Y);
            // The row ends where the list ends. With ispace 264 and the 133-wide list, the width
            // is 397.
            this.Size = new Size(this.dataList.Location.X + this.dataList.Width, this.Size.Height);
        }

        public override void setDefault()
        {
            // When no default was set, the first item is chosen. An empty list keeps SelectedIndex
            // at -1.
            if (m_nDefault < 0 && this.dataList.Items.Count > 0)
            {
                this.dataList.SelectedIndex = 0;
                return;
            }
            this.dataList.SelectedIndex = m_nDefault;
        }
    }
}
