// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangedEventArgs): a document's lock after a change.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLockModeChangedEventArgs : EventArgs
    {
        internal DocumentLockModeChangedEventArgs(Document document, string globalCommandName, DocumentLockMode currentMode, DocumentLockMode myCurrentMode, DocumentLockMode myPreviousMode)
        {
            Document = document;
            GlobalCommandName = globalCommandName;
            CurrentMode = currentMode;
            MyCurrentMode = myCurrentMode;
            MyPreviousMode = myPreviousMode;
        }

        public Document Document { get; private set; }
        public string GlobalCommandName { get; private set; }
        public DocumentLockMode CurrentMode { get; private set; }
        public DocumentLockMode MyCurrentMode { get; private set; }
        public DocumentLockMode MyPreviousMode { get; private set; }
    }
}
