// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ObjectId): the id
// of an object in a drawing database. The stand-in's databases live in memory; an id is a number
// that the objects' registry (here) maps to the object.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct ObjectId : IComparable<ObjectId>
    {
        static readonly Dictionary<int, DBObject> s_objects = new Dictionary<int, DBObject>();
        static int s_lastId;

        int m_oldId;

        public ObjectId(int oldId)
        {
            m_oldId = oldId;
        }

        public ObjectId(IntPtr oldId) : this(oldId.ToInt32()) { }

        public static ObjectId Null { get { return new ObjectId(0); } }

        /// <summary>Gives the object a new id in the registry.</summary>
        internal static ObjectId Register(DBObject obj)
        {
            lock (s_objects)
            {
                int id = ++s_lastId;
                s_objects[id] = obj;
                return new ObjectId(id);
            }
        }

        /// <summary>Every object that has an id, in the order they got them.</summary>
        internal static List<DBObject> AllObjects()
        {
            lock (s_objects)
            {
                List<int> keys = new List<int>(s_objects.Keys);
                keys.Sort();
                return keys.ConvertAll(k => s_objects[k]);
            }
        }

        internal DBObject Object
        {
            get
            {
                DBObject obj;
                lock (s_objects)
                    s_objects.TryGetValue(m_oldId, out obj);
                return obj;
            }
        }

        /// <summary>The object with this id (no transaction); throws for a null or unknown id.</summary>
        internal DBObject GetObjectChecked()
        {
            DBObject obj = Object;
            if (obj == null)
                throw new Runtime.Exception(m_oldId == 0 ? ErrorStatus.NullObjectId : ErrorStatus.InvalidInput);
            return obj;
        }

        public int OldId { get { return m_oldId; } }
        public IntPtr OldIdPtr { get { return new IntPtr(m_oldId); } }
        public bool IsNull { get { return m_oldId == 0; } }
        public bool IsValid { get { return Object != null; } }
        public bool IsErased { get { DBObject o = Object; return o != null && o.IsErased; } }
        public bool IsEffectivelyErased { get { DBObject o = Object; return o == null || o.IsErased; } }
        /// <summary>
        /// This is fixed at false, whereas the real class can report true for objects of a
        /// partially loaded drawing.
        /// </summary>
        public bool ObjectLeftOnDisk { get { return false; } }
        public Database Database { get { DBObject o = Object; return o == null ? null : o.Database; } }
        /// <summary>
        /// This always returns the current database, whereas the real class gives the database the
        /// object was first created in, which differs for objects copied in from another drawing.
        /// </summary>
        public Database OriginalDatabase { get { return Database; } }
        public RXClass ObjectClass { get { DBObject o = Object; return o == null ? null : o.GetRXClass(); } }
        /// <summary>
        /// The handle is built from the in-memory id, whereas the real class keeps a handle that
        /// persists in the drawing file and is unrelated to the id.
        /// </summary>
        public Handle Handle { get { return new Handle(m_oldId); } }

        /// <summary>
        /// With no top transaction this falls back to a direct registry lookup, whereas the real
        /// class throws when no transaction is active.
        /// </summary>
        public DBObject GetObject(OpenMode mode)
        {
            Database db = Database;
            if (db != null && db.TransactionManager.TopTransaction != null)
                return db.TransactionManager.TopTransaction.GetObject(this, mode);
            return GetObjectChecked();
        }

        public bool Compare(ObjectId other) { return this == other; }

        public static bool operator ==(ObjectId a, ObjectId b) { return a.m_oldId == b.m_oldId; }
        public static bool operator !=(ObjectId a, ObjectId b) { return a.m_oldId != b.m_oldId; }
        public static bool operator <(ObjectId a, ObjectId b) { return a.m_oldId < b.m_oldId; }
        public static bool operator >(ObjectId a, ObjectId b) { return a.m_oldId > b.m_oldId; }

        public int CompareTo(ObjectId other) { return m_oldId.CompareTo(other.m_oldId); }
        public override bool Equals(object obj) { return obj is ObjectId && ((ObjectId)obj).m_oldId == m_oldId; }
        public override int GetHashCode() { return m_oldId; }
        public override string ToString() { return "(" + m_oldId + ")"; }
        public string ToString(IFormatProvider provider) { return "(" + m_oldId.ToString(provider) + ")"; }
    }
}
