// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler): a document event of the document collection.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
}
