// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventHandler): a document was closed.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);
}
