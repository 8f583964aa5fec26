/*
 * Handler signature for command events, taking the sender and CommandEventArgs.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
}
