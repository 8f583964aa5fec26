/*
 * Handler signature taking a sender and DocumentLockModeWillChangeEventArgs.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void DocumentLockModeWillChangeEventHandler(object sender, DocumentLockModeWillChangeEventArgs e);
}
