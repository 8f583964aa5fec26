/*
 * Wraps AutoCAD's DocumentLock as an IDocumentLock so a lock can be held and released through the
 * interface. The constructor is private, so instances come only from the implicit conversion from
 * DocumentLock. Each conversion makes a new wrapper, and converting back returns the held native
 * lock.
 */
using Autodesk.AutoCAD.ApplicationServices;

using Pelretec.Graphics.Interface.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.ApplicationServices
{
    public class ArxDocumentLock : IDocumentLock
    {
        DocumentLock m_WrappedDocumentLock; 
        private ArxDocumentLock(DocumentLock theWrappedDocumentLock)
        {
            m_WrappedDocumentLock = theWrappedDocumentLock;
        }
        public static implicit operator ArxDocumentLock(DocumentLock operand)
        {
            return new ArxDocumentLock(operand);
        }
        public static implicit operator DocumentLock(ArxDocumentLock operand)
        {
            return operand.WrappedDocumentLock;
        }
        #region IDocumentLock Members

        public void Dispose()
        {
            WrappedDocumentLock.Dispose();
        }

        #endregion
        DocumentLock WrappedDocumentLock
        {
            get { return m_WrappedDocumentLock; }
        }
    }
}
