using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Forms.ListViewEx
{
    /// <summary>
    /// A details list view whose sub items can be clicked and edited in place: a click (or a
    /// double click, with DoubleClickActivation) raises SubItemClicked for the sub item under the
    /// mouse; StartEditing lays an editor control over a sub item, and Enter or leaving the editor
    /// ends the edit (Escape cancels it), raising SubItemEndEditing before the text is taken.
    /// </summary>
    public class ListViewEx : ListView
    {
        private bool _doubleClickActivation = false;
        private Control _editingControl;
        private ListViewItem _editItem;
        private int _editSubItem = -1;

        public event SubItemEventHandler SubItemClicked;
        public event SubItemEndEditingEventHandler SubItemEndEditing;

        public ListViewEx()
        {
            FullRowSelect = true;
        }

        /// <summary>
        /// True: a sub item is activated by a double click; false: by a single click.
        /// </summary>
        public bool DoubleClickActivation
        {
            get { return _doubleClickActivation; }
            set { _doubleClickActivation = value; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_doubleClickActivation)
            {
                EditSubItemAt(new Point(e.X, e.Y));
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (_doubleClickActivation)
            {
                EditSubItemAt(PointToClient(Cursor.Position));
            }
        }

        private void EditSubItemAt(Point pt)
        {
            ListViewHitTestInfo info = HitTest(pt);
            if (info.Item == null || info.SubItem == null)
            {
                return;
            }
            int subItem = info.Item.SubItems.IndexOf(info.SubItem);
            if (subItem >= 0 && SubItemClicked != null)
            {
                SubItemClicked(this, new SubItemEventArgs(info.Item, subItem));
            }
        }

        /// <summary>
        /// Shows the editor over the sub item's cell with the cell's text; a running edit ends first.
        /// </summary>
        public void StartEditing(Control c, ListViewItem item, int subItem)
        {
            EndEditing(true);
            Rectangle rcSubItem = GetSubItemBounds(item, subItem);
            if (c.Parent != this)
            {
                rcSubItem = c.Parent.RectangleToClient(RectangleToScreen(rcSubItem));
            }
            c.Bounds = rcSubItem;
            c.Text = item.SubItems[subItem].Text;
            c.Visible = true;
            c.BringToFront();
            c.Focus();

            _editingControl = c;
            _editItem = item;
            _editSubItem = subItem;
            _editingControl.Leave += new EventHandler(_editControl_Leave);
            _editingControl.KeyPress += new KeyPressEventHandler(_editControl_KeyPress);
        }

        private Rectangle GetSubItemBounds(ListViewItem item, int subItem)
        {
            Rectangle rc = item.SubItems[subItem].Bounds;
            if (subItem == 0)
            {
                // The first sub item's bounds span the whole row: keep only the first column.
                rc.Width = Columns.Count > 0 ? Columns[0].Width : rc.Width;
            }
            return rc;
        }

        private void _editControl_Leave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        private void _editControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
                EndEditing(true);
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                EndEditing(false);
            }
        }

        /// <summary>
        /// Ends the running edit: the handlers of SubItemEndEditing may change the text or cancel;
        /// the cell takes the text unless the edit was cancelled.
        /// </summary>
        private void EndEditing(bool acceptChanges)
        {
            if (_editingControl == null)
            {
                return;
            }
            Control c = _editingControl;
            _editingControl = null;
            c.Leave -= new EventHandler(_editControl_Leave);
            c.KeyPress -= new KeyPressEventHandler(_editControl_KeyPress);

            SubItemEndEditingEventArgs e = new SubItemEndEditingEventArgs(_editItem, _editSubItem,
                acceptChanges ? c.Text : _editItem.SubItems[_editSubItem].Text, !acceptChanges);
            if (SubItemEndEditing != null)
            {
                SubItemEndEditing(this, e);
            }
            if (!e.Cancel)
            {
                _editItem.SubItems[_editSubItem].Text = e.DisplayText;
            }
            c.Visible = false;
            _editItem = null;
            _editSubItem = -1;
        }
    }
}
