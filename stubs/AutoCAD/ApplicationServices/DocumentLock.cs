// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentLock):
// a lock on a document, taken by Document.LockDocument and given back on Dispose.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLock : IDisposable
    {
        readonly Document m_document;
        readonly DocumentLockMode m_previous;
        readonly string m_globalCommandName;
        bool m_disposed;

        internal DocumentLock(Document document, DocumentLockMode mode, string globalCommandName)
        {
            m_document = document;
            m_globalCommandName = globalCommandName ?? "";
            m_previous = document.LockMode;
            document.ChangeLockMode(mode, m_globalCommandName);
        }

        public void Dispose()
        {
            if (m_disposed)
                return;
            m_disposed = true;
            m_document.ChangeLockMode(m_previous, m_globalCommandName);
        }
    }
}
