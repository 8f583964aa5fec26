/*
 * Contract for an open document: its name, state flags, database, transaction manager and editor,
 * closing, commands sent as strings, and locking. Command lifecycle events share
 * CommandEventHandler, while unrecognized commands have their own handler type.
 */
using System;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public interface IDocument : IDisposableWrapper
    {
        string Name { get; }
        string CommandInProgress { get; }
        bool IsActive { get; }
        bool IsReadOnly { get; }
        IDatabase Database { get; }
        IDocumentTransactionManager TransactionManager { get; }
        IEditor Editor { get; }

        void CloseAndSave(string strFile);
        void CloseAndDiscard();

        event CommandEventHandler CommandCancelled;
        event CommandEventHandler CommandEnded;
        event CommandEventHandler CommandFailed;
        event CommandEventHandler CommandWillStart;
        event UnknownCommandEventHandler UnknownCommand;
        /// <summary>
        /// The parameterless lock overload supplies no mode or command names; the four-argument one
        /// gives the lock mode, global and local command names and whether to prompt if locking
        /// fails.
        /// </summary>
        IDocumentLock LockDocument();
        IDocumentLock LockDocument(DocumentLockMode lockMode, System.String globalCommandName, System.String localCommandName, System.Boolean promptIfFails);
        void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand);

    }
}
