// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs): the document of a document-collection event.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
