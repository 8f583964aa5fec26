/*
 * Adapts an AutoCAD DBDictionary to IDBDictionary on top of ArxDBObject, which holds the native
 * object. Typed members convert this library's ids and objects to native ones and back, then
 * forward the call. The interface-typed members cast their arguments to the Arx types and reuse
 * those typed members. The non-generic IDictionary and ICollection members forward straight to the
 * native dictionary's own implementations, so they take and return native keys and values rather
 * than wrapped ones.
 */
using System;
using System.Collections;

using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.Interface.DatabaseServices;
using DuplicateRecordCloning = Pelretec.Graphics.Interface.DatabaseServices.DuplicateRecordCloning;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxDBDictionary : ArxDBObject, IDBDictionary
    {
        /// <summary>
        /// Wraps a freshly constructed native DBDictionary.
        /// </summary>
        public ArxDBDictionary()
            : this(new Autodesk.AutoCAD.DatabaseServices.DBDictionary())
        {
        }
        public ArxDBDictionary(Autodesk.AutoCAD.DatabaseServices.DBDictionary wrappee)
            : base(wrappee)
        { }

        public int Count
        {
            get { return WrappedDBDictionary.Count; }
        }

        public DuplicateRecordCloning MergeStyle
        {
            get
            {
                // Enum values are cast by number in both directions, so this library's
                // DuplicateRecordCloning must keep the native member values.
                return (DuplicateRecordCloning)WrappedDBDictionary.MergeStyle;
            }
            set
            {
                WrappedDBDictionary.MergeStyle = (Autodesk.AutoCAD.DatabaseServices.DuplicateRecordCloning)value;
            }
        }
        public bool TreatElementsAsHard
        {
            get { return WrappedDBDictionary.TreatElementsAsHard; }
            set { WrappedDBDictionary.TreatElementsAsHard = value; }
        }

        public object this[string key]
        {
            get
            { 
                // The getter wraps the native entry through ConvertFrom. The setter requires an
                // ArxDBObject and stores its native object; any other type throws
                // InvalidCastException.
                return ConvertFrom(WrappedDBDictionary[key]);
            }
            set { WrappedDBDictionary[key] = ((ArxDBObject)value).WrappedDBObject; }
        }

        public bool Contains(ArxObjectId objId)
        {
            return WrappedDBDictionary.Contains((ObjectId)objId);
        }

        public bool Contains(string entryName)
        {
            return WrappedDBDictionary.Contains(entryName);
        }

        public void CopyTo(System.Collections.DictionaryEntry[] array, int index)
        {
            // Copies all native entries into a scratch array sized to the current count, then
            // writes them into array starting at index, converting each DBDictionaryEntry to a
            // DictionaryEntry. With index 2 and Count 3, array[2], array[3] and array[4] receive
            // temp[0], temp[1] and temp[2]. The target needs at least index + Count slots, or an
            // IndexOutOfRangeException is thrown.
            DBDictionaryEntry[] temp = new DBDictionaryEntry[WrappedDBDictionary.Count];
            WrappedDBDictionary.CopyTo( temp, 0 );
            for (int i = index; i < index + Count; i++)
                array[i] = (System.Collections.DictionaryEntry)temp[i - index];
        }

        public ArxObjectId GetAt(string entryName)
        {
            return (ArxObjectId)WrappedDBDictionary.GetAt(entryName);
        }

        public string NameAt(ArxObjectId objId)
        {
            return WrappedDBDictionary.NameAt((ObjectId)objId);
        }

        public void Remove(ArxObjectId objId)
        {
            WrappedDBDictionary.Remove((ObjectId)objId);
        }

        /// <summary>
        /// Removes by key and returns the removed entry's native id, converted to ArxObjectId.
        /// </summary>
        public ArxObjectId Remove(string key)
        {
            return (ArxObjectId)WrappedDBDictionary.Remove(key);
        }

        public ArxObjectId SetAt(string searchKey, ArxDBObject newValue)
        {
            // Stores the underlying native object under searchKey and returns the resulting id,
            // converted to ArxObjectId.
            return (ArxObjectId)WrappedDBDictionary.SetAt(searchKey, (DBObject)newValue);
        }

        public void SetName(string oldName, string newName)
        {
            WrappedDBDictionary.SetName(oldName, newName);
        }

        /// <summary>
        /// Casts the base class's native object; this holds because both constructors pass a
        /// DBDictionary.
        /// </summary>
        private DBDictionary WrappedDBDictionary
        {
            get { return (DBDictionary)WrappedDBObject; }
        }

        #region IDBDictionary 成员

        /// <summary>
        /// Interface overloads cast IObjectId to ArxObjectId as a reference cast, so an id from
        /// another implementation throws InvalidCastException.
        /// </summary>
        public bool Contains(IObjectId objId)
        {
            return Contains((ArxObjectId)objId);
        }

        IObjectId Pelretec.Graphics.Interface.DatabaseServices.IDBDictionary.GetAt(string entryName)
        {
            return GetAt(entryName);
        }

        public string NameAt(IObjectId objId)
        {
            return NameAt((ArxObjectId)objId);
        }

        public void Remove(IObjectId objId)
        {
            Remove((ArxObjectId)objId);
        }

        IObjectId Pelretec.Graphics.Interface.DatabaseServices.IDBDictionary.Remove(string key)
        {
            return Remove(key);
        }

        public IObjectId SetAt(string searchKey, IDBObject newValue)
        {
            // newValue must be an ArxDBObject, or the cast throws InvalidCastException.
            return SetAt(searchKey, (ArxDBObject)newValue);
        }

        /// <summary>
        /// From here on, the non-generic collection members go to the native dictionary's own
        /// implementation, with no wrapping.
        /// </summary>
        void System.Collections.IDictionary.Add(object key, object value)
        {
            ((System.Collections.IDictionary)WrappedDBDictionary).Add(key, value);
        }

        void System.Collections.IDictionary.Clear()
        {
            ((System.Collections.IDictionary)WrappedDBDictionary).Clear();
        }

        bool System.Collections.IDictionary.Contains(object key)
        {
            return ((System.Collections.IDictionary)WrappedDBDictionary).Contains(key);
        }

        /// <summary>
        /// Returns the native enumerator, so the entries it yields are native types, not Arx
        /// wrappers.
        /// </summary>
        public System.Collections.IDictionaryEnumerator GetEnumerator()
        {
            return ((System.Collections.IDictionary)WrappedDBDictionary).GetEnumerator();
        }

        bool System.Collections.IDictionary.IsFixedSize
        {
            get { return ((System.Collections.IDictionary)WrappedDBDictionary).IsFixedSize; }
        }

        bool System.Collections.IDictionary.IsReadOnly
        {
            get { return ((System.Collections.IDictionary)WrappedDBDictionary).IsReadOnly; }
        }

        System.Collections.ICollection System.Collections.IDictionary.Keys
        {
            get { return ((System.Collections.IDictionary)WrappedDBDictionary).Keys; }
        }

        void System.Collections.IDictionary.Remove(object key)
        {
            ((System.Collections.IDictionary)WrappedDBDictionary).Remove(key);
        }

        System.Collections.ICollection System.Collections.IDictionary.Values
        {
            get { return ((System.Collections.IDictionary)WrappedDBDictionary).Values; }
        }

        /// <summary>
        /// Unlike the string indexer, this indexer neither wraps nor unwraps values.
        /// </summary>
        object System.Collections.IDictionary.this[object key]
        {
            get
            {
                return ((System.Collections.IDictionary)WrappedDBDictionary)[key];
            }
            set
            {
                ((System.Collections.IDictionary)WrappedDBDictionary)[key] = value;
            }
        }

        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            ((System.Collections.ICollection)WrappedDBDictionary).CopyTo(array, index);
        }

        int System.Collections.ICollection.Count
        {
            get { return ((System.Collections.ICollection)WrappedDBDictionary).Count; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return ((System.Collections.ICollection)WrappedDBDictionary).IsSynchronized; }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get { return ((System.Collections.ICollection)WrappedDBDictionary).SyncRoot; }
        }


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)WrappedDBDictionary).GetEnumerator();
        }

        #endregion
    }
}
