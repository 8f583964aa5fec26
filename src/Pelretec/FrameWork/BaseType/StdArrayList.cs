/*
 * Stores a list of same-typed values in one NHibernate string column. Writing goes through
 * ToString, which puts the first element's type name first and then each element's text, each
 * preceded by character code 7. Reading splits on that character and DbToValue parses the rest by
 * the type name. Equality compares element by element, both in the IUserType Equals and in the ==
 * operator.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using System.Drawing.Design;
using System.Text;
using NHibernate;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using Pelretec.Converters;

namespace Pelretec.FrameWork.BaseType
{
    /// <summary>
    /// Arraylist的扩展类
    /// 1.可以序列化
    /// 2.支持指定属性编辑器
    /// 类的成员只能是指定类型
    /// </summary>
    [Editor(typeof(IListTypeEditor), typeof(UITypeEditor))]
    [Serializable]
    public class StdArrayList : ArrayList, IPelretecUserType, IUserType
    {
        /// <summary>
        /// The mapping uses a single NHibernate string column, and SqlTypes hands out this shared
        /// array.
        /// </summary>
        [NonSerializedAttribute]
        private static readonly SqlType[] TYPES = new SqlType[] { NHibernateUtil.String.SqlType };

        #region private method
        /// <summary>
        /// 将数据库字符串（以码值7分隔的字符串）转换为数组
        /// 目前支持基本类型和ObjectId
        /// </summary>
        /// <param name="strList"></param>
        protected virtual StdArrayList DbToValue(ref string strList)
        {
            StdArrayList shList = new StdArrayList();
            string str = strList;
            // For example, a stored value of "Int32", separator, "1", separator, "2" splits into
            // ["Int32","1","2"] and gives the list [1, 2].
            string[] arr = str.Split((char)7);
            int i = 1;
            // An empty string splits into one empty part, so it gives an empty list rather than
            // null. A type name with no elements does the same.
            if (arr == null || arr.Length <= 1)
            {
                return shList;

            }
            // The first part picks the parser for every later part. A part that does not parse
            // makes the Parse call throw.
            switch (arr[0])
            {
                case "Int32":
                    for (i = 1; i < arr.Length; i++)
                    {
                        shList.Add(int.Parse(arr[i]));
                    }
                    break;
                case "Double":
                    for (i = 1; i < arr.Length; i++)
                    {
                        shList.Add(double.Parse(arr[i]));
                    }
                    break;
                case "Boolean":
                    for (i = 1; i < arr.Length; i++)
                    {
                        shList.Add(bool.Parse(arr[i]));
                    }
                    break;
                case "String":
                    for (i = 1; i < arr.Length; i++)
                    {
                        shList.Add(arr[i]);
                    }
                    break;

                // Each part is passed to ObjectId's string constructor.
                case "ObjectId":
                    for (i = 1; i < arr.Length; i++)
                    {
                        shList.Add(new ObjectId(arr[i]));
                    }
                    break;

                // Any type name not listed above, such as "Int64", throws.
                default:
                    throw new Exception(string.Format("Unknown Type: {0}", arr[0]));
            }
            return shList;

        }
        #endregion

        #region IUserType Member
        /// <summary>
        /// 完全复制一份
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual object DeepCopy(object value)
        {
            if (value == null)
                return null;

            // The copy is always a new StdArrayList, even when the input is some other IList. Its
            // elements are the same references as the source's.
            IList copy = new StdArrayList();
            foreach (Object o in value as IList)
            {
                copy.Add(o);
            }
            return copy;
        }

        public bool IsMutable
        {
            get { return false; }
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            // Only the first column name is read, as a string.
            Object result = NHibernateUtil.String.NullSafeGet(rs, names[0], session);
            string objectString = (string)result;
            // A database null gives null, while an empty string gives an empty list.
            if (objectString != null)
            {
                return DbToValue(ref objectString);
            }
            return null;
        }
        /// <summary>
        /// 获取可以用来保存到数据库中的形式
        /// 允许重载
        /// </summary>
        /// <returns></returns>
        public virtual string GetNullSafeSetString()
        {
            // Subclasses may override this to change the stored form. By default it is the tagged
            // string from ToString.
            return ToString();
        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            if (value != null)
            {
                // For a StdArrayList this is the tagged, separated string that DbToValue reads
                // back.
                string s = value.ToString();
                NHibernateUtil.String.NullSafeSet(cmd, s, index, session);
            }
            else
                NHibernateUtil.String.NullSafeSet(cmd, value, index, session);
        }

        public Type ReturnedType
        {
            // Reports the runtime type, so a subclass maps as itself.
            get { return GetType(); }
        }

        public SqlType[] SqlTypes
        {
            get { return TYPES; }
        }

        /// <summary>
        /// 比较内容是否相同
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool Equals(object x, object y)
        {
            StdArrayList a = x as StdArrayList;
            StdArrayList b = y as StdArrayList;
            // Null and empty count as equal here, so a list read back from "" matches a null
            // value.
            if ((a == null || a.Count == 0) && (null == b || b.Count == 0))
                return true;
            if (a == null || b == null || a.Count != b.Count)
                return false;

            for (int i = 0; i < a.Count; i++)
            {
                // Elements are compared by position, so [1, 2] and [2, 1] differ.
                if (!a[i].Equals(b[i]))
                    return false;
            }
            return true;
        }

        public int GetHashCode(object x)
        {
            return (x as StdArrayList).GetHashCode();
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
        #endregion

        /// <summary>
        /// 转换为以码值7分隔的字符串（首项为成员类型名）
        /// </summary>
        /// <returns></returns>
        public virtual string ToString(IList list)
        {
            // An empty list is stored as "", which reads back as an empty list.
            if (list.Count == 0)
            {
                return "";
            }
            // Only the first element decides the type name. Every later element is written under
            // that name and parsed with it on reading.
            StringBuilder sb = new StringBuilder(list[0].GetType().Name);
            foreach (Object obj in list)
            {
                
                string s = obj.ToString();
                sb.AppendFormat("{0}{1}", (char)7, s);

            }
            return sb.ToString();
        }

        #region 判相等
        public static bool operator ==(StdArrayList x, StdArrayList y)
        {
            // Casting to object makes these null checks skip this operator and avoid calling
            // itself.
            if ((object)x == null && (object)y == null)
                return true;
            if ((object)x != null && (object)y != null)
            {


                if (x.Count != y.Count)
                    return false;
                for (int i = 0; i < x.Count; i++)
                {
                    // object.Equals lets two null elements compare as equal.
                    if (!object.Equals(x[i], y[i]))
                        return false;
                }
                return true;
            }
            return false;
        }

        public static bool operator !=(StdArrayList x, StdArrayList y)
        {
            return !(x == y);
        }

        public override bool Equals(object x)
        {
            // An argument that is not a StdArrayList becomes null, so the result is false because
            // this instance is not null.
            return (this == (x as StdArrayList));
        }
        #endregion

        #region 构造和析构
        public StdArrayList()
        {
        }

        public StdArrayList(int capacity)
            : base(capacity)
        {
        }
        #endregion

        #region 重载
        public override string ToString()
        {
            return ToString(this);
        }

        public override int GetHashCode()
        {
            // This is the inherited hash, and element contents play no part in it.
            return base.GetHashCode();
        }

        /// <summary>
        /// 复制自己
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            StdArrayList al = new StdArrayList();
            foreach (Object o in this)
            {
                // ObjectId elements are cloned here, while other elements are shared. DeepCopy, by
                // contrast, shares every element.
                if (o is ObjectId)
                    al.Add((o as ObjectId).Clone());
                else
                    al.Add(o);
            }
            return al;
        }
        #endregion

        /// <summary>
        /// 通过字符串生成
        /// </summary>
        /// <param name="strList"></param>
        /// <returns></returns>
        public static StdArrayList CreateBy(string strList)
        {
            // Null input gives null. Any other string is parsed the same way as a value read from
            // the database.
            if (strList == null)
                return null;
            return new StdArrayList().DbToValue(ref strList);
        }

        public override int Add(object value)
        {
            // Forwards to ArrayList with no check on the element's type.
            return base.Add(value);
        }

        public override void Insert(int index, object value)
        {
            base.Insert(index, value);
        }
    }
}
