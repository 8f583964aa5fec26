/*
 * Shows combo box items in named groups, each group headed by a row drawn as a gradient band with
 * its item count. Groups live in a dictionary of lists, and every add or remove rebuilds the whole
 * Items list through UpdataItems. During a rebuild, a flag silences both selection handling and
 * drawing. Headers are ComboBoxItems whose Tag is the combo box itself, which is how drawing and
 * selection tell them apart. Selecting a header, or an item that an eItemSelecting handler
 * cancels, restores the last accepted index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
    public class ControlGroupComboBox : ComboBox 
    {
        /// <summary>
        /// Handlers may set Cancel on the arguments to refuse the new selection.
        /// </summary>
        public event dOnItemSelecting eItemSelecting;


        #region Variables
        bool m_bUpdataing;
        /// <summary>
        /// Last accepted selection index, used to restore a refused selection; -1 means none.
        /// </summary>
        int m_nSelectIndex = -1;
        /// <summary>
        /// Group name to its items. The name doubles as the header text, which OnDrawItem uses to
        /// look up the count.
        /// </summary>
        Dictionary<string, List<ComboBoxItem>> m_dicItems = new Dictionary<string, List<ComboBoxItem>>();
        #endregion

        #region Contructor\DeContructor
        public ControlGroupComboBox()
        {
            // OwnerDrawFixed is what makes the control call OnDrawItem for each row.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.SelectedIndexChanged += new EventHandler(ControlGroupComboBox_SelectedIndexChanged);
        }


        
        #endregion

        /// <summary>
        /// Ignores rebuilds, reselection of the accepted index and non-ComboBoxItem entries.
        /// </summary>
        private void ControlGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bUpdataing || m_nSelectIndex == this.SelectedIndex || !(SelectedItem is ComboBoxItem))
                return;

            ComboBoxItem item = (ComboBoxItem)SelectedItem;
            if (item.Tag == this)
            {
                // Setting SelectedIndex raises this event again, but the index now equals
                // m_nSelectIndex, so the nested call returns at once.
                this.SelectedIndex = m_nSelectIndex;
                return;
            }

            try
            {
                EventArgsGroupComboBoxItemSelecting e1 = new EventArgsGroupComboBoxItemSelecting(item);
                if (eItemSelecting != null)
                {
                    eItemSelecting(e1);
                }
                if (e1.Cancel)
                {
                    this.SelectedIndex = m_nSelectIndex;
                    return;
                }

                // Only a selection that passes the header and Cancel checks becomes the one later
                // restores fall back to.
                m_nSelectIndex = this.SelectedIndex;

            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message);
            }
        }

        #region Protected routines
        #endregion

        #region Public routines

        /// <summary>
        /// Setting this from outside suppresses both selection handling and item drawing until it
        /// is cleared.
        /// </summary>
        public bool Updataing
        {
            get { return m_bUpdataing; }
            set { m_bUpdataing = value;}
        }

        /// <summary>
        /// Creates the group on first use. Every call rebuilds the whole list, which also resets
        /// the accepted selection.
        /// </summary>
        public void AddItem(string strGroupName, ComboBoxItem item)
        {
            List<ComboBoxItem> items = null;
            m_dicItems.TryGetValue(strGroupName, out items);

            if (items == null)
            {
                items = new List<ComboBoxItem>();
                m_dicItems.Add(strGroupName, items);
            }

            items.Add(item);

            UpdataItems();
        }
        /// <summary>
        /// An empty or null items array still creates the group. The list is rebuilt only for
        /// non-null items, so a new empty group's header appears at the next rebuild.
        /// </summary>
        public void AddGroup(string strGroupName, ComboBoxItem[] items)
        {
            List<ComboBoxItem> l = null;
            m_dicItems.TryGetValue(strGroupName, out l);

            if (l == null)
            {
                l = new List<ComboBoxItem>();
                m_dicItems.Add(strGroupName, l);
            }

            if (items != null)
            {
                l.AddRange(items);
                UpdataItems();
            }
        }
        /// <summary>
        /// Clears the list directly without a rebuild, also resetting the accepted index.
        /// </summary>
        public void ClearAll()
        {
            this.Items.Clear();
            m_dicItems.Clear();
            m_nSelectIndex = -1;
        }

        public void RemoveGroup(string strGroupName)
        {
            m_dicItems.Remove(strGroupName);
            UpdataItems();
        }

        #endregion

        /// <summary>
        /// Draws header rows and ordinary rows differently; nothing is drawn while rebuilding or
        /// while the list is empty.
        /// </summary>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            if (Updataing || Items.Count == 0)
                return;

            // A negative index (the edit area with nothing selected) is left to the base drawing.
            if (e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }


            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            ComboBoxItem item = this.Items[e.Index] as ComboBoxItem;

            if (item != null && item.Tag == this)
            {
                Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, SystemColors.ActiveCaption, this.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                e.Graphics.FillRectangle(b, e.Bounds);
                b.Dispose();

                Rectangle br = e.Bounds;
                e.Graphics.DrawLine(SystemPens.ButtonHighlight, br.Left, br.Top, br.Right, br.Top);
                e.Graphics.DrawLine(SystemPens.ButtonShadow, br.Left, br.Bottom - 1, br.Right, br.Bottom - 1);

                // Because the header text is the group name, the count is that group's list size;
                // a group of 3 items shows the name followed by a count of 3.
                int iNum = m_dicItems[item.Text].Count;
                // Extending the rectangle 2 pixels down moves the vertically centred text about
                // one pixel lower.
                br.Height += 2;
                e.Graphics.DrawString(item.Text + " (共" + iNum + "项)", this.Font, SystemBrushes.ActiveCaptionText, br, sf);
            }
            else
            {
                // The comparison is an exact match on the flags, so a combined state such as
                // Selected plus Focus draws the background instead.
                if (e.State == DrawItemState.Focus)
                {
                    e.DrawFocusRectangle();
                }
                else
                {
                    e.DrawBackground();
                }

                Brush foreBrush = new SolidBrush(this.ForeColor);
                e.Graphics.DrawString(item.ToString(), this.Font, foreBrush, e.Bounds, sf);
                foreBrush.Dispose();
            }

            sf.Dispose();
        }
        #region Private routines
        /// <summary>
        /// Rebuilds the list as each header followed by its items, in dictionary enumeration order.
        /// Selection indexes shift, so the stored index is reset.
        /// </summary>
        protected void UpdataItems()
        {
            m_bUpdataing = true;
            m_nSelectIndex = -1;

            BeginUpdate();
            this.Items.Clear();

            foreach (string s in m_dicItems.Keys)
            {
                this.Items.Add(new ComboBoxItem(s, this));
                List<ComboBoxItem> l = m_dicItems[s];
                foreach (ComboBoxItem item in l)
                {
                    this.Items.Add(item);
                }
            }
            EndUpdate();

            m_bUpdataing = false;
        }
        #endregion
    }

    /// <summary>
    /// Cancel starts false; a handler sets it to keep the previous selection.
    /// </summary>
    public class EventArgsGroupComboBoxItemSelecting 
    {
        public ComboBoxItem Item;
        public bool Cancel;
        public EventArgsGroupComboBoxItemSelecting(ComboBoxItem item)
        {
            Item = item;
        }

        
    }

    /// <summary>
    /// Text is what the list shows; a Tag equal to the owning combo box marks the item as a group
    /// header.
    /// </summary>
    public class ComboBoxItem
    {
        public string Text;
        public object Tag;

        /// <summary>
        /// Shared instances that IsInnerItem recognises by reference.
        /// </summary>
        public static readonly ComboBoxItem ItemBlank = new ComboBoxItem("", null);
        public static readonly ComboBoxItem ItemOld = new ComboBoxItem("数据库中已存在项目", null);
        public static readonly ComboBoxItem ItemNew = new ComboBoxItem("点击可新建的项目", null);
        public static readonly ComboBoxItem ItemSeparator = new ComboBoxItem("——————————————————————", null);

        public ComboBoxItem()
        {
        }
        public ComboBoxItem(string strName, object tag)
        {
            Text = strName;
            Tag = tag;
        }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Compares references, so a new item with the same text as one of these is not treated as
        /// inner.
        /// </summary>
        public static bool IsInnerItem(ComboBoxItem item)
        {
            return item == ItemBlank || item == ItemOld || item == ItemNew || item == ItemSeparator;
        }
    }
}
