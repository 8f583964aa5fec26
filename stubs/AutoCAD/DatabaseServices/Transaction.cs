// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Transaction): opens
// objects of an in-memory database; Abort (or Dispose without Commit) undoes what was done in it:
// changed objects get their values back, new objects are erased.
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Transaction : RXObject
    {
        readonly TransactionManager m_manager;
        readonly Dictionary<DBObject, DBObject> m_before = new Dictionary<DBObject, DBObject>();
        readonly List<DBObject> m_created = new List<DBObject>();
        readonly List<DBObject> m_opened = new List<DBObject>();
        bool m_ended;

        internal Transaction(TransactionManager manager)
        {
            m_manager = manager;
        }

        public TransactionManager TransactionManager { get { return m_manager; } }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return GetObject(id, mode, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            return GetObject(id, mode, openErased, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            CheckActive();
            DBObject obj = id.GetObjectChecked();
            if (obj.IsErased && !openErased)
                throw new Runtime.Exception(ErrorStatus.WasErased, id.ToString());
            if (mode == OpenMode.ForWrite)
                Remember(obj);
            obj.SetOpenMode(mode);
            if (!m_opened.Contains(obj))
                m_opened.Add(obj);
            return obj;
        }

        /// <summary>Tells the transaction of an object just added to the database (add) or to drop (not add).</summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            CheckActive();
            if (add)
            {
                m_created.Add(obj);
                if (!m_opened.Contains(obj))
                    m_opened.Add(obj);
            }
            else if (!obj.IsErased)
                obj.SetErased(true);
        }

        internal bool Holds(DBObject obj) { return !m_ended && m_opened.Contains(obj); }

        /// <summary>The objects opened or added in this transaction.</summary>
        public DBObjectCollection GetAllObjects()
        {
            DBObjectCollection all = new DBObjectCollection();
            all.AddRange(m_opened);
            return all;
        }

        internal void Remember(DBObject obj)
        {
            if (!m_before.ContainsKey(obj) && !m_created.Contains(obj))
                m_before[obj] = Snapshot(obj);
        }

        public virtual void Commit()
        {
            CheckActive();
            m_ended = true;
            m_manager.End(this);
        }

        public virtual void Abort()
        {
            if (m_ended)
                return;
            m_ended = true;
            foreach (KeyValuePair<DBObject, DBObject> pair in m_before)
                Restore(pair.Key, pair.Value);
            foreach (DBObject obj in m_created)
                obj.SetErased(true);
            m_manager.End(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !m_ended)
                Abort();
            base.Dispose(disposing);
        }

        void CheckActive()
        {
            if (m_ended)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "transaction has ended");
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null && type != typeof(RXObject); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        /// <summary>A copy of the object's values; its collections are copied too.</summary>
        static DBObject Snapshot(DBObject obj)
        {
            DBObject copy = (DBObject)Activator.CreateInstance(obj.GetType(), true);
            foreach (FieldInfo f in Fields(obj.GetType()))
                f.SetValue(copy, CopyValue(f.GetValue(obj)));
            return copy;
        }

        static void Restore(DBObject obj, DBObject before)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
                f.SetValue(obj, CopyValue(f.GetValue(before)));
        }

        static object CopyValue(object value)
        {
            if (value != null && value.GetType().IsGenericType && value is System.Collections.ICollection)
                return Activator.CreateInstance(value.GetType(), value);
            return value;
        }
    }
}
