using System;
using System.Windows.Forms;

namespace Pelretec.Forms.ListViewEx
{
    /// <summary>
    /// Contains information about the sub item being edited.
    /// </summary>
    public class SubItemEventArgs : EventArgs
    {
        private ListViewItem _item;
        /// <summary>
        /// -1 marks no sub item until the constructor sets it.
        /// </summary>
        private int _subItemIndex = -1;

        /// <summary>
        /// The index is stored as given; nothing checks it against the item's SubItems count.
        /// </summary>
        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            _subItemIndex = subItem;
            _item = item;
        }

        /// <summary>
        /// Gets the index representation of the sub item.
        /// </summary>
        public int SubItem
        {
            get { return _subItemIndex; }
        }

        /// <summary>
        /// Gets the item being edited.
        /// </summary>
        public ListViewItem Item
        {
            get { return _item; }
        }
    }

    /// <summary>
    /// Extension to regular sub item event args, semantic wrapper.
    /// </summary>
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        private string _text = string.Empty;
        /// <summary>
        /// Defaults to true, but the constructor always overwrites it with the caller's value.
        /// </summary>
        private bool _cancel = true;

        public SubItemEndEditingEventArgs(ListViewItem item, int subItem,
                                          string display, bool cancel)
            : base(item, subItem)
        {
            _text = display;
            _cancel = cancel;
        }

        /// <summary>
        /// Settable so a handler can replace the text to be shown when editing ends.
        /// </summary>
        public string DisplayText
        {
            get { return _text; }
            set { _text = value; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }
}
