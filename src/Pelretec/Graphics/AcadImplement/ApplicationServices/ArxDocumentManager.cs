/*
 * Presents the host CAD application's document collection through the program's own
 * document-manager interface, handing out one cached wrapper object for each host document. Every
 * lookup path ends in the cached GetDocument overload: the active-document accessor, Add, Open,
 * CopyTo, the enumerator and the event bridges. The dictionary behind it is the only state these
 * members share. Each public event keeps its own local subscriber list and hooks the matching host
 * event only while that list is non-empty. The bridge handler then re-raises the host event with
 * this manager as sender and wrapped documents in the arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.AcadImplement.ApplicationServices
{
    /// <summary>
    /// 基于ObjectARX开发实现的文档管理器
    /// </summary>
    public class ArxDocumentManager : IDocumentManager, ICollection, IEnumerable
    {
        /// <summary>
        /// 文档管理器对象的本地唯一实例
        /// </summary>
        public static readonly ArxDocumentManager Instance = new ArxDocumentManager(Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager);

        /// <summary>
        /// 关联ObjectARX的文档管理集合对象
        /// </summary>
        private Autodesk.AutoCAD.ApplicationServices.DocumentCollection m_WrappedDocumentManager;

        /// <summary>
        /// 获取关联ObjectARX的文档集合对象
        /// </summary>
        private Autodesk.AutoCAD.ApplicationServices.DocumentCollection WrappedDocumentManager
        {
            // The host collection is fixed at construction. Every member below forwards to this
            // one object, so all wrappers, counts and event subscriptions belong to that host
            // collection.
            get { return m_WrappedDocumentManager; }
        }

        /// <summary>
        /// 文档管理类的内部构造函数
        /// </summary>
        /// <param name="theWrappedDocumentManager">ObjectARX的文档管理器对象实例</param>
        internal ArxDocumentManager(Autodesk.AutoCAD.ApplicationServices.DocumentCollection theWrappedDocumentManager)
        {
            // Only assembly code can build a manager, and each instance keeps its own wrapper
            // cache. Two managers over the same host collection would therefore hand out different
            // wrapper objects for one drawing. The public Instance field is built from the host's
            // application-wide collection when the type is first initialized, so that collection
            // must be reachable at that moment.
            m_WrappedDocumentManager = theWrappedDocumentManager;
        }

        #region IDocumentManager Members

        /// <summary>
        /// 获取当前图形对象
        /// </summary>
        public ArxDocument ActiveDocument
        {
            get
            {
                // When no drawing is active the host property yields null. The null check in the
                // cached GetDocument turns that into a null result instead of a new wrapper.
                return GetDocument(WrappedDocumentManager.MdiActiveDocument);
            }
            set
            {
                // The setter hands the host the host document stored inside the wrapper, so the
                // host sees the same object it gave out; the wrapper cache is not touched here.
                WrappedDocumentManager.MdiActiveDocument = value.WrappedDocument;
            }
        }
        /// <summary>
        /// 建立新的图形
        /// </summary>
        /// <param name="templateFileName">样板文件名</param>
        /// <returns>新建的图形文档对象</returns>
        public ArxDocument Add(string templateFileName)
        {
            // The host creates the drawing from the template and the result goes through the
            // cache. Whichever of this call and a creation event reaches the cache first builds
            // the wrapper, and the other gets the same object.
            return GetDocument(WrappedDocumentManager.Add(templateFileName));
        }


        /// <summary>
        /// Resolves the drawing that owns a database by unwrapping it to the host database and
        /// asking the host collection. The host document found is then mapped through the cache,
        /// and a null host result comes back as null.
        /// </summary>
        public ArxDocument GetDocument(Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDatabase db)
        {
            return GetDocument(WrappedDocumentManager.GetDocument(db.WrappedDatabase));
        }
        /// <summary>
        /// 返回图形列表
        /// </summary>
        /// <returns>枚举器类型</returns>
        public Enumerator GetEnumerator()
        {
            // The enumerator walks the live host collection and converts each item only when it is
            // read. Wrappers are therefore created lazily for drawings reached during iteration
            // and come from the same cache as every other lookup.
            return new Enumerator(this, WrappedDocumentManager.GetEnumerator());
        }

        /// <summary>
        /// 打开图形
        /// </summary>
        /// <param name="fileName">要打开的图形文件名</param>
        /// <returns>打开的图形文档对象</returns>
        public ArxDocument Open(string fileName)
        {
            // Opens through the host and maps the returned host document through the cache, so
            // opening a drawing that already has a wrapper returns that existing wrapper.
            return GetDocument(WrappedDocumentManager.Open(fileName));
        }

        /// <summary>
        /// 打开图形
        /// </summary>
        /// <param name="fileName">要打开的图形文件名</param>
        /// <param name="forReadOnly">是否只读</param>
        /// <returns>打开的图形文档对象</returns>
        public ArxDocument Open(string fileName, bool forReadOnly)
        {
            // The read-only flag reaches the host unchanged; the result is cached exactly as in
            // the single-argument overload.
            return GetDocument(WrappedDocumentManager.Open(fileName, forReadOnly));
        }

        /// <summary>
        /// 打开图形
        /// </summary>
        /// <param name="fileName">要打开的图形文件名</param>
        /// <param name="forReadOnly">是否只读</param>
        /// <param name="password">密码</param>
        /// <returns>打开的图形文档对象</returns>
        public ArxDocument Open(string fileName, bool forReadOnly, string password)
        {
            // The password and read-only flag are both forwarded to the host as given, and the
            // opened host document is wrapped through the cache.
            return GetDocument(WrappedDocumentManager.Open(fileName, forReadOnly, password));
        }
        #endregion

        /// <summary>
        /// Central mapping from host documents to wrappers. Every member that returns or raises a
        /// document goes through here, which keeps exactly one wrapper per host document per
        /// manager, so reference comparisons between wrappers from different calls hold.
        /// </summary>
        public ArxDocument GetDocument(Autodesk.AutoCAD.ApplicationServices.Document aWrappedDocument)
        {
            // Dictionary keys cannot be null, so without this check a null host document, such as
            // no active drawing, would make TryGetValue throw ArgumentNullException.
            if (aWrappedDocument == null)
            {
                return null;
            }
            ArxDocument document;

            // For example, the first call for host drawing A finds nothing and falls through to
            // build wrapper W. A second call for A lands here and returns W itself, not a copy.
            if (Documents.TryGetValue(aWrappedDocument, out document))
            {
                return document;
            }

            // A wrapper is built only on a cache miss, so construction cost is paid once per host
            // document.
            document = new ArxDocument(aWrappedDocument);
            // Nothing in this class removes entries, so every later lookup of the same host
            // document returns this wrapper.
            Documents[aWrappedDocument] = document;
            return document;
        }

        /// <summary>
        /// Keyed by the host document object and shared by the accessors, Add, Open, CopyTo, the
        /// enumerator and all event bridges. It is the only place wrappers are remembered.
        /// </summary>
        private Dictionary<Autodesk.AutoCAD.ApplicationServices.Document, ArxDocument> Documents = new Dictionary<Autodesk.AutoCAD.ApplicationServices.Document, ArxDocument>();

        #region IDocumentManager Members

        /// <summary>
        /// Explicit interface member: the getter returns the typed wrapper as an IDocument, and the
        /// setter narrows back to the typed property.
        /// </summary>
        IDocument IDocumentManager.ActiveDocument
        {
            get
            {
                return ActiveDocument;
            }
            set
            {
                // Any IDocument that is not an ArxDocument becomes null here before the typed
                // setter runs.
                ActiveDocument = value as ArxDocument;
            }
        }

        public bool DocumentActivationEnabled
        {
            get
            {
                // Read live from the host on each access; this class stores no copy of the flag.
                return WrappedDocumentManager.DocumentActivationEnabled;
            }
            set
            {
                // Written straight to the host, so the change applies to the whole host
                // collection, not only to code using this manager.
                WrappedDocumentManager.DocumentActivationEnabled = value;
            }
        }

        public bool IsApplicationContext
        {
            get
            {
                // Queried from the host every time, so the answer reflects the context of the
                // calling code at that moment.
                return WrappedDocumentManager.IsApplicationContext;
            }
        }
        /// <summary>
        /// Local subscriber list. Null means there are no subscribers, and it also means the bridge
        /// handler is not attached to the host event.
        /// </summary>
        private DocumentManagerEventHandler m_DocumentActivated;

        public event DocumentManagerEventHandler DocumentActivated
        {
            add
            {
                // The host event is hooked only when the first subscriber arrives, so the bridge
                // is attached at most once however many subscribers join. Without this null check
                // each add would attach the bridge again, and subscribers would run several times
                // per host event.
                if (m_DocumentActivated == null)
                {
                    WrappedDocumentManager.DocumentActivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentActivated);
                }
                m_DocumentActivated += value;
            }
            remove
            {
                // Delegate.RemoveAll strips every occurrence of the given invocation list. A
                // handler added twice is therefore removed entirely by one removal, unlike the
                // minus operator, which drops only the last occurrence.
                m_DocumentActivated = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentActivated, value);
                if (m_DocumentActivated == null)
                {
                    // The bridge is detached once the list is empty. A new delegate over the same
                    // target and method compares equal to the one attached earlier, so the host
                    // removes that subscription.
                    WrappedDocumentManager.DocumentActivated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentActivated);
                }
            }
        }

        private void WrappedDocumentManager_DocumentActivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentActivated != null)
            {
                // The sender becomes this manager and the host document is mapped through the
                // cache. DynamicInvoke calls each subscriber late-bound, so an exception thrown by
                // a subscriber arrives wrapped in TargetInvocationException.
                m_DocumentActivated.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        /// <summary>
        /// Same lazy attach and detach scheme as above, but for the host flag that reports whether
        /// document activation is switched on or off.
        /// </summary>
        private DocumentActivationChangedEventHandler m_DocumentActivationChanged;

        public event DocumentActivationChangedEventHandler DocumentActivationChanged
        {
            add
            {
                if (m_DocumentActivationChanged == null)
                {
                    WrappedDocumentManager.DocumentActivationChanged += new Autodesk.AutoCAD.ApplicationServices.DocumentActivationChangedEventHandler(WrappedDocumentManager_DocumentActivationChanged);
                }
                m_DocumentActivationChanged += value;
            }
            remove
            {
                m_DocumentActivationChanged = (DocumentActivationChangedEventHandler)Delegate.RemoveAll(m_DocumentActivationChanged, value);
                if (m_DocumentActivationChanged == null)
                {
                    WrappedDocumentManager.DocumentActivationChanged -= new Autodesk.AutoCAD.ApplicationServices.DocumentActivationChangedEventHandler(WrappedDocumentManager_DocumentActivationChanged);
                }
            }
        }

        private void WrappedDocumentManager_DocumentActivationChanged(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentActivationChangedEventArgs e)
        {
            if (m_DocumentActivationChanged != null)
            {
                // Only the new boolean state is forwarded; no document is looked up, so the
                // wrapper cache is not touched.
                m_DocumentActivationChanged.DynamicInvoke(this, new DocumentActivationChangedEventArgs(e.NewValue));
            }
        }
        private DocumentManagerEventHandler m_DocumentBecameCurrent;

        public event DocumentManagerEventHandler DocumentBecameCurrent
        {
            add
            {
                if (m_DocumentBecameCurrent == null)
                {
                    WrappedDocumentManager.DocumentBecameCurrent += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentBecameCurrent);
                }
                m_DocumentBecameCurrent += value;
            }
            remove
            {
                m_DocumentBecameCurrent = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentBecameCurrent, value);
                if (m_DocumentBecameCurrent == null)
                {
                    WrappedDocumentManager.DocumentBecameCurrent -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentBecameCurrent);
                }
            }
        }

        private void WrappedDocumentManager_DocumentBecameCurrent(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentBecameCurrent != null)
            {
                // This bridge resolves the wrapper through the same cache as ActiveDocument, so a
                // subscriber comparing the two by reference sees the same object.
                m_DocumentBecameCurrent.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        private DocumentManagerEventHandler m_DocumentCreated;

        public event DocumentManagerEventHandler DocumentCreated
        {
            add
            {
                if (m_DocumentCreated == null)
                {
                    WrappedDocumentManager.DocumentCreated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentCreated);
                }
                m_DocumentCreated += value;
            }
            remove
            {
                m_DocumentCreated = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentCreated, value);
                if (m_DocumentCreated == null)
                {
                    WrappedDocumentManager.DocumentCreated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentCreated);
                }
            }
        }

        private void WrappedDocumentManager_DocumentCreated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentCreated != null)
            {
                // A drawing created through Add or Open reaches this bridge through the same
                // cache, so subscribers receive the wrapper that the creating call returns.
                m_DocumentCreated.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        private DocumentManagerEventHandler m_DocumentCreateStarted;

        public event DocumentManagerEventHandler DocumentCreateStarted
        {
            add
            {
                if (m_DocumentCreateStarted == null)
                {
                    WrappedDocumentManager.DocumentCreateStarted += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentCreateStarted);
                }
                m_DocumentCreateStarted += value;
            }
            remove
            {
                m_DocumentCreateStarted = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentCreateStarted, value);
                if (m_DocumentCreateStarted == null)
                {
                    WrappedDocumentManager.DocumentCreateStarted -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentCreateStarted);
                }
            }
        }

        private void WrappedDocumentManager_DocumentCreateStarted(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentCreateStarted != null)
            {
                // If the host supplies a null document at this stage, the cached lookup returns
                // null and subscribers get arguments carrying null.
                m_DocumentCreateStarted.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        private DocumentManagerEventHandler m_DocumentCreationCanceled;

        public event DocumentManagerEventHandler DocumentCreationCanceled
        {
            add
            {
                if (m_DocumentCreationCanceled == null)
                {
                    WrappedDocumentManager.DocumentCreationCanceled += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentCreationCanceled);
                }
                m_DocumentCreationCanceled += value;
            }
            remove
            {
                m_DocumentCreationCanceled = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentCreationCanceled, value);
                if (m_DocumentCreationCanceled == null)
                {
                    WrappedDocumentManager.DocumentCreationCanceled -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentCreationCanceled);
                }
            }
        }

        private void WrappedDocumentManager_DocumentCreationCanceled(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentCreationCanceled != null)
            {
                // A wrapper is looked up, and created and cached if new, even for a drawing whose
                // creation was canceled.
                m_DocumentCreationCanceled.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        private DocumentDestroyedEventHandler m_DocumentDestroyed;

        public event DocumentDestroyedEventHandler DocumentDestroyed
        {
            add
            {
                if (m_DocumentDestroyed == null)
                {
                    WrappedDocumentManager.DocumentDestroyed += new Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventHandler(WrappedDocumentManager_DocumentDestroyed);
                }
                m_DocumentDestroyed += value;
            }
            remove
            {
                m_DocumentDestroyed = (DocumentDestroyedEventHandler)Delegate.RemoveAll(m_DocumentDestroyed, value);
                if (m_DocumentDestroyed == null)
                {
                    WrappedDocumentManager.DocumentDestroyed -= new Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventHandler(WrappedDocumentManager_DocumentDestroyed);
                }
            }
        }

        private void WrappedDocumentManager_DocumentDestroyed(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventArgs e)
        {
            if (m_DocumentDestroyed != null)
            {
                // Only the file name is forwarded. No wrapper is looked up or created, so
                // subscribers cannot reach the wrapper object from these arguments.
                m_DocumentDestroyed.DynamicInvoke(this, new DocumentDestroyedEventArgs(e.FileName));
            }
        }
        private DocumentLockModeChangedEventHandler m_DocumentLockModeChanged;

        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged
        {
            add
            {
                if (m_DocumentLockModeChanged == null)
                {
                    WrappedDocumentManager.DocumentLockModeChanged += new Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangedEventHandler(WrappedDocumentManager_DocumentLockModeChanged);
                }
                m_DocumentLockModeChanged += value;
            }
            remove
            {
                m_DocumentLockModeChanged = (DocumentLockModeChangedEventHandler)Delegate.RemoveAll(m_DocumentLockModeChanged, value);
                if (m_DocumentLockModeChanged == null)
                {
                    WrappedDocumentManager.DocumentLockModeChanged -= new Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangedEventHandler(WrappedDocumentManager_DocumentLockModeChanged);
                }
            }
        }

        private void WrappedDocumentManager_DocumentLockModeChanged(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangedEventArgs e)
        {
            if (m_DocumentLockModeChanged != null)
            {
                // This bridge and the will-change bridge call the delegate directly rather than
                // through DynamicInvoke, so a subscriber's exception propagates unwrapped. The
                // enum casts map by numeric value only, so each DocumentLockMode member must carry
                // the same number as its host counterpart.
                m_DocumentLockModeChanged(this, new DocumentLockModeChangedEventArgs(GetDocument(e.Document), e.GlobalCommandName, (DocumentLockMode)e.CurrentMode, (DocumentLockMode)e.MyCurrentMode, (DocumentLockMode)e.MyPreviousMode));
            }
        }
        private DocumentLockModeChangeVetoedEventHandler m_DocumentLockModeChangeVetoed;

        public event DocumentLockModeChangeVetoedEventHandler DocumentLockModeChangeVetoed
        {
            add
            {
                if (m_DocumentLockModeChangeVetoed == null)
                {
                    WrappedDocumentManager.DocumentLockModeChangeVetoed += new Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangeVetoedEventHandler(WrappedDocumentManager_DocumentLockModeChangeVetoed);
                }
                m_DocumentLockModeChangeVetoed += value;
            }
            remove
            {
                m_DocumentLockModeChangeVetoed = (DocumentLockModeChangeVetoedEventHandler)Delegate.RemoveAll(m_DocumentLockModeChangeVetoed, value);
                if (m_DocumentLockModeChangeVetoed == null)
                {
                    WrappedDocumentManager.DocumentLockModeChangeVetoed -= new Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangeVetoedEventHandler(WrappedDocumentManager_DocumentLockModeChangeVetoed);
                }
            }
        }

        private void WrappedDocumentManager_DocumentLockModeChangeVetoed(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentLockModeChangeVetoedEventArgs e)
        {
            if (m_DocumentLockModeChangeVetoed != null)
            {
                // A vetoed change carries only the document and the command name; no lock modes
                // are forwarded.
                m_DocumentLockModeChangeVetoed.DynamicInvoke(this, new DocumentLockModeChangeVetoedEventArgs(GetDocument(e.Document), e.GlobalCommandName));
            }
        }
        private DocumentLockModeWillChangeEventHandler m_DocumentLockModeWillChange;

        public event DocumentLockModeWillChangeEventHandler DocumentLockModeWillChange
        {
            add
            {
                if (m_DocumentLockModeWillChange == null)
                {
                    WrappedDocumentManager.DocumentLockModeWillChange += new Autodesk.AutoCAD.ApplicationServices.DocumentLockModeWillChangeEventHandler(WrappedDocumentManager_DocumentLockModeWillChange);
                }
                m_DocumentLockModeWillChange += value;
            }
            remove
            {
                m_DocumentLockModeWillChange = (DocumentLockModeWillChangeEventHandler)Delegate.RemoveAll(m_DocumentLockModeWillChange, value);
                if (m_DocumentLockModeWillChange == null)
                {
                    WrappedDocumentManager.DocumentLockModeWillChange -= new Autodesk.AutoCAD.ApplicationServices.DocumentLockModeWillChangeEventHandler(WrappedDocumentManager_DocumentLockModeWillChange);
                }
            }
        }

        private void WrappedDocumentManager_DocumentLockModeWillChange(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentLockModeWillChangeEventArgs e)
        {
            if (m_DocumentLockModeWillChange != null)
            {
                // Carries the requested new mode where the changed event carries the previous one.
                // The same numeric-value cast rule applies to all three modes.
                m_DocumentLockModeWillChange(this, new DocumentLockModeWillChangeEventArgs(GetDocument(e.Document), e.GlobalCommandName, (DocumentLockMode)e.CurrentMode, (DocumentLockMode)e.MyCurrentMode, (DocumentLockMode)e.MyNewMode));
            }
        }
        private DocumentManagerEventHandler m_DocumentToBeActivated;

        public event DocumentManagerEventHandler DocumentToBeActivated
        {
            add
            {
                if (m_DocumentToBeActivated == null)
                {
                    WrappedDocumentManager.DocumentToBeActivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentToBeActivated);
                }
                m_DocumentToBeActivated += value;
            }
            remove
            {
                m_DocumentToBeActivated = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentToBeActivated, value);
                if (m_DocumentToBeActivated == null)
                {
                    WrappedDocumentManager.DocumentToBeActivated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentToBeActivated);
                }
            }
        }

        private void WrappedDocumentManager_DocumentToBeActivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentToBeActivated != null)
            {
                // Activation bridges resolve documents through the cache, so the wrapper seen here
                // matches the one ActiveDocument returns once the switch completes.
                m_DocumentToBeActivated.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        private DocumentManagerEventHandler m_DocumentToBeDeactivated;

        public event DocumentManagerEventHandler DocumentToBeDeactivated
        {
            add
            {
                if (m_DocumentToBeDeactivated == null)
                {
                    WrappedDocumentManager.DocumentToBeDeactivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentToBeDeactivated);
                }
                m_DocumentToBeDeactivated += value;
            }
            remove
            {
                m_DocumentToBeDeactivated = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentToBeDeactivated, value);
                if (m_DocumentToBeDeactivated == null)
                {
                    WrappedDocumentManager.DocumentToBeDeactivated -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentToBeDeactivated);
                }
            }
        }

        private void WrappedDocumentManager_DocumentToBeDeactivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentToBeDeactivated != null)
            {
                // The drawing losing activation is mapped through the cache just like the one
                // gaining it, so both ends of a switch yield stable wrappers.
                m_DocumentToBeDeactivated.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }
        private DocumentManagerEventHandler m_DocumentToBeDestroyed;

        public event DocumentManagerEventHandler DocumentToBeDestroyed
        {
            add
            {
                if (m_DocumentToBeDestroyed == null)
                {
                    WrappedDocumentManager.DocumentToBeDestroyed += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentToBeDestroyed);
                }
                m_DocumentToBeDestroyed += value;
            }
            remove
            {
                m_DocumentToBeDestroyed = (DocumentManagerEventHandler)Delegate.RemoveAll(m_DocumentToBeDestroyed, value);
                if (m_DocumentToBeDestroyed == null)
                {
                    WrappedDocumentManager.DocumentToBeDestroyed -= new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(WrappedDocumentManager_DocumentToBeDestroyed);
                }
            }
        }

        private void WrappedDocumentManager_DocumentToBeDestroyed(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            if (m_DocumentToBeDestroyed != null)
            {
                // Of the two close-related events in this class, only this one resolves a wrapper;
                // DocumentDestroyed forwards only a file name.
                m_DocumentToBeDestroyed.DynamicInvoke(this, new DocumentManagerEventArgs(GetDocument(e.Document)));
            }
        }

        IDocument IDocumentManager.Add(string templateFileName)
        {
            // Explicit interface member that returns the typed result of Add as an IDocument.
            return Add(templateFileName);
        }

        public void CloseAll()
        {
            // Closing is performed entirely by the host; the wrapper cache is left as it is.
            WrappedDocumentManager.CloseAll();
        }


        public void CopyTo(ArxDocument[] array, int index)
        {
            // The temporary array is sized from the host's live count, so the host fills it from
            // slot zero with every open drawing.
            Autodesk.AutoCAD.ApplicationServices.Document[] temp = new Autodesk.AutoCAD.ApplicationServices.Document[Count];
            WrappedDocumentManager.CopyTo(temp, 0);
            for (int i = 0; i < Count; i++)
            {
                // For example, Count 3 and index 2 fill array[2], array[3] and array[4], so the
                // array needs a length of at least 5. A shorter array throws
                // IndexOutOfRangeException partway, after the earlier slots are already written.
                array[index + i] = GetDocument(temp[i]);
            }
        }


        /// <summary>
        /// The callback's signature must match the host callback type for the delegate construction
        /// to compile. The data object reaches the callback unchanged.
        /// </summary>
        public void ExecuteInApplicationContext(ExecuteInApplicationContextCallback callback, object data)
        {
            // The callback is wrapped in a host delegate that forwards the data to it.
            WrappedDocumentManager.ExecuteInApplicationContext(new Autodesk.AutoCAD.ApplicationServices.ExecuteInApplicationContextCallback(callback), data);
        }
        /// <summary>
        /// Same copy as the typed overload; the wrappers are stored into an IDocument array with
        /// the same index and length rules.
        /// </summary>
        public void CopyTo(IDocument[] array, int index)
        {
            Autodesk.AutoCAD.ApplicationServices.Document[] temp = new Autodesk.AutoCAD.ApplicationServices.Document[Count];
            WrappedDocumentManager.CopyTo(temp, 0);
            for (int i = 0; i < Count; i++)
            {
                array[index + i] = GetDocument(temp[i]);
            }
        }

        IDocument IDocumentManager.GetDocument(IDatabase db)
        {
            // A database that is not an ArxDatabase becomes null here before the typed overload
            // runs.
            return GetDocument(db as Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDatabase);
        }

        IDocument IDocumentManager.Open(string fileName)
        {
            // Explicit interface members forward to the typed Open overloads, so interface callers
            // get the same cached wrappers.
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

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Count
        {
            // This is the host's live drawing count, not the number of cached wrappers.
            get { return WrappedDocumentManager.Count; }
        }

        public bool IsSynchronized
        {
            // Reports the host collection's synchronization state through its ICollection view.
            get { return ((ICollection)WrappedDocumentManager).IsSynchronized; }
        }

        public object SyncRoot
        {
            // Locking on this object locks on the host collection's own sync root, so code that
            // locks through this manager and code that locks the host collection share one lock.
            get { return ((ICollection)WrappedDocumentManager).SyncRoot; }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration returns the same wrapping Enumerator, so a foreach over the
            // ICollection view also yields wrappers, not host documents.
            return GetEnumerator();
        }

        #endregion
        #region Enumerator

        /// <summary>
        /// Adapts the host enumerator so each item is converted to a wrapper on read. Position and
        /// iteration rules stay those of the host enumerator.
        /// </summary>
        public class Enumerator : IEnumerator
        {
            /// <summary>
            /// The manager whose cache converts the items, so wrappers seen during iteration match
            /// those from other lookups.
            /// </summary>
            private ArxDocumentManager Enumerable;

            public Enumerator(ArxDocumentManager theEnumerable, IEnumerator theWrappedEnumerator)
            {
                Enumerable = theEnumerable;
                WrappedEnumerator = theWrappedEnumerator;
            }

            private IEnumerator WrappedEnumerator;

            public object Current
            {
                get
                {
                    // Each read of Current converts again, but the cache makes repeated reads
                    // return the same wrapper. An item that is not a host Document makes the cast
                    // throw InvalidCastException.
                    return Enumerable.GetDocument((Autodesk.AutoCAD.ApplicationServices.Document)WrappedEnumerator.Current);
                }
            }

            public bool MoveNext()
            {
                // Advancing is left to the host enumerator, which holds the only position state.
                return WrappedEnumerator.MoveNext();
            }

            public void Reset()
            {
                // Reset behaves exactly as the host enumerator's Reset does.
                WrappedEnumerator.Reset();
            }
        }
        #endregion
    }


}
