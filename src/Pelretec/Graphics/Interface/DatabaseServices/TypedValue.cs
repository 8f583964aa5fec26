/*
 * Pairs an integer type code with a value of any type and collects such pairs in a list.
 * TypedValue compares by type code plus Value.Equals. Its XmlElement attributes let XmlSerializer
 * choose an element name from the runtime type of Value. TypedValueList adds overloads that build
 * pairs from loose code and value arguments.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public struct TypedValue
    {
        private int m_TypeCode;
        private object m_Value;

        public TypedValue(int typeCode, object value)
        {
            m_TypeCode = typeCode;
            m_Value = value;
        }

        public static bool operator !=(TypedValue a, TypedValue b)
        {
            return (a.TypeCode != b.TypeCode || !(a.Value.Equals(b.Value)));
        }

        public static bool operator ==(TypedValue a, TypedValue b)
        {
            return (a.TypeCode == b.TypeCode && a.Value.Equals(b.Value));
        }

        public int TypeCode
        {
            get { return m_TypeCode; }
        }

        /// <summary>
        /// Value is declared as object, so these attributes map each allowed runtime type to its
        /// own element name; a double is written as DwgReal and a string as DwgText.
        /// </summary>
        [XmlElement("DwgInt16", typeof(System.Int16))]
        [XmlElement("DwgPoint3d", typeof(GePoint3d))]
        [XmlElement("DwgVector3d", typeof(GeVector3d))]
        [XmlElement("DwgReal", typeof(double))]
        [XmlElement("DwgInt32", typeof(int))]
        [XmlElement("DwgObjectId", typeof(IObjectId))]
        [XmlElement("DwgText", typeof(string))]
        public object Value
        {
            get { return m_Value; }
        }

        public override bool Equals(object obj)
        {
            return obj is TypedValue && this == (TypedValue)obj;
        }

        public override int GetHashCode()
        {
            // Hashes only the type code. This agrees with ==, since equal pairs always share a
            // type code, but every pair with the same code gets the same hash.
            return TypeCode.GetHashCode();
        }

        public override string ToString()
        {
            // A code of 1 with the value "abc" prints as {1,abc}.
            return "{" + TypeCode.ToString() + "," + Value.ToString() + "}";
        }
    }

    public sealed class TypedValueList : List<TypedValue>
    {
        #region Constructors

        public TypedValueList()
        {

        }
        
        /// <summary>
        /// Copies the given pairs into the list in order.
        /// </summary>
        public TypedValueList(params TypedValue[] values)
            : base(values)
        {

        }

        ///<summary>
        ///Creates a TypedValue[] from a dxfCode and a value (and optionally 
        ///additional pairs of dxfCodes and values).
        ///</summary>
        public TypedValueList(int firstTypeCode, object firstValue, params object[] otherPairs)
        {
            // The list starts with the first pair, followed by each pair from otherPairs in order.
            Add(firstTypeCode, firstValue, otherPairs);
        }

        #endregion

        #region Public Methods

        public void Add(int aTypeCode, object aValue)
        {
            // With exactly two arguments, overload resolution picks this method over the params
            // overload, so no empty array is built.
            Add(new TypedValue(aTypeCode, aValue));
        }

        /// <summary>
        /// Add TypedValues to this TypedValueList
        /// </summary>
        /// <param name="values">The values to be added</param>
        public void Add(params TypedValue[] values)
        {
            AddRange(values);
        }

        ///<summary>
        ///Creates a TypedValue[] from a dxfCode and a value (and optionally 
        ///additional pairs of dxfCodes and values).
        ///</summary>
        public void Add(int firstTypeCode, object firstValue, params object[] otherPairs)
        {
            Add(firstTypeCode, firstValue);

            // otherPairs alternates code and value: each even-index item is cast to int and the
            // next item is its value, so the array needs an even length. With a first pair of (0,
            // "LINE") and otherPairs (8, "A", 62, 1), the list gets three pairs in that order.
            for (int i = 0; i < otherPairs.Length; i += 2)
            {
                Add((int)otherPairs[i], otherPairs[i + 1]);
            }
        }

        #endregion
    }
}
