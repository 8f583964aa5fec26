/*
 * Handler signature for ViewToBeDestroyed events: a sender plus ViewEventArgs.
 */
namespace Pelretec.AutoCAD.GraphicsSystem
{
    public delegate void ViewToBeDestroyedEventHandler(object p0, ViewEventArgs p1);
}
