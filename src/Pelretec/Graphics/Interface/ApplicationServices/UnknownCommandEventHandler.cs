/*
 * Handler signature taking a sender and UnknownCommandEventArgs.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void UnknownCommandEventHandler(object sender, UnknownCommandEventArgs e);
}
