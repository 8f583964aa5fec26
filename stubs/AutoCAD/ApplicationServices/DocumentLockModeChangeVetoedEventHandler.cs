// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangeVetoedEventHandler): a lock change was refused.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentLockModeChangeVetoedEventHandler(object sender, DocumentLockModeChangeVetoedEventArgs e);
}
