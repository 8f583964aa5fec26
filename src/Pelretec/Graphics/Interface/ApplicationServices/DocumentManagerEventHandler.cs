/*
 * Handler signature taking a sender and DocumentManagerEventArgs.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void DocumentManagerEventHandler(object sender, DocumentManagerEventArgs e);
}
