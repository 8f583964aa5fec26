/*
 * Handler signature taking a sender and DocumentLockModeChangeVetoedEventArgs.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void DocumentLockModeChangeVetoedEventHandler(object sender, DocumentLockModeChangeVetoedEventArgs e);
}
