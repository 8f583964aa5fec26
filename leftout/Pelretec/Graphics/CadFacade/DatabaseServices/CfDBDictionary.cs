/*
 * Exposes an engine dictionary of database objects through the facade's IDBDictionary interface,
 * which also brings in the non-generic IDictionary, ICollection and IEnumerable members. The
 * constructors either ask the application's object factory for a new engine dictionary or wrap an
 * existing engine dictionary or object id. Every public or interface member other than the
 * IDBObject overload of SetAt opens a CfDBObjectAccessor on this instance in read or write mode.
 * It then forwards one call to the wrapped dictionary inside the using block, and the accessor is
 * released when the block ends, even if the call throws. Only SetAt does more than forward: it
 * also hands the stored facade object over to the database.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfDBDictionary : CfDBObject, IDBDictionary
    {
        /// <summary>
        /// Builds a new engine dictionary through the application-wide object factory and hands it
        /// to the wrapping constructor below.
        /// </summary>
        public CfDBDictionary()
            : this(Application.Instance.DBObjectFactory.CreateDictionary())
        {
        }

        /// <summary>
        /// Wraps an engine dictionary the caller already holds.
        /// </summary>
        public CfDBDictionary(IDBDictionary wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Refers to the dictionary by its object id; the members below touch the dictionary only
        /// inside an accessor's using block.
        /// </summary>
        public CfDBDictionary(IObjectId wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Stores a facade object in the dictionary and makes it database resident. Inside one
        /// write scope the engine dictionary stores the facade's wrapped engine object under
        /// searchKey and returns an id, which becomes the facade's InternalId. The accessor then
        /// registers the facade as a newly created database-resident object, and only after that is
        /// WrappedDBObject cleared. The result is read back through newValue.Id once InternalId has
        /// been set.
        /// </summary>
        public IObjectId SetAt(string searchKey, CfDBObject newValue)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                // A null newValue throws NullReferenceException while newValue.WrappedDBObject is
                // evaluated as the argument, before the engine dictionary is called.
                newValue.InternalId = WrappedDBDictionary.SetAt(searchKey, newValue.WrappedDBObject);
                accessor.AddNewlyCreatedDatabaseResidentObject(newValue, true);
                // Cleared last, after the id is assigned and the facade registered; from here on
                // the facade keeps the id and no direct engine object.
                newValue.WrappedDBObject = null;
                return newValue.Id;
            }
        }

        /// <summary>
        /// Hard cast of the base wrapper's object, so a wrapped object that is not an IDBDictionary
        /// throws InvalidCastException on first use, while a null object casts to null. Every use
        /// below sits inside an accessor's using block.
        /// </summary>
        private IDBDictionary WrappedDBDictionary
        {
            get
            {
                return (IDBDictionary)WrappedDBObject;
            }
        }

        /// <summary>
        /// Each read opens its own read-mode accessor, so two properties read one after the other
        /// use two separate access scopes.
        /// </summary>
        public int Count
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.Count;
                }
            }
        }

        /// <summary>
        /// The getter opens the dictionary for read and the setter for write; the value passes
        /// through unchanged in both directions.
        /// </summary>
        public DuplicateRecordCloning MergeStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.MergeStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
                {
                    WrappedDBDictionary.MergeStyle = value;
                }
            }
        }

        public bool TreatElementsAsHard
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.TreatElementsAsHard;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
                {
                    WrappedDBDictionary.TreatElementsAsHard = value;
                }
            }
        }

        /// <summary>
        /// String-keyed indexer with the same read and write split; the explicit IDictionary
        /// indexer further down forwards object keys in the same way.
        /// </summary>
        public object this[string key]
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary[key];
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
                {
                    WrappedDBDictionary[key] = value;
                }
            }
        }

        /// <summary>
        /// Lookup by object id; the overload below looks up by entry name, and both return the
        /// engine's answer unchanged.
        /// </summary>
        public bool Contains(IObjectId objId)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.Contains(objId);
            }
        }

        public bool Contains(string entryName)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.Contains(entryName);
            }
        }

        public void CopyTo(System.Collections.DictionaryEntry[] array, int index)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                WrappedDBDictionary.CopyTo(array, index);
            }
        }

        /// <summary>
        /// GetAt and NameAt are inverse lookups, name to id and id to name, each in its own read
        /// scope.
        /// </summary>
        public IObjectId GetAt(string entryName)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.GetAt(entryName);
            }
        }

        public string NameAt(IObjectId objId)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.NameAt(objId);
            }
        }

        /// <summary>
        /// Removal by id returns nothing, while the string overload below returns whatever
        /// IObjectId the engine's Remove(string) yields.
        /// </summary>
        public void Remove(IObjectId objId)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                WrappedDBDictionary.Remove(objId);
            }
        }

        public IObjectId Remove(string key)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                return WrappedDBDictionary.Remove(key);
            }
        }

        /// <summary>
        /// Narrows with as, so an IDBObject that is not a CfDBObject arrives as null and the SetAt
        /// above throws NullReferenceException before the engine dictionary is called.
        /// </summary>
        public IObjectId SetAt(string searchKey, IDBObject newValue)
        {
            return SetAt(searchKey, newValue as CfDBObject);
        }

        /// <summary>
        /// Renaming changes the dictionary, so it runs in a write scope.
        /// </summary>
        public void SetName(string oldName, string newName)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                WrappedDBDictionary.SetName(oldName, newName);
            }
        }

        /// <summary>
        /// The explicit IDictionary members are visible only through a cast to that interface; each
        /// opens a write scope if it changes the dictionary and a read scope otherwise.
        /// </summary>
        void System.Collections.IDictionary.Add(object key, object value)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                WrappedDBDictionary.Add(key, value);
            }
        }

        void System.Collections.IDictionary.Clear()
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                WrappedDBDictionary.Clear();
            }
        }

        bool System.Collections.IDictionary.Contains(object key)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.Contains(key);
            }
        }

        /// <summary>
        /// Public, and it also serves as the IDictionary enumerator; the non-generic IEnumerable
        /// version at the end returns the same engine enumerator.
        /// </summary>
        public System.Collections.IDictionaryEnumerator GetEnumerator()
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.GetEnumerator();
            }
        }

        bool System.Collections.IDictionary.IsFixedSize
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.IsFixedSize;
                }
            }
        }

        bool System.Collections.IDictionary.IsReadOnly
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.IsReadOnly;
                }
            }
        }

        System.Collections.ICollection System.Collections.IDictionary.Keys
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.Keys;
                }
            }
        }

        void System.Collections.IDictionary.Remove(object key)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                WrappedDBDictionary.Remove(key);
            }
        }

        System.Collections.ICollection System.Collections.IDictionary.Values
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.Values;
                }
            }
        }

        object System.Collections.IDictionary.this[object key]
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary[key];
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
                {
                    WrappedDBDictionary[key] = value;
                }
            }
        }

        /// <summary>
        /// Opens a write scope, while the typed CopyTo above opens a read scope; both pass array
        /// and index straight to the engine.
        /// </summary>
        void System.Collections.ICollection.CopyTo(System.Array array, int index)
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForWrite))
            {
                WrappedDBDictionary.CopyTo(array, index);
            }
        }

        /// <summary>
        /// IsSynchronized and SyncRoot report the engine dictionary's values, not any state of the
        /// facade itself.
        /// </summary>
        bool System.Collections.ICollection.IsSynchronized
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.IsSynchronized;
                }
            }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get
            {
                using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
                {
                    return WrappedDBDictionary.SyncRoot;
                }
            }
        }

        /// <summary>
        /// Reached when the dictionary is used as a plain IEnumerable; it forwards to the engine's
        /// GetEnumerator like the public method.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            using (CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.kForRead))
            {
                return WrappedDBDictionary.GetEnumerator();
            }
        }
    }
}
