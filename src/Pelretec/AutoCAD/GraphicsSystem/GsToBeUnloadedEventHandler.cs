/*
 * Handler signature for GsToBeUnloaded events: a sender plus ViewEventArgs.
 */
namespace Pelretec.AutoCAD.GraphicsSystem
{
    public delegate void GsToBeUnloadedEventHandler(object p0, ViewEventArgs p1);
}
