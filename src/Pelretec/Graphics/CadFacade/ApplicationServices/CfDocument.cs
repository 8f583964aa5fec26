/*
 * Wraps an IDocument so callers see a CfDatabase in place of the wrapped document's own database.
 * The constructor builds that CfDatabase once from the wrapped document's Database, and both the
 * public Database property and the IDocument.Database implementation return it. Every other
 * member, including the command events, forwards straight to the wrapped document. Disposing the
 * wrapper disposes the wrapped document too, so the wrapper owns it.
 */
using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.ApplicationServices
{
    public class CfDocument : IDocument
    {
        /// <summary>
        /// The document every forwarding member calls; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private IDocument m_WrappedDocument;
        /// <summary>
        /// Built once from the database the wrapped document reports at construction time and
        /// reused for every later Database read.
        /// </summary>
        private CfDatabase m_Database;

        /// <summary>
        /// Internal, so wrappers can only be created inside this assembly; the wrapped document
        /// must not be null, since its Database is read here.
        /// </summary>
        internal CfDocument(IDocument theWrappedDocument)
        {
            m_WrappedDocument = theWrappedDocument;
            m_Database = new CfDatabase(m_WrappedDocument.Database);
        }

        #region IDocument 成员

        public CfDatabase Database
        {
            get { return m_Database; }
        }

        public IDocument WrappedDocument
        {
            get { return m_WrappedDocument; }
        }

        public void CloseAndSave(string strFile)
        {
            m_WrappedDocument.CloseAndSave(strFile);
        }

        public void CloseAndDiscard()
        {
            m_WrappedDocument.CloseAndDiscard();
        }

        public string CommandInProgress
        {
            get { return WrappedDocument.CommandInProgress; }
        }

        public bool IsActive
        {
            get { return WrappedDocument.IsActive; }
        }

        public bool IsReadOnly
        {
            get { return WrappedDocument.IsReadOnly; }
        }

        public string Name
        {
            get { return WrappedDocument.Name; }
        }

        #endregion

        #region IDocument 成员

        /// <summary>
        /// Returns the same CfDatabase as the public property, so code holding this object as
        /// IDocument also gets the wrapped database rather than the raw one.
        /// </summary>
        IDatabase IDocument.Database
        {
            get { return Database; }
        }

        IDocumentTransactionManager IDocument.TransactionManager
        {
            get { return WrappedDocument.TransactionManager; }
        }

        IEditor IDocument.Editor
        {
            get { return WrappedDocument.Editor; }
        }

        IDocumentLock IDocument.LockDocument()
        {
            return WrappedDocument.LockDocument();
        }

        IDocumentLock IDocument.LockDocument(DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails)
        {
            return WrappedDocument.LockDocument(lockMode, globalCommandName, localCommandName, promptIfFails);
        }

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            WrappedDocument.SendStringToExecute(command, activate, wrapUpInactiveDoc, echoCommand);
        }

        /// <summary>
        /// Handlers are attached to and removed from the wrapped document's event directly and the
        /// wrapper keeps no list of its own, so removal needs the same handler instance that was
        /// added.
        /// </summary>
        public event CommandEventHandler CommandCancelled
        {
            add { WrappedDocument.CommandCancelled += value; }
            remove { WrappedDocument.CommandCancelled -= value; }
        }

        public event CommandEventHandler CommandEnded
        {
            add { WrappedDocument.CommandEnded += value; }
            remove { WrappedDocument.CommandEnded -= value; }
        }

        public event CommandEventHandler CommandFailed
        {
            add { WrappedDocument.CommandFailed += value; }
            remove { WrappedDocument.CommandFailed -= value; }
        }

        public event CommandEventHandler CommandWillStart
        {
            add { WrappedDocument.CommandWillStart += value; }
            remove { WrappedDocument.CommandWillStart -= value; }
        }

        public event UnknownCommandEventHandler UnknownCommand
        {
            add { WrappedDocument.UnknownCommand += value; }
            remove { WrappedDocument.UnknownCommand -= value; }
        }

        #endregion

        #region IObjectWrapper 成员

        public object WrappedObject
        {
            get
            {
                return WrappedDocument;
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion

        #region IDisposableWrapper 成员

        /// <summary>
        /// Disposes the wrapped document itself, so the wrapper and anyone else holding that
        /// document share its lifetime.
        /// </summary>
        public void Dispose()
        {
            WrappedDocument.Dispose();
        }

        #endregion
    }
}
