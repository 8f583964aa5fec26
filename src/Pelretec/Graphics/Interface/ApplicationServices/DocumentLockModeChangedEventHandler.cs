/*
 * Handler signature taking a sender and DocumentLockModeChangedEventArgs.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e);
}
