/*
 * A combo box whose entries wrap a value together with a display text, so the list shows the text
 * while Selected reads and sets by the wrapped value. Selected's setter treats every entry as a
 * ComboBoxItem, so items must come only from Add.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace System.Windows.Forms
{
    /**
     * 只能在Designer中添加，或者Clear其Items再使用
     * */
    public class PelretecComboBox : ComboBox
    {
        public void Add(object item, string strDesc)
        {
            // ComboBoxItem's ToString supplies the shown text: the description, or the item's own
            // ToString when the description is null or empty.
            Items.Add(new ComboBoxItem(strDesc, item));
        }

        //如果不指定strDesc，那么strDesc就使用Item.ToString()方法返回

        public object Selected
        {
            get
            {
                // Requires a selected entry added through Add; with no selection the cast gives
                // null and reading Item throws.
                return (SelectedItem as ComboBoxItem).Item;
            }
            set
            {
                foreach (ComboBoxItem obj in Items)
                {
                    // Every entry is compared with Equals and the loop does not stop, so when
                    // several match the last one stays selected; no match leaves the selection
                    // unchanged.
                    if (obj.Item.Equals(value))
                    {
                        SelectedItem = obj;
                    }
                }
            }
        }


        internal class ComboBoxItem
        {
            private object m_Item;
            private string m_strDesc;

            public object Item
            {
                get
                {
                    return m_Item;
                }

                set
                {
                    m_Item = value;
                }
            }

            public string Desc
            {
                get
                {
                    return m_strDesc;
                }

                set
                {
                    m_strDesc = value;
                }
            }

            public ComboBoxItem(string strDesc, object item)
            {
                m_strDesc = strDesc;
                m_Item = item;
            }

            public override string ToString()
            {
                if (string.IsNullOrEmpty(m_strDesc))
                {
                    return m_Item.ToString();
                }
                else
                {
                    return m_strDesc;
                }
            }
        }
    }
}
