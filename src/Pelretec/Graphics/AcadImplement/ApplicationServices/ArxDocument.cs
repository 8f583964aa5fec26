/*
 * Adapts an AutoCAD document to the IDocument interface by holding the native Document and
 * forwarding calls to it. The constructor wraps the native database once. The transaction manager
 * is built on first use over that same ArxDatabase, so both views of the document share one
 * database wrapper. Lock requests return ArxDocumentLock wrappers through that type's implicit
 * conversion from the native lock. Command events are relayed: a native event is hooked when the
 * first local handler is attached and unhooked when the last is removed, and each relay rebuilds
 * the arguments from the global command name, with this wrapper as sender.
 */
using System;

using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.ApplicationServices
{
    /// <summary>
    /// Each instance is tied to one native document; nothing here replaces m_WrappedDocument after
    /// construction.
    /// </summary>
    public class ArxDocument : IDocument
    {
        Autodesk.AutoCAD.ApplicationServices.Document m_WrappedDocument;
        /// <summary>
        /// Created in the constructor and later handed to the transaction manager, so Database and
        /// TransactionManager.Database refer to the same wrapper.
        /// </summary>
        ArxDatabase m_Database;
        /// <summary>
        /// Null until TransactionManager is first read; after that the cached instance is returned.
        /// </summary>
        ArxDocumentTransactionManager m_TransactionManager;

        /// <summary>
        /// Internal, so instances are made only inside this assembly. The argument must be non-null
        /// because its Database is read at once.
        /// </summary>
        internal ArxDocument(Autodesk.AutoCAD.ApplicationServices.Document theWrappedDocument)
        {
            m_WrappedDocument = theWrappedDocument;
            m_Database = new ArxDatabase(m_WrappedDocument.Database);
        }

        /// <summary>
        /// The native DocumentLock becomes an ArxDocumentLock through that type's implicit
        /// conversion; disposing the result disposes the native lock.
        /// </summary>
        public ArxDocumentLock LockDocument()
        {
            return WrappedDocument.LockDocument();
        }

        public ArxDocumentLock LockDocument(DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails)
        {
            // The lock mode is cast by numeric value to AutoCAD's DocumentLockMode, so this
            // library's enum members must keep the same values as the native ones.
            return WrappedDocument.LockDocument((Autodesk.AutoCAD.ApplicationServices.DocumentLockMode)lockMode, globalCommandName, localCommandName, promptIfFails); 
        }

        public ArxDatabase Database
        {
            get { return m_Database; }
        }
        
        public IEditor Editor
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Created lazily: the first read wraps the native transaction manager together with this
        /// document's Database, and later reads return the same instance.
        /// </summary>
        public ArxDocumentTransactionManager TransactionManager
        {
            get
            {
                if (m_TransactionManager == null)
                    m_TransactionManager = new ArxDocumentTransactionManager(WrappedDocument.TransactionManager, this.Database);
                return m_TransactionManager; 
            }
        }

        public Autodesk.AutoCAD.ApplicationServices.Document WrappedDocument
        {
            get { return m_WrappedDocument; }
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

        #region IDocument Members

        /// <summary>
        /// Explicit implementation, so IDocument callers get the same ArxDatabase that the strongly
        /// typed property returns.
        /// </summary>
        Pelretec.Graphics.Interface.DatabaseServices.IDatabase IDocument.Database
        {
            get { return Database; }
        }

        /// <summary>
        /// Returns the cached typed manager, creating it on first use just as the public property
        /// does.
        /// </summary>
        IDocumentTransactionManager IDocument.TransactionManager
        {
            get { return TransactionManager; }
        }

        /// <summary>
        /// Close the document and save it with the specified name.
        /// </summary>
        public void CloseAndSave(string strFile)
        {
            WrappedDocument.CloseAndSave(strFile);      
        }

        /// <summary>
        /// Close the document, discarding any changes that were made.
        /// </summary>
        public void CloseAndDiscard()
        {
            WrappedDocument.CloseAndDiscard();
        }

        /// <summary>
        /// Interface form of LockDocument; ArxDocumentLock implements IDocumentLock, so the wrapper
        /// is returned as is.
        /// </summary>
        IDocumentLock IDocument.LockDocument()
        {
            return LockDocument();
        }

        IDocumentLock IDocument.LockDocument(DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails)
        {
            return LockDocument(lockMode, globalCommandName, localCommandName, promptIfFails);
        }

        /// <summary>
        /// Cause a command to be sent to the application.
        /// </summary>
        /// <param name="command">The command string</param>
        /// <param name="activate">Whether to activate the document.</param>
        /// <param name="wrapUpInactiveDoc"> Whether to wrap up this document after its command is excuted, 
        /// if it's inactive.</param>
        /// <param name="echoCommand">Whether to echo the command to the command-line.</param>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // All four arguments pass through unchanged to the native document.
            WrappedDocument.SendStringToExecute(command, activate, wrapUpInactiveDoc, echoCommand);
        }
        #endregion

        #region IObjectWrapper Members

        /// <summary>
        /// Exposes the native Document to code that works through IObjectWrapper.
        /// </summary>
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

        public void Dispose()
        {
            // Disposes the native document itself, not only this wrapper; the cached database and
            // transaction manager wrappers are left untouched.
            WrappedDocument.Dispose();
        }
        #endregion

        # region Events
        /// <summary>
        /// Invocation lists for the relayed events. Each is null while no handler is attached, and
        /// the add and remove accessors use that null state to decide when to hook or unhook the
        /// native event.
        /// </summary>
        public CommandEventHandler m_CommandCancelled;
        public CommandEventHandler m_CommandEnded;
        public CommandEventHandler m_CommandFailed;
        public CommandEventHandler m_CommandWillStart;
        public UnknownCommandEventHandler m_UnknownCommand;

        public event CommandEventHandler CommandCancelled
        {
            add
            {
                // The native event is hooked only when the list is empty before this add; the
                // handler is appended afterwards.
                if (m_CommandCancelled == null)
                    WrappedDocument.CommandCancelled += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandCancelled);
                m_CommandCancelled += value;
            }
            remove
            {
                // Delegate.RemoveAll strips every occurrence of value's invocation list, unlike a
                // plain -=, so a handler added twice is dropped by a single removal. When the list
                // becomes null, the native event is unhooked. A new delegate over the same method
                // and target compares equal to the earlier one, so -= finds that subscription.
                m_CommandCancelled = (CommandEventHandler)System.Delegate.RemoveAll(m_CommandCancelled, value);
                if (m_CommandCancelled == null)
                    WrappedDocument.CommandCancelled -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandCancelled);
            }
        }

        /// <summary>
        /// Same hook-on-first-add, unhook-when-empty pattern as CommandCancelled.
        /// </summary>
        public event CommandEventHandler CommandEnded
        {
            add
            {
                if (m_CommandEnded == null)
                    WrappedDocument.CommandEnded += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandEnded);
                m_CommandEnded += value;
            }
            remove
            {
                m_CommandEnded = (CommandEventHandler)System.Delegate.RemoveAll(m_CommandEnded, value);
                if (m_CommandEnded == null)
                    WrappedDocument.CommandEnded -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandEnded);
            }
        }
        /// <summary>
        /// Same hook-on-first-add, unhook-when-empty pattern as CommandCancelled.
        /// </summary>
        public event CommandEventHandler CommandFailed
        {
            add
            {
                if (m_CommandFailed == null)
                    WrappedDocument.CommandFailed += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandFailed);
                m_CommandFailed += value;
            }
            remove
            {
                m_CommandFailed = (CommandEventHandler)System.Delegate.RemoveAll(m_CommandFailed, value);
                if (m_CommandFailed == null)
                    WrappedDocument.CommandFailed -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandFailed);
            }
        }
        /// <summary>
        /// Same hook-on-first-add, unhook-when-empty pattern as CommandCancelled.
        /// </summary>
        public event CommandEventHandler CommandWillStart
        {
            add
            {
                if (m_CommandWillStart == null)
                    WrappedDocument.CommandWillStart += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandWillStart);
                m_CommandWillStart += value;
            }
            remove
            {
                m_CommandWillStart = (CommandEventHandler)System.Delegate.RemoveAll(m_CommandWillStart, value);
                if (m_CommandWillStart == null)
                    WrappedDocument.CommandWillStart -= new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(WrappedDocument_CommandWillStart);
            }
        }
        /// <summary>
        /// Same pattern as CommandCancelled, but with the unknown-command handler and argument
        /// types.
        /// </summary>
        public event UnknownCommandEventHandler UnknownCommand
        {
            add
            {
                if (m_UnknownCommand == null)
                    WrappedDocument.UnknownCommand += new Autodesk.AutoCAD.ApplicationServices.UnknownCommandEventHandler(WrappedDocument_UnknownCommand);
                m_UnknownCommand += value;
            }
            remove
            {
                m_UnknownCommand = (UnknownCommandEventHandler)System.Delegate.RemoveAll(m_UnknownCommand, value);
                if (m_UnknownCommand == null)
                    WrappedDocument.UnknownCommand -= new Autodesk.AutoCAD.ApplicationServices.UnknownCommandEventHandler(WrappedDocument_UnknownCommand);
            }
        }

        /// <summary>
        /// Relays the native event with this wrapper as sender instead of the native document; only
        /// GlobalCommandName is carried into the new arguments.
        /// </summary>
        public void WrappedDocument_CommandCancelled(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            if (m_CommandCancelled != null)
                m_CommandCancelled(this, new CommandEventArgs(
                    e.GlobalCommandName));
        }
        /// <summary>
        /// Relay for CommandEnded; it builds the arguments the same way as the cancelled relay.
        /// </summary>
        public void WrappedDocument_CommandEnded(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            if (m_CommandEnded != null)
                m_CommandEnded(this, new CommandEventArgs(
                    e.GlobalCommandName));
        }
        /// <summary>
        /// Relay for CommandFailed; only the global command name is forwarded.
        /// </summary>
        public void WrappedDocument_CommandFailed(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            if (m_CommandFailed != null)
                m_CommandFailed(this, new CommandEventArgs(e.GlobalCommandName));
        }
        /// <summary>
        /// Relay for CommandWillStart; only the global command name is forwarded.
        /// </summary>
        public void WrappedDocument_CommandWillStart(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            if (m_CommandWillStart != null)
                m_CommandWillStart(this, new CommandEventArgs(e.GlobalCommandName));
        }
        /// <summary>
        /// Relay for UnknownCommand, building this library's UnknownCommandEventArgs from the
        /// global command name.
        /// </summary>
        public void WrappedDocument_UnknownCommand(object sender, Autodesk.AutoCAD.ApplicationServices.UnknownCommandEventArgs e)
        {
            if (m_UnknownCommand != null)
                m_UnknownCommand(this, new UnknownCommandEventArgs(e.GlobalCommandName));
        }
        # endregion
    }
}
