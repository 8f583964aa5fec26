/*
 * Callback with one object argument, the same type as the data passed to
 * IDocumentManager.ExecuteInApplicationContext.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public delegate void ExecuteInApplicationContextCallback(object userData);
}
