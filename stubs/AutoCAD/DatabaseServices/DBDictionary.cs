// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBDictionary):
// objects of a database by name (case-insensitive).
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBDictionary : DBObject, IDictionary
    {
        Dictionary<string, ObjectId> m_entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public DBDictionary() { }

        public int Count { get { return m_entries.Count; } }

        public bool Contains(string key) { return m_entries.ContainsKey(key); }

        public ObjectId GetAt(string key)
        {
            ObjectId id;
            if (!m_entries.TryGetValue(key, out id))
                throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
            return id;
        }

        /// <summary>Puts the object into the dictionary's database under the key, replacing an entry of that key.</summary>
        public ObjectId SetAt(string key, DBObject value)
        {
            // SetAt, Remove and SetName in this stub never check that the dictionary is open for
            // write, unlike AutoCAD, which throws eNotOpenForWrite when a dictionary opened for
            // read is changed.
            if (Database == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "dictionary is not in a database");
            Database.TransactionManager.Changing(this);
            ObjectId id = value.IsNewObject ? value.AddToDatabase(Database, ObjectId) : value.ObjectId;
            m_entries[key] = id;
            return id;
        }

        /// <summary>The object of the entry under the key (opened for read); setting puts the object under the key.</summary>
        public DBObject this[string key]
        {
            get { return GetAt(key).GetObject(OpenMode.ForRead); }
            set { SetAt(key, value); }
        }

        public bool Contains(ObjectId id) { return m_entries.ContainsValue(id); }

        /// <summary>Takes the entry out of the dictionary (the object stays in the database); gives its id.</summary>
        public ObjectId Remove(string key)
        {
            ObjectId id = GetAt(key);
            if (Database != null)
                Database.TransactionManager.Changing(this);
            m_entries.Remove(key);
            return id;
        }

        public void Remove(ObjectId id)
        {
            Remove(NameAt(id));
        }

        public DuplicateRecordCloning MergeStyle { get; set; }
        public bool TreatElementsAsHard { get; set; }

        /// <summary>The name of the entry with that id.</summary>
        public string NameAt(ObjectId id)
        {
            foreach (KeyValuePair<string, ObjectId> e in m_entries)
                if (e.Value == id)
                    return e.Key;
            throw new Runtime.Exception(ErrorStatus.KeyNotFound, id.ToString());
        }

        public void SetName(string oldName, string newName)
        {
            ObjectId id = GetAt(oldName);
            if (m_entries.ContainsKey(newName))
                throw new Runtime.Exception(ErrorStatus.DuplicateKey, newName);
            if (Database != null)
                Database.TransactionManager.Changing(this);
            m_entries.Remove(oldName);
            m_entries[newName] = id;
        }

        public void CopyTo(DBDictionaryEntry[] array, int index)
        {
            foreach (KeyValuePair<string, ObjectId> e in m_entries)
                array[index++] = new DBDictionaryEntry(e.Key, e.Value);
        }

        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, ObjectId> e in m_entries)
                yield return new DBDictionaryEntry(e.Key, e.Value);
        }

        // As an IDictionary: names to ids.
        IDictionaryEnumerator IDictionary.GetEnumerator() { return ((IDictionary)m_entries).GetEnumerator(); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)m_entries).CopyTo(array, index); }
        object IDictionary.this[object key] { get { return GetAt((string)key); } set { throw new Runtime.Exception(ErrorStatus.NotApplicable, "use SetAt"); } }
        ICollection IDictionary.Keys { get { return m_entries.Keys; } }
        ICollection IDictionary.Values { get { return m_entries.Values; } }
        bool IDictionary.IsReadOnly { get { return false; } }
        bool IDictionary.IsFixedSize { get { return false; } }
        bool IDictionary.Contains(object key) { return Contains((string)key); }
        void IDictionary.Add(object key, object value) { SetAt((string)key, (DBObject)value); }
        void IDictionary.Remove(object key) { Remove((string)key); }
        void IDictionary.Clear() { throw new Runtime.Exception(ErrorStatus.NotApplicable, "remove the entries one by one"); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
    }
}
