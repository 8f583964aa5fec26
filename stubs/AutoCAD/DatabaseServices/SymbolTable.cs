// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.SymbolTable): the
// records of one kind, by name (case-insensitive), in the order they were added. Records with no
// name (the unnamed blocks a plug-in adds) are taken each time, as the CAD system takes anonymous
// blocks.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class SymbolTable : DBObject, IEnumerable
    {
        List<ObjectId> m_records = new List<ObjectId>();

        protected SymbolTable() { }

        public ObjectId this[string key]
        {
            get
            {
                ObjectId id = Find(key, false);
                if (id.IsNull)
                    throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
                return id;
            }
        }

        ObjectId Find(string key, bool withErased)
        {
            foreach (ObjectId id in m_records)
            {
                SymbolTableRecord r = (SymbolTableRecord)id.Object;
                if ((withErased || !r.IsErased) && string.Equals(r.Name, key, StringComparison.OrdinalIgnoreCase))
                    return id;
            }
            return ObjectId.Null;
        }

        public bool Has(string key) { return !Find(key, false).IsNull; }

        public bool Has(ObjectId id) { return m_records.Contains(id) && !id.IsErased; }

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Database == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "table is not in a database");
            if (record.Name.Length > 0 && Has(record.Name))
                throw new Runtime.Exception(ErrorStatus.DuplicateRecordName, record.Name);
            Database.TransactionManager.Changing(this);
            ObjectId id = record.AddToDatabase(Database, ObjectId);
            m_records.Add(id);
            return id;
        }

        /// <summary>The ids of the records that aren't erased.</summary>
        public SymbolTableEnumerator GetEnumerator()
        {
            List<ObjectId> ids = new List<ObjectId>();
            foreach (ObjectId id in m_records)
                if (!id.IsErased)
                    ids.Add(id);
            return new SymbolTableEnumerator(ids);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
