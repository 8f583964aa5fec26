// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLockModeWillChangeEventArgs): a document's lock before a change.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLockModeWillChangeEventArgs : EventArgs
    {
        internal DocumentLockModeWillChangeEventArgs(Document document, string globalCommandName, DocumentLockMode currentMode, DocumentLockMode myCurrentMode, DocumentLockMode myNewMode)
        {
            Document = document;
            GlobalCommandName = globalCommandName;
            CurrentMode = currentMode;
            MyCurrentMode = myCurrentMode;
            MyNewMode = myNewMode;
        }

        public Document Document { get; private set; }
        public string GlobalCommandName { get; private set; }
        public DocumentLockMode CurrentMode { get; private set; }
        public DocumentLockMode MyCurrentMode { get; private set; }
        public DocumentLockMode MyNewMode { get; private set; }
    }
}
