/*
 * Stores a dictionary of string keys and simple values in one database string column through
 * NHibernate's IUserType, and also supports XML serialization through the generic base.
 * NullSafeSet writes the text built by GetNullSafeSetString, and NullSafeGet parses that text back
 * into a new PersistDictionary. Both sides use (char)1 between entries and (char)3 between an
 * entry's key, type name and value text. Clone and DeepCopy share CopyFrom, which copies value
 * types and strings as they are and clones other values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using System.Data;
using System.Data.Common;
using NHibernate.Engine;
using Pelretec.Graphics.GeometricProcessor;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;
using System.Reflection;
using Pelretec.FrameWork.BaseType;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;


namespace Pelretec.FrameWork.BaseType
{
    /// <summary>
    /// The XML form is one wrapper element holding two serialized lists, all keys and then all
    /// values, taken in the same enumeration order, so entries are paired by position.
    /// </summary>
    [Serializable]
    public class StdDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members


        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(List<TKey>));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(List<TValue>));

            reader.ReadStartElement();
            List<TKey> keys = keySerializer.Deserialize(reader) as List<TKey>;
            List<TValue> values = valueSerializer.Deserialize(reader) as List<TValue>;
            // If either list fails to deserialize or their lengths differ, no entries are added,
            // but the end element is still consumed. Assigning through the indexer overwrites
            // existing keys instead of throwing.
            if (keys != null && values != null && keys.Count == values.Count)
            {
                for (int i = 0; i < keys.Count; i++)
                {
                    this[keys[i]] = values[i];
                }
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(List<TKey>));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(List<TValue>));

            List<TKey> keys = new List<TKey>();
            List<TValue> values = new List<TValue>();
            foreach (KeyValuePair<TKey, TValue> item in this)
            {
                keys.Add(item.Key);
                values.Add(item.Value);
            }
            keySerializer.Serialize(writer, keys);
            valueSerializer.Serialize(writer, values);
        }


        #endregion

    }

    /// <summary>
    /// 通用字典，用于用户自定义属性的存储，目前只支持string键值，值类型只支持原始基本类型
    /// </summary>
    [Editor(typeof(PersistDictionaryUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class PersistDictionary : StdDictionary<string, object>, IPelretecUserType, IUserType
    {
        /// <summary>
        /// The whole dictionary goes into a single string column.
        /// </summary>
        private static readonly SqlType[] TYPES = new SqlType[] { NHibernateUtil.String.SqlType };
        /// <summary>
        /// Separates entries. The text before the first separator is the type name prefix, which
        /// NullSafeGet skips.
        /// </summary>
        private static char m_UdaSperate = (char)1;
        /// <summary>
        /// Separates the key, the value's type name and the value text inside one entry.
        /// </summary>
        private static char m_InfoSeperate = (char)3;

        public object Clone()
        {
            PersistDictionary dic = new PersistDictionary();
            dic.CopyFrom(this);
            return dic;
        }

        private void CopyFrom(PersistDictionary dic)
        {
            // Clearing first makes the copy replace this dictionary's entries instead of merging
            // with them.
            Clear();

            foreach (KeyValuePair<string, object> kv in dic)
            {
                object oValue = kv.Value;
                // Reference values other than strings must have a public method named Clone, found
                // and called by reflection; its result is stored in place of the original.
                if (oValue != null && !(oValue is ValueType) && !(oValue is string))
                {
                    MethodInfo methodInfo = oValue.GetType().GetMethod("Clone");
                    oValue = methodInfo.Invoke(oValue, null);
                }

                Add(kv.Key, oValue);
            }
        }

        #region IUserType 成员

        /// <summary>
        /// After the null checks, this instance's entries are compared with b's, and a is not
        /// inspected further. b must be a PersistDictionary, or the cast throws.
        /// </summary>
        public virtual bool Equals(object a, object b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }
            else
            {
                return IsEqualTo((PersistDictionary)b);
            }
        }

        /// <summary>
        /// Equal counts, plus every key here being present in dic with an equal value
        /// (object.Equals), mean both dictionaries hold the same pairs.
        /// </summary>
        private bool IsEqualTo(PersistDictionary dic)
        {
            if (Count != dic.Count)
            {
                return false;
            }
            foreach (KeyValuePair<string, object> kv in this)
            {
                if (!dic.ContainsKey(kv.Key))
                {
                    return false;
                }
                if (!object.Equals(kv.Value, dic[kv.Key]))
                {
                    return false;
                }
            }

            return true;
        }

        public object Assemble(object cached, object owner)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Copies the entries of value into this instance and returns this instance, not a new
        /// dictionary. A null value returns null.
        /// </summary>
        public object DeepCopy(object value)
        {
            if (value != null)
            {
                CopyFrom((PersistDictionary)value);
            }

            return value == null ? null : this;
        }

        public object Disassemble(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Delegates to x's own GetHashCode, which PersistDictionary does not override.
        /// </summary>
        public int GetHashCode(object x)
        {
            return x.GetHashCode();
        }

        [Browsable(false)]
        public bool IsMutable
        {
            // Returning true makes NHibernate snapshot values with DeepCopy and detect changes
            // with Equals.
            get { return true; }
        }

        public object NullSafeGet(DbDataReader rs, string[] names, ISessionImplementor session, object owner)
        {
            // Only the first column name is read, and a database null gives null.
            string s = (string)NHibernateUtil.String.NullSafeGet(rs, names[0], session);
            if (s != null)
            {
                PersistDictionary dic = new PersistDictionary();
                // Parsing starts at 1 because piece 0 is the type name prefix. Example:
                // "PersistDictionary", separator 1, "len", separator 3, "Double", separator 3,
                // "2.5" gives info ["len", "Double", "2.5"] and adds len = 2.5.
                string[] strList = s.Split(m_UdaSperate);
                for (int i = 1; i < strList.Length; i++)
                {
                    string strDic = strList[i];
                    string[] info = strDic.Split(m_InfoSeperate);
                    // An empty type name is what GetNullSafeSetString writes for a null value (two
                    // separators in a row), so that key maps back to null.
                    if (info[1] == "")
                    {
                        dic.Add(info[0], null);
                        continue;
                    }
                    switch (info[1])
                    {
                        case "Int32":
                            // Parse uses the current culture, as does ToString on the write side,
                            // so a Double written under one culture may not parse under another.
                            dic.Add(info[0], Int32.Parse(info[2]));
                            break;
                        case "Double":
                            dic.Add(info[0], Double.Parse(info[2]));
                            break;
                        case "Boolean":
                            dic.Add(info[0], Boolean.Parse(info[2]));
                            break;
                        case "String":
                            dic.Add(info[0], info[2]);
                            break;
                        case "ObjectId":
                            dic.Add(info[0], new ObjectId(info[2]));
                            break;
                        case "GePoint3d":
                            // The stored value text is passed to the type's own NullSafeGet in
                            // place of a column name, together with the same reader and session.
                            GePoint3d point = new GePoint3d();
                            dic.Add(info[0], point.NullSafeGet(rs, new string[] { info[2] }, session, owner));
                            break;
                        case "StdArrayList":
                            StdArrayList alist = new StdArrayList();
                            dic.Add(info[0], alist.NullSafeGet(rs, new string[] { info[2] }, session, owner));
                            break;
                        default:
                            // Any other type name, including that of a value type not listed
                            // above, is read back as null.
                            dic.Add(info[0], null);
                            break;
                    }
                
                }
                return dic;
            }

            return null;
        }
        /// <summary>
        /// Starts with the runtime type name. Each entry then appends separator 1, the key,
        /// separator 3, the value's type name, separator 3 and the value text. IPelretecUserType
        /// values supply their own encoded string instead of ToString.
        /// </summary>
        public virtual String GetNullSafeSetString()
        {
            StringBuilder strRes = new StringBuilder();
            strRes.Append(GetType().Name);
            foreach (KeyValuePair<string, object> kv in this)
            {
                strRes.Append(m_UdaSperate + kv.Key + m_InfoSeperate);
                object value = kv.Value;
                if (value != null)
                {
                    strRes.Append(value.GetType().Name + m_InfoSeperate);
                    if (value is IPelretecUserType)
                    {
                        strRes.Append((value as IPelretecUserType).GetNullSafeSetString());
                    }
                    else
                    {
                        strRes.Append(value.ToString());
                    }
                }
                else
                {
                    // ToString keeps this a string concatenation, because adding two chars
                    // directly would give their integer sum.
                    strRes.Append(m_InfoSeperate.ToString() + m_InfoSeperate);
                }
            }
            return strRes.ToString();

        }

        public void NullSafeSet(DbCommand cmd, object value, int index, ISessionImplementor session)
        {
            if (value != null)
            {
                PersistDictionary dic = (PersistDictionary)value;
                // A non-null value is stored as its encoded string. Null is passed through, so the
                // column gets a database null.
                NHibernateUtil.String.NullSafeSet(cmd, dic.GetNullSafeSetString(), index, session);
            }
            else
            {
                NHibernateUtil.String.NullSafeSet(cmd, value, index, session);
            }
        }

        public object Replace(object original, object target, object owner)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [Browsable(false)]
        public Type ReturnedType
        {
            get { return typeof(PersistDictionary); }
        }

        [Browsable(false)]
        [XmlIgnore]
        public SqlType[] SqlTypes
        {
            get { return TYPES; }
        }

        #endregion
    }
}
