/*
 * Handler signature taking a sender and DocumentDestroyedEventArgs.
 */
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);
}
