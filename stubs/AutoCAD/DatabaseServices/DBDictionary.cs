// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBDictionary):
// objects of a database by name (case-insensitive).
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBDictionary : DBObject, IEnumerable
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
            if (Database == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "dictionary is not in a database");
            Database.TransactionManager.Changing(this);
            ObjectId id = value.IsNewObject ? value.AddToDatabase(Database, ObjectId) : value.ObjectId;
            m_entries[key] = id;
            return id;
        }

        public void Remove(string key)
        {
            if (!m_entries.ContainsKey(key))
                throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
            if (Database != null)
                Database.TransactionManager.Changing(this);
            m_entries.Remove(key);
        }

        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, ObjectId> e in m_entries)
                yield return new DictionaryEntry(e.Key, e.Value);
        }
    }
}
