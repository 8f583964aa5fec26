/*
 * Handler signature taking a sender and SubItemEventArgs, for list-view subitem events.
 */
using System.Windows.Forms;

namespace Pelretec.Forms.ListViewEx
{
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);


}
