/*
 * Wraps the host application's document manager so callers work with CfDocument objects instead of
 * raw IDocument values. A single shared instance is built from
 * Application.Instance.DocumentManager, and every call is forwarded to that wrapped manager. Any
 * document coming back passes through GetDocument(IDocument), which looks it up in a dictionary
 * and creates and stores a wrapper the first time it sees that document. As a result, opening,
 * adding, looking up by database, reading the active document, copying to arrays and enumerating
 * all return the same wrapper object for the same host document. Events, counts and
 * synchronization members are forwarded unchanged.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface.ApplicationServices ;
using Pelretec.Graphics.Interface.DatabaseServices ;
using Pelretec.Graphics.CadFacade.DatabaseServices ;

namespace Pelretec.Graphics.CadFacade.ApplicationServices
{
    /// <summary>
    /// 对文档管理器IDocumentManager的CF封装
    /// </summary>
    public class CfDocumentManager : IDocumentManager
    {
        /// <summary>
        /// Built during static initialization of the class, so Application.Instance.DocumentManager
        /// must be available by the first use of CfDocumentManager. The constructor is private and
        /// this is the only place that calls it.
        /// </summary>
        public static readonly CfDocumentManager Instance = new CfDocumentManager(Application.Instance.DocumentManager);

        /// <summary>
        /// Maps each host document to its wrapper. It is keyed by the host object, so lookups rely
        /// on that object's Equals and GetHashCode.
        /// </summary>
        private Dictionary<IDocument, CfDocument> Documents = new Dictionary<IDocument, CfDocument>();

        /// <summary>
        /// CF文档管理器构造函数
        /// </summary>
        /// <param name="theWrappedDocumentManager"></param>
        private CfDocumentManager(IDocumentManager theWrappedDocumentManager)
        {
            WrappedDocumentManager = theWrappedDocumentManager;
        }
        #region IDocumentManager 方法.
        IDocument IDocumentManager.Add(string templateFileName)
        {
            // Explicit interface members like this one let the public overloads return CfDocument
            // while still satisfying IDocumentManager.
            return Add(templateFileName);

        }

        public void CloseAll()
        {
            WrappedDocumentManager.CloseAll();
        }

        public void CopyTo(IDocument[] array, int index)
        {
            WrappedDocumentManager.CopyTo(array, index);
            // The host first fills the array with raw documents. Then the slots from index through
            // index + Count − 1 are replaced with their wrappers; for example, index 2 with 3
            // documents rewrites slots 2, 3 and 4.
            for (int i = index; i < index + Count; ++i)
            {
                array[i] = GetDocument(array[i]);
            }
        }

        public void ExecuteInApplicationContext(
            ExecuteInApplicationContextCallback callback,
            object data)
        {
            WrappedDocumentManager.ExecuteInApplicationContext(callback, data);
        }

        IDocument IDocumentManager.GetDocument(IDatabase db)
        {
            // A CfDatabase goes through the public GetDocument; any other database is passed to
            // the host as it is.
            CfDatabase cfDb = db as CfDatabase;
            if (cfDb != null)
            {
                return GetDocument(cfDb);
            }
            return GetDocument(WrappedDocumentManager.GetDocument(db));
        }

        IDocument IDocumentManager.Open(string fileName)
        {
            return Open(fileName);
        }

        IDocument IDocumentManager.Open(string fileName, bool forReadOnly)
        {
            return Open(fileName, forReadOnly);
        }

        IDocument IDocumentManager.Open(string fileName, bool forReadOnly, string password)
        {
            return Open(fileName, forReadOnly, password);
        }
        #endregion
        /// <summary>
        /// 根据模板添加(CF)文档
        /// </summary>
        /// <param name="templateFileName"></param>
        /// <returns></returns>
        public CfDocument Add(string templateFileName)
        {
            return GetDocument(WrappedDocumentManager.Add(templateFileName));
        }

        /// <summary>
        /// 根据数据库得到文档
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public CfDocument GetDocument(CfDatabase db)
        {
            // Looks up the document by the host database that the CfDatabase wraps, then maps it
            // to its cached wrapper. A null db throws NullReferenceException when WrappedDatabase
            // is read.
            return GetDocument(WrappedDocumentManager.GetDocument(db.WrappedDatabase));
        }

        /// <summary>
        /// 带返回类型的迭代器
        /// </summary>
        /// <returns></returns>
        public Enumerator GetEnumerator()
        {
            // Pairs the host enumerator with this manager, so each Current value is mapped through
            // the same cache.
            return new Enumerator(this, WrappedDocumentManager.GetEnumerator());
        }

        public CfDocument Open(string fileName)
        {
            return GetDocument(WrappedDocumentManager.Open(fileName));
        }

        public CfDocument Open(string fileName, bool forReadOnly)
        {
            return GetDocument(WrappedDocumentManager.Open(fileName, forReadOnly));
        }

        public CfDocument Open(string fileName, bool forReadOnly, string password)
        {
            return GetDocument(WrappedDocumentManager.Open(fileName, forReadOnly, password));
        }

        public CfDocument GetDocument(IDocument theWrappedDocument)
        {
            // A null host document maps to null and is never stored, since Dictionary keys cannot
            // be null.
            if (theWrappedDocument == null)
            {
                return null;
            }

            CfDocument result;
            // Returning the stored wrapper keeps identity stable: two lookups of the same host
            // document give the same CfDocument.
            if (Documents.TryGetValue(theWrappedDocument, out result))
            {
                return result;
            }

            result = new CfDocument(theWrappedDocument);
            // The first lookup creates the wrapper and keeps it for every later lookup.
            Documents[theWrappedDocument] = result;
            return result;
        }

        /// <summary>
        /// 活动文档对象
        /// </summary>
        public CfDocument ActiveDocument
        {
            get
            {
                return GetDocument(WrappedDocumentManager.ActiveDocument);
            }
            set
            {
                // Hands the host the unwrapped document. A null value throws
                // NullReferenceException here.
                WrappedDocumentManager.ActiveDocument = value.WrappedDocument;
            }
        }

        /// <summary>
        /// 被包装的文档管理器
        /// </summary>
        private IDocumentManager WrappedDocumentManager { get; set; }

        #region IDocumentManager Members

        IDocument IDocumentManager.ActiveDocument
        {
            get
            {
                return ActiveDocument;
            }
            set
            {
                // Only CfDocument values pass through the interface setter. A raw IDocument or
                // null fails the type test and throws InvalidCastException.
                if (value is CfDocument)
                {
                    ActiveDocument = (CfDocument)value;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
        }

        public bool DocumentActivationEnabled
        {
            get
            {
                return WrappedDocumentManager.DocumentActivationEnabled;
            }
            set
            {
                WrappedDocumentManager.DocumentActivationEnabled = value;
            }
        }

        public bool IsApplicationContext
        {
            get 
            {
                return WrappedDocumentManager.IsApplicationContext;
            }
        }

        public event DocumentManagerEventHandler DocumentActivated
        {
            // Handlers are attached directly to the host manager; this class does not wrap the
            // documents in the event arguments.
            add { WrappedDocumentManager.DocumentActivated += value; }
            remove { WrappedDocumentManager.DocumentActivated -= value; }
        }

        public event DocumentActivationChangedEventHandler DocumentActivationChanged
        {
            add { WrappedDocumentManager.DocumentActivationChanged += value; }
            remove { WrappedDocumentManager.DocumentActivationChanged -= value; }
        }

        public event DocumentManagerEventHandler DocumentBecameCurrent
        {
            add { WrappedDocumentManager.DocumentBecameCurrent += value; }
            remove { WrappedDocumentManager.DocumentBecameCurrent -= value; }
        }

        public event DocumentManagerEventHandler DocumentCreated
        {
            add { WrappedDocumentManager.DocumentCreated += value; }
            remove { WrappedDocumentManager.DocumentCreated -= value; }
        }

        public event DocumentManagerEventHandler DocumentCreateStarted
        {
            add { WrappedDocumentManager.DocumentCreateStarted += value; }
            remove { WrappedDocumentManager.DocumentCreateStarted -= value; }
        }

        public event DocumentManagerEventHandler DocumentCreationCanceled
        {
            add { WrappedDocumentManager.DocumentCreationCanceled += value; }
            remove { WrappedDocumentManager.DocumentCreationCanceled -= value; }
        }

        public event DocumentDestroyedEventHandler DocumentDestroyed
        {
            add { WrappedDocumentManager.DocumentDestroyed += value; }
            remove { WrappedDocumentManager.DocumentDestroyed -= value; }
        }

        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged
        {
            add { WrappedDocumentManager.DocumentLockModeChanged += value; }
            remove { WrappedDocumentManager.DocumentLockModeChanged -= value; }
        }

        public event DocumentLockModeChangeVetoedEventHandler DocumentLockModeChangeVetoed
        {
            add { WrappedDocumentManager.DocumentLockModeChangeVetoed += value; }
            remove { WrappedDocumentManager.DocumentLockModeChangeVetoed -= value; }
        }

        public event DocumentLockModeWillChangeEventHandler DocumentLockModeWillChange
        {
            add { WrappedDocumentManager.DocumentLockModeWillChange += value; }
            remove { WrappedDocumentManager.DocumentLockModeWillChange -= value; }
        }

        public event DocumentManagerEventHandler DocumentToBeActivated
        {
            add { WrappedDocumentManager.DocumentToBeActivated += value; }
            remove { WrappedDocumentManager.DocumentToBeActivated -= value; }
        }

        public event DocumentManagerEventHandler DocumentToBeDeactivated
        {
            add { WrappedDocumentManager.DocumentToBeDeactivated += value; }
            remove { WrappedDocumentManager.DocumentToBeDeactivated -= value; }
        }

        public event DocumentManagerEventHandler DocumentToBeDestroyed
        {
            add { WrappedDocumentManager.DocumentToBeDestroyed += value; }
            remove { WrappedDocumentManager.DocumentToBeDestroyed -= value; }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(System.Array array, int index)
        {
            WrappedDocumentManager.CopyTo(array, index);
            // Same two-step copy as the typed overload, but through Array.GetValue and SetValue. A
            // slot holding anything other than an IDocument or null makes the cast throw
            // InvalidCastException.
            for (int i = index; i < index + Count; ++i)
            {
                array.SetValue(GetDocument((IDocument)array.GetValue(i)), i);
            }
        }

        public int Count
        {
            get
            {
                // Taken from the host. Both CopyTo overloads use it to know how many slots to
                // rewrite.
                return WrappedDocumentManager.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return WrappedDocumentManager.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return WrappedDocumentManager.SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Returns the wrapping Enumerator, so non-generic foreach also receives CfDocument
            // objects.
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// 迭代器Enumerator
        /// </summary>
        public class Enumerator : System.Collections.IEnumerator
        {
            /// <summary>
            /// The manager whose cache maps each element.
            /// </summary>
            private CfDocumentManager Enumerable;
            /// <summary>
            /// The host enumerator that drives the iteration.
            /// </summary>
            private System.Collections.IEnumerator WrappedEnumerator;

            public Enumerator(
                CfDocumentManager theEnumerable,
                System.Collections.IEnumerator theWrappedEnumerator)
            {
                Enumerable = theEnumerable;
                WrappedEnumerator = theWrappedEnumerator;
            }

            #region IEnumerator Members

            public object Current
            {
                get
                {
                    // Maps the host's current document through the shared cache on each read.
                    return Enumerable.GetDocument((IDocument)WrappedEnumerator.Current);
                }
            }

            public bool MoveNext()
            {
                // Position and reset are left entirely to the host enumerator.
                return WrappedEnumerator.MoveNext();
            }

            public void Reset()
            {
                WrappedEnumerator.Reset();
            }

            #endregion
        }
    }
}
