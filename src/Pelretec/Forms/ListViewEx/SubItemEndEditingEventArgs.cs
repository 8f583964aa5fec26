/*
 * Handler signature for the end of editing a list-view subitem.
 */
using System.Windows.Forms;

namespace Pelretec.Forms.ListViewEx
{
        public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
    
}
