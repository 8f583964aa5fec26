/*
 * Handler signature for ViewWasCreated events: a sender plus ViewEventArgs.
 */
namespace Pelretec.AutoCAD.GraphicsSystem
{
    public delegate void ViewWasCreatedEventHandler(object p0, ViewEventArgs p1);
}
