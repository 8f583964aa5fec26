/*
 * Represents an identifier made of two unsigned parts, an environment value and an object value,
 * and also acts as an NHibernate user type that maps it to one string column. Reading turns the
 * column text into an instance through the string constructor, and writing stores the ToString
 * form "=env/obj", so the two paths round-trip. Equality, hashing and the == operator all compare
 * both parts. IsNull treats an object part of zero as empty. The environment value packs a
 * database part in its low 13 bits and a user part in the bits above them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using System.Drawing.Design;

using Pelretec.Converters;

using NHibernate;
using NHibernate.UserTypes;
using NHibernate.SqlTypes;

namespace Pelretec.FrameWork
{
    [Serializable]
    [TypeConverterAttribute(typeof(ObjectIdConverter))]
    [Editor(typeof(Pelretec.Converters.ObjectIdUITypeEditor), typeof(UITypeEditor))]
    public class ObjectId : IUserType
    {
        private ObjectId DbToValue(ref string strId)
        {
            return new ObjectId(strId);
        }

        #region IUserType Members...
	
        public object DeepCopy(object value)
        {
            if (value == null)
            {
                return null;
            }
            // Copies both parts through the copy constructor; a value that is not an ObjectId
            // reaches that constructor as null and yields a zero id.
            return new ObjectId(value as ObjectId);
        }

        public bool IsMutable
        {
            get { return false; }
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            // Only the first column name is read, matching the single entry in TYPES; a database
            // null comes back as null rather than as a zero ObjectId.
            string val = (string)NHibernateUtil.String.NullSafeGet(rs, names[0], session);
            if (val != null)
            {
                return DbToValue(ref val);
            }
            else
            {
                return null;
            }
        }

        public virtual string GetNullSafeSetString()
        {
            return ToString();
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            if (value != null)
            {
                // Written as "=env/obj", for example env 5 and obj 7 become "=5/7", which the
                // string constructor splits into "", "5" and "7".
                string idString = ((ObjectId)value).ToString();
                NHibernateUtil.String.NullSafeSet(cmd, idString, index, session);
            }
            else
                NHibernateUtil.String.NullSafeSet(cmd, value, index, session);
        }

        public Type ReturnedType
        {
            get { return typeof(ObjectId); }
        }

        public SqlType[] SqlTypes
        {
            get { return TYPES; }
        }

        public new bool Equals(object x, object y)
        {
            // Both arguments are typed as object here, so this is a reference check that also
            // covers both being null.
            if(x==y)
            {
                return true;
            }
            // Falls back to comparing both parts; one null and one non-null argument returns
            // false.
            if(x!=null && y!=null && ((ObjectId)x).m_ulEnvId == ((ObjectId)y).m_ulEnvId && ((ObjectId)x).m_ulObjId == ((ObjectId)y).m_ulObjId)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(object x)
        {
            return ((ObjectId)x).GetHashCode();
        }

        public object Replace(object a, object b, object c)
        {
            return null;
        }

        public object Assemble(object a, object b)
        {
            return null;
        }

        public object Disassemble(object a)
        {
            return null;
        }

        public string ToString(ObjectId id)
        {
            return id.ToString();
        }

        /// <summary>
        /// 状态检查...
        /// </summary>
        public static bool IsNull(ObjectId id)
        {
            // Only the object part is checked, so an id with a nonzero environment but object part
            // zero still counts as null.
            return (id == null) || (id.ObjId == 0);
        }

        public override string ToString()
        {
            return String.Format("={0}/{1}", m_ulEnvId, m_ulObjId);
        }
        #endregion

        #region ICloneable Members...

        public object Clone()
        {
            return new ObjectId(m_ulEnvId, m_ulObjId);
        }

        #endregion

        #region 实现IUserType的比较功能...
        /// <summary>
        /// Hash Table等使用的比较功能加强...
        /// </summary>
        public override int GetHashCode()
        {
            // The two part hashes are added, so (1,2) and (2,1) hash alike; equal ids still always
            // hash alike.
            return m_ulEnvId.GetHashCode() + m_ulObjId.GetHashCode();
        }


        public static bool operator==(ObjectId x, ObjectId y)
        {
            // The casts to object make these null checks compare references instead of calling
            // this operator again.
            if((object)x == null && (object)y == null)
            {
                return true;
            }
            if ((object)x != null && (object)y != null && x.m_ulEnvId == y.m_ulEnvId && x.m_ulObjId == y.m_ulObjId)            
            {
                return true;
            }
            return false;
        }

        public static bool operator!=(ObjectId x,ObjectId y)
        {
            return !(x == y);
        }

        public override bool Equals(object x)
        {
            // A non-ObjectId argument becomes null, which never equals this instance.
            return (this == x as ObjectId);
        }

        #endregion

        #region 属性访问器...

        public  uint  EnvId
        {
            get {
                return m_ulEnvId;
            }
            internal set {
                m_ulEnvId = value;
            }
        }

        public uint ObjId
        {
            get { 
                return m_ulObjId;
            }
            internal set {
                m_ulObjId = value;
            }
        }
        
        public uint DbId
        {
            get {
                // Mask 0x1FFF keeps the low 13 bits, for example env 0x4005 gives DbId 5.
                return(m_ulEnvId & 0x1FFF);
            }
            internal set {
                // Clears the low 13 bits and adds the new value; a value above 0x1FFF carries into
                // the UserId bits.
                m_ulEnvId &= 0xFFFFE000;
                m_ulEnvId += value;
            }
        }
        

        public uint UserId
        {
            get {
                // The bits above the low 13, for example env 0x4005 gives UserId 2.
                return ( m_ulEnvId >> 13);
            }
            internal set {
                // Keeps the DbId bits and places the value above them; bits shifted past 32 are
                // lost.
                m_ulEnvId &= 0x1FFF;
                m_ulEnvId += (value << 13);
            }
        }

        public ulong FullId
        {
            get 
            {
                // Environment in the high 32 bits and object in the low, for example (1,2) gives
                // 4294967298.
                return ((ulong)m_ulEnvId << 32) + m_ulObjId;
            }
        }
        #endregion

        #region 构造函数...
        public ObjectId(uint nEnv, uint nObj)
        {
            m_ulEnvId = nEnv;
            m_ulObjId = nObj;
        }

        /// <summary>
        /// 构造函数...
        /// </summary>
        public ObjectId(ObjectId id)
        {
            if((object)id == null)
            {
                m_ulEnvId = 0;
                m_ulObjId = 0;
            }
            else
            {
                m_ulObjId = id.m_ulObjId;
                m_ulEnvId = id.m_ulEnvId;
            }
            
        }

        /// <summary>
        /// ObjectID赋值为为Null。
        /// </summary>
        public ObjectId()
        {
            m_ulEnvId = 0;
            m_ulObjId = 0;
        }
        /// <summary>
        /// 构造函数。
        /// </summary>
        public ObjectId(string strId)
        {
            if (strId == null || strId == "" || strId == "/*")
            {
                m_ulEnvId = 0;
                m_ulObjId = 0;
                return;
            }
            char[] splitor = new char[2] { '/','=' };
            string[] arr = strId.Split(splitor);
            // Splitting on both separators gives 2 pieces for "5/7" and 3 for "=5/7"; any other
            // count is rejected.
            if (arr.Length != 2 && arr.Length != 3)
            {
                throw (new System.Exception(String.Format("赋值给ObjectID的字符串{0}非法!", strId)));
            }
            // Taking the last two pieces lets both forms parse; non-numeric or out-of-range pieces
            // make uint.Parse throw.
            m_ulEnvId = uint.Parse(arr[arr.Length - 2]);
            m_ulObjId = uint.Parse(arr[arr.Length - 1]);
            // An object part of zero forces the environment to zero, so such strings produce the
            // same value as the empty id.
            if(m_ulObjId == 0)
            {
                m_ulEnvId = 0;
            }
        }
        #endregion

        #region 内部字段...
        private uint m_ulEnvId;
        private uint m_ulObjId;

        /// <summary>
        /// One string column, which is what NullSafeGet and NullSafeSet read and write.
        /// </summary>
        [NonSerialized]
        private static readonly SqlType[] TYPES = new SqlType[] { NHibernateUtil.String.SqlType };
        #endregion

    }
}
