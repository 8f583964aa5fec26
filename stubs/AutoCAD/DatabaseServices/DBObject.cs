// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBObject): an
// object of a drawing database, kept in memory; its id comes when a database takes it.
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject : RXObject
    {
        ObjectId m_id;
        ObjectId m_ownerId;
        Database m_database;
        bool m_erased;
        OpenMode m_openMode = OpenMode.ForWrite;
        ResultBuffer m_xData;
        ObjectId m_extensionDictionary;

        protected DBObject() { }

        public ObjectId ObjectId { get { return m_id; } }
        public ObjectId Id { get { return m_id; } }
        public ObjectId OwnerId { get { return m_ownerId; } }
        public Database Database { get { return m_database; } }
        public Handle Handle { get { return m_id.Handle; } }
        public bool IsErased { get { return m_erased; } }
        public bool IsNewObject { get { return m_id.IsNull; } }
        public bool IsPersistent { get { return !m_id.IsNull; } }
        public bool IsWriteEnabled { get { return m_openMode == OpenMode.ForWrite; } }
        /// <summary>
        /// This stub always gives true, even for a closed object, unlike AutoCAD, where it is true
        /// only while the object is open.
        /// </summary>
        public bool IsReadEnabled { get { return true; } }
        public ObjectId ExtensionDictionary { get { return m_extensionDictionary; } }

        /// <summary>True while an open transaction of its database holds it.</summary>
        public bool IsTransactionResident
        {
            get { return m_database != null && m_database.TransactionManager.Holds(this); }
        }

        /// <summary>Puts the object into the database under the owner; gives it its id.</summary>
        internal ObjectId AddToDatabase(Database database, ObjectId ownerId)
        {
            if (!m_id.IsNull)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "object is already in a database");
            m_database = database;
            m_ownerId = ownerId;
            m_id = ObjectId.Register(this);
            return m_id;
        }

        /// <summary>The object (with its id) now belongs to the other database.</summary>
        internal void MoveToDatabase(Database database)
        {
            m_database = database;
        }

        internal void SetOpenMode(OpenMode mode)
        {
            m_openMode = mode;
        }

        internal void SetErased(bool erased)
        {
            m_erased = erased;
        }

        public void UpgradeOpen() { m_openMode = OpenMode.ForWrite; }
        public void DowngradeOpen() { m_openMode = OpenMode.ForRead; }

        public void Erase() { Erase(true); }

        /// <summary>
        /// This stub erases or unerases without checking that the object is open for write, unlike
        /// AutoCAD, which throws eNotOpenForWrite.
        /// </summary>
        public virtual void Erase(bool erasing)
        {
            if (m_erased == erasing)
                throw new Runtime.Exception(erasing ? ErrorStatus.WasErased : ErrorStatus.NotApplicable);
            m_erased = erasing;
        }

        public ResultBuffer XData
        {
            get { return m_xData == null ? null : new ResultBuffer(m_xData.AsArray()); }
            // This stub never checks that each application name is registered in the database's
            // RegAppTable, unlike AutoCAD, which throws eRegAppIdNotFound for an unregistered
            // name.
            set { m_xData = MergeXData(m_xData, value); }
        }

        /// <summary>New extended data replaces the same application's earlier data only.</summary>
        static ResultBuffer MergeXData(ResultBuffer old, ResultBuffer value)
        {
            if (value == null)
                return old;
            ResultBuffer merged = new ResultBuffer();
            System.Collections.Generic.List<string> apps = new System.Collections.Generic.List<string>();
            foreach (TypedValue tv in value)
                if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                    apps.Add((string)tv.Value);
            if (old != null)
            {
                bool skip = false;
                foreach (TypedValue tv in old)
                {
                    if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                        skip = apps.Contains((string)tv.Value);
                    if (!skip)
                        merged.Add(tv);
                }
            }
            foreach (TypedValue tv in value)
            {
                // An application name alone removes that application's data.
                merged.Add(tv);
            }
            return merged;
        }

        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            if (m_xData == null)
                return null;
            ResultBuffer rb = null;
            bool inApp = false;
            foreach (TypedValue tv in m_xData)
            {
                if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                    inApp = string.Equals((string)tv.Value, applicationName, StringComparison.OrdinalIgnoreCase);
                if (inApp)
                {
                    if (rb == null)
                        rb = new ResultBuffer();
                    rb.Add(tv);
                }
            }
            return rb;
        }

        public void CreateExtensionDictionary()
        {
            // This stub does not require the object to be open for write, unlike AutoCAD, which
            // throws eNotOpenForWrite.
            if (!m_extensionDictionary.IsNull)
                return;
            if (m_database == null)
                throw new Runtime.Exception(ErrorStatus.NotApplicable, "object is not in a database");
            m_extensionDictionary = new DBDictionary().AddToDatabase(m_database, m_id);
        }

        /// <summary>The id, database, owner and state stay the object's own on CopyFrom.</summary>
        protected override bool KeepsOnCopy(System.Reflection.FieldInfo field)
        {
            return field.DeclaringType != typeof(DBObject);
        }

        /// <summary>Objects order by id.</summary>
        public override int CompareTo(object obj)
        {
            DBObject other = obj as DBObject;
            return other == null ? base.CompareTo(obj) : m_id.CompareTo(other.m_id);
        }

        public virtual void Close() { m_openMode = OpenMode.ForRead; }
        /// <summary>
        /// This stub's Cancel keeps every change made while the object was open, unlike AutoCAD,
        /// where Cancel discards those changes.
        /// </summary>
        public virtual void Cancel() { m_openMode = OpenMode.ForRead; }

        /// <summary>A copy that is not in any database.</summary>
        public override object Clone()
        {
            DBObject copy = (DBObject)base.Clone();
            // The copy gets its own lists and arrays (of points, vertices, ids ...).
            for (System.Type t = GetType(); t != typeof(DBObject); t = t.BaseType)
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(this);
                    if (v is System.Array)
                        f.SetValue(copy, ((System.Array)v).Clone());
                    else if (v != null && v.GetType().IsGenericType && v is System.Collections.ICollection)
                        f.SetValue(copy, System.Activator.CreateInstance(v.GetType(), v));
                }
            copy.m_id = ObjectId.Null;
            copy.m_ownerId = ObjectId.Null;
            copy.m_database = null;
            copy.m_extensionDictionary = ObjectId.Null;
            copy.m_openMode = OpenMode.ForWrite;
            return copy;
        }
    }
}
