/*
 * Handler signature for ConfigWasModified events: a sender plus ViewEventArgs.
 */
namespace Pelretec.AutoCAD.GraphicsSystem
{
    public delegate void ConfigWasModifiedEventHandler(object p0, ViewEventArgs p1);
}
