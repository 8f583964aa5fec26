// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentCollection):
// the host's open drawings and the active one, with the document events. A drawing saved (SaveAs,
// CloseAndSave) can be opened again by its file name during the same session; the stand-in reads
// no DWG files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class DocumentCollection : ICollection, IEnumerable
    {
        readonly List<Document> m_documents = new List<Document>();
        Document m_active;
        bool m_activationEnabled = true;
        int m_drawingNumber;

        internal DocumentCollection() { }

        /// <summary>
        /// This stub never raises DocumentCreationCanceled or DocumentLockModeChangeVetoed, because
        /// here a document's creation is never cancelled and a lock change is never refused;
        /// AutoCAD raises them when either happens.
        /// </summary>
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentActivationChangedEventHandler DocumentActivationChanged;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentCreateStarted;
        public event DocumentCollectionEventHandler DocumentCreationCanceled;
        public event DocumentDestroyedEventHandler DocumentDestroyed;
        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged;
        public event DocumentLockModeChangeVetoedEventHandler DocumentLockModeChangeVetoed;
        public event DocumentLockModeWillChangeEventHandler DocumentLockModeWillChange;
        public event DocumentCollectionEventHandler DocumentToBeActivated;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        public int Count { get { return m_documents.Count; } }

        /// <summary>True while no command runs (the host program runs commands in the document context).</summary>
        public bool IsApplicationContext { get { return m_active == null || m_active.CommandInProgress.Length == 0; } }

        public bool DocumentActivationEnabled
        {
            get { return m_activationEnabled; }
            set
            {
                if (m_activationEnabled == value)
                    return;
                m_activationEnabled = value;
                if (DocumentActivationChanged != null)
                    DocumentActivationChanged(this, new DocumentActivationChangedEventArgs(value));
            }
        }

        public Document MdiActiveDocument
        {
            get { return m_active; }
            set
            {
                if (value == m_active)
                    return;
                if (!m_documents.Contains(value))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput, "not an open document");
                if (m_active != null)
                    Raise(DocumentToBeDeactivated, m_active);
                Raise(DocumentToBeActivated, value);
                m_active = value;
                Raise(DocumentBecameCurrent, value);
                Raise(DocumentActivated, value);
            }
        }

        void Raise(DocumentCollectionEventHandler handler, Document document)
        {
            if (handler != null)
                handler(this, new DocumentCollectionEventArgs(document));
        }

        internal void OnLockModeWillChange(DocumentLockModeWillChangeEventArgs e)
        {
            if (DocumentLockModeWillChange != null)
                DocumentLockModeWillChange(this, e);
        }

        internal void OnLockModeChanged(DocumentLockModeChangedEventArgs e)
        {
            if (DocumentLockModeChanged != null)
                DocumentLockModeChanged(this, e);
        }

        Document Create(string name, Database database, bool readOnly)
        {
            Document document = new Document(this, name, database, readOnly);
            Raise(DocumentCreateStarted, document);
            m_documents.Add(document);
            Raise(DocumentCreated, document);
            MdiActiveDocument = document;
            return document;
        }

        /// <summary>A new drawing (the template's drawing when it was saved this session).</summary>
        public Document Add(string templateFileName)
        {
            m_drawingNumber++;
            // This stub ignores the template file name, so each new drawing is an empty database
            // named Drawing plus a running number, while AutoCAD builds the new drawing from the
            // template file.
            Database db = new Database(true, false);
            return Create("Drawing" + m_drawingNumber + ".dwg", db, false);
        }

        public Document Open(string fileName)
        {
            return Open(fileName, false, null);
        }

        public Document Open(string fileName, bool forReadOnly)
        {
            return Open(fileName, forReadOnly, null);
        }

        public Document Open(string fileName, bool forReadOnly, string password)
        {
            foreach (Document d in m_documents)
                if (string.Equals(d.Name, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    MdiActiveDocument = d;
                    return d;
                }
            // This stub reads nothing from disk and ignores the password, so only a drawing saved
            // during this session can be opened, while AutoCAD loads the DWG file itself,
            // password-protected ones included.
            Database db = Database.Saved(fileName);
            if (db == null)
                throw new Runtime.Exception(File.Exists(fileName) ? ErrorStatus.NotApplicable : ErrorStatus.FileNotFound,
                    fileName + (File.Exists(fileName) ? ": the stand-in host reads no drawing files" : ""));
            return Create(fileName, db, forReadOnly);
        }

        internal void Save(Document document)
        {
            document.Database.SaveAs(document.Name, DwgVersion.Current);
        }

        internal void Close(Document document)
        {
            if (!m_documents.Contains(document))
                return;
            Raise(DocumentToBeDestroyed, document);
            m_documents.Remove(document);
            if (m_active == document)
            {
                m_active = null;
                if (m_documents.Count > 0)
                    MdiActiveDocument = m_documents[m_documents.Count - 1];
            }
            if (DocumentDestroyed != null)
                DocumentDestroyed(this, new DocumentDestroyedEventArgs(document.Name));
        }

        public Document GetDocument(Database database)
        {
            foreach (Document d in m_documents)
                if (d.Database == database)
                    return d;
            return null;
        }

        public void CloseAll()
        {
            foreach (Document d in m_documents.ToArray())
                Close(d);
        }

        public void CopyTo(Document[] array, int index)
        {
            m_documents.CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)m_documents).CopyTo(array, index);
        }

        bool ICollection.IsSynchronized { get { return false; } }

        object ICollection.SyncRoot { get { return ((ICollection)m_documents).SyncRoot; } }

        public IEnumerator GetEnumerator()
        {
            return m_documents.ToArray().GetEnumerator();
        }

        /// <summary>Runs the callback now: the host program has one thread for commands and the application.</summary>
        public void ExecuteInApplicationContext(ExecuteInApplicationContextCallback callback, object data)
        {
            if (callback != null)
                callback(data);
        }
    }
}
