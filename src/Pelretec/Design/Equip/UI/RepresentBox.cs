using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// Drop-down of representation presets of a primitive: each item an ItemClass holding
    /// "LowLevel", "UpLevel" (the drawing levels) and "Obstr" (0 None, 1 Soft, 2 Hard, as
    /// DesPrimitive.Obstruct). The presets are the primitive's default level range 0-10 with each
    /// obstruction kind. With IsFull the list also holds "None", the entry shown for values that
    /// match no preset. setCurrentItem selects the entry that matches the given values.
    /// </summary>
    public class RepresentBox : ComboBox
    {
        private bool m_bFull = false;
        private ItemClass m_noneItem;

        public RepresentBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Items.Add(NewItem("None Obstruction 0-10", 0, 10, 0));
            this.Items.Add(NewItem("Soft Obstruction 0-10", 0, 10, 1));
            this.Items.Add(NewItem("Hard Obstruction 0-10", 0, 10, 2));
        }

        private static ItemClass NewItem(string strName, int lowLevel, int upLevel, int obstr)
        {
            ItemClass item = new ItemClass(strName);
            item.Add("LowLevel", lowLevel);
            item.Add("UpLevel", upLevel);
            item.Add("Obstr", obstr);
            return item;
        }

        public bool IsFull
        {
            get
            {
                return m_bFull;
            }
            set
            {
                m_bFull = value;
                if (m_bFull && m_noneItem == null)
                {
                    m_noneItem = new ItemClass("None");
                    this.Items.Insert(0, m_noneItem);
                }
                else if (!m_bFull && m_noneItem != null)
                {
                    this.Items.Remove(m_noneItem);
                    m_noneItem = null;
                }
            }
        }

        /// <summary>
        /// Selects the preset with the same levels and obstruction as item; "None" (or nothing,
        /// without IsFull) when no preset matches.
        /// </summary>
        public void setCurrentItem(ItemClass item)
        {
            foreach (object obj in this.Items)
            {
                ItemClass preset = obj as ItemClass;
                if (preset == m_noneItem)
                {
                    continue;
                }
                if ((int)preset["LowLevel"] == (int)item["LowLevel"]
                    && (int)preset["UpLevel"] == (int)item["UpLevel"]
                    && (int)preset["Obstr"] == (int)item["Obstr"])
                {
                    this.SelectedItem = preset;
                    return;
                }
            }
            if (m_noneItem != null)
            {
                this.SelectedItem = m_noneItem;
            }
            else
            {
                this.SelectedIndex = -1;
            }
        }
    }
}
