/*
 * Handler signature taking a sender and DocumentActivationChangedEventArgs.
 */
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void DocumentActivationChangedEventHandler(object sender, DocumentActivationChangedEventArgs e);
}
