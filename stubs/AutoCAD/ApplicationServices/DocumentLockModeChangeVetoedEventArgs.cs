// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangeVetoedEventArgs): a refused lock change.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLockModeChangeVetoedEventArgs : EventArgs
    {
        internal DocumentLockModeChangeVetoedEventArgs(Document document, string globalCommandName)
        {
            Document = document;
            GlobalCommandName = globalCommandName;
        }

        public Document Document { get; private set; }
        public string GlobalCommandName { get; private set; }
    }
}
