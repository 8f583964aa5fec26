// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangedEventHandler): a document's lock changed.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e);
}
