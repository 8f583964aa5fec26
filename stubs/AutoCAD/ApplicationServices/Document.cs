// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.Document): an
// open drawing of the host: its database (in memory), its editor (prompts answered from standard
// input), its lock and its command events, which the host program raises.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class Document : DisposableWrapper
    {
        readonly DocumentCollection m_collection;
        readonly Database m_database;
        readonly Editor m_editor;
        readonly TransactionManager m_transactionManager;
        readonly bool m_readOnly;
        string m_name;
        DocumentLockMode m_lockMode = DocumentLockMode.NotLocked;
        string m_commandInProgress = "";

        internal Document(DocumentCollection collection, string name, Database database, bool readOnly)
        {
            m_collection = collection;
            m_name = name;
            m_database = database;
            m_readOnly = readOnly;
            m_editor = new Editor(this);
            m_transactionManager = new TransactionManager(database);
        }

        public Database Database { get { return m_database; } }
        public Editor Editor { get { return m_editor; } }
        public string Name { get { return m_name; } }
        public bool IsReadOnly { get { return m_readOnly; } }
        public bool IsActive { get { return m_collection.MdiActiveDocument == this; } }
        public TransactionManager TransactionManager { get { return m_transactionManager; } }
        public string CommandInProgress { get { return m_commandInProgress; } }
        internal DocumentLockMode LockMode { get { return m_lockMode; } }

        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandFailed;
        public event CommandEventHandler CommandCancelled;
        public event UnknownCommandEventHandler UnknownCommand;

        public DocumentLock LockDocument()
        {
            return new DocumentLock(this, DocumentLockMode.Write, m_commandInProgress);
        }

        public DocumentLock LockDocument(DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails)
        {
            return new DocumentLock(this, lockMode, globalCommandName);
        }

        internal void ChangeLockMode(DocumentLockMode mode, string globalCommandName)
        {
            DocumentLockMode old = m_lockMode;
            m_collection.OnLockModeWillChange(new DocumentLockModeWillChangeEventArgs(this, globalCommandName, old, old, mode));
            m_lockMode = mode;
            m_collection.OnLockModeChanged(new DocumentLockModeChangedEventArgs(this, globalCommandName, mode, mode, old));
        }

        /// <summary>The host program: a command of this document starts.</summary>
        internal void OnCommandWillStart(string name)
        {
            m_commandInProgress = name;
            if (CommandWillStart != null)
                CommandWillStart(this, new CommandEventArgs(name));
        }

        /// <summary>The host program: the command ended (ok), failed (an error) or was cancelled (input ended).</summary>
        internal void OnCommandFinished(string name, bool failed, bool cancelled)
        {
            m_commandInProgress = "";
            CommandEventHandler handler = failed ? CommandFailed : cancelled ? CommandCancelled : CommandEnded;
            if (handler != null)
                handler(this, new CommandEventArgs(name));
        }

        internal void OnUnknownCommand(string name)
        {
            if (UnknownCommand != null)
                UnknownCommand(this, new UnknownCommandEventArgs(name));
        }

        /// <summary>Queues the text as typed input: each line, and each space-separated word, one input.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            if (activate)
                m_collection.MdiActiveDocument = this;
            if (echoCommand)
                Console.WriteLine(command);
            Host.Host.Type(command);
        }

        /// <summary>Keeps the drawing for this session under the file name and closes the document.</summary>
        public void CloseAndSave(string fileName)
        {
            m_name = fileName;
            m_collection.Save(this);
            m_collection.Close(this);
        }

        public void CloseAndDiscard()
        {
            m_collection.Close(this);
        }
    }
}
