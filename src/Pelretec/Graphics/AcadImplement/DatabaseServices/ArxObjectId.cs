/*
 * Wraps an AutoCAD ObjectId in a value type implementing IObjectId, so wrapped and raw ids mix
 * freely. Implicit conversions run both ways, the equality and ordering operators and Equals defer
 * to the wrapped id, and the static helpers copy whole lists and arrays between the two forms. The
 * database properties build a new ArxDatabase wrapper on each read. Being a struct, it is copied
 * on assignment, so the WrappedObject setter changes only the copy it is called on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Common.TechSupport;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 对AutoDesk.AutoCAD.DatabaseServices.ObjectId的包装器类
	/// </summary>
	public struct ArxObjectId : IObjectId
	{
        /// <summary>
        /// Wraps ObjectId.Null; Convert returns it for a null IObjectId.
        /// </summary>
        public static readonly ArxObjectId Null = new ArxObjectId(Autodesk.AutoCAD.DatabaseServices.ObjectId.Null);
        public Autodesk.AutoCAD.DatabaseServices.ObjectId WrappedObjectId;

        public ArxObjectId(Autodesk.AutoCAD.DatabaseServices.ObjectId acadWrappee) { WrappedObjectId = acadWrappee; }
        /// <summary>
        /// The long or pointer value is wrapped whole as a pointer, so no high bits are dropped on
        /// 64-bit input.
        /// </summary>
        public ArxObjectId(long oldId) { WrappedObjectId = new Autodesk.AutoCAD.DatabaseServices.ObjectId(new IntPtr(oldId)); }
        public ArxObjectId(IntPtr oldId) { WrappedObjectId = new Autodesk.AutoCAD.DatabaseServices.ObjectId(oldId); }

        #region operator
		/// <summary>
		/// The operators compare only the wrapped ids. The overloads taking a raw ObjectId on the
		/// right let a wrapper be tested against one without a conversion.
		/// </summary>
		public static bool operator !=(ArxObjectId a, ArxObjectId b) { return a.WrappedObjectId != b.WrappedObjectId; }
        public static bool operator ==(ArxObjectId a, ArxObjectId b) { return a.WrappedObjectId == b.WrappedObjectId; }
		public static bool operator <(ArxObjectId value1, ArxObjectId value2) { return value1.WrappedObjectId < value2.WrappedObjectId; }
		public static bool operator >(ArxObjectId value1, ArxObjectId value2) { return value1.WrappedObjectId > value2.WrappedObjectId; }        
		public static bool operator !=(ArxObjectId a, Autodesk.AutoCAD.DatabaseServices.ObjectId b) { return a.WrappedObjectId != b; }
        public static bool operator ==(ArxObjectId a, Autodesk.AutoCAD.DatabaseServices.ObjectId b) { return a.WrappedObjectId == b; }
        /// <summary>
        /// These implicit conversions let the list and array helpers below add or assign one form
        /// where the other is expected.
        /// </summary>
        public static implicit operator ArxObjectId(Autodesk.AutoCAD.DatabaseServices.ObjectId operand) { return new ArxObjectId(operand); }
        public static implicit operator Autodesk.AutoCAD.DatabaseServices.ObjectId(ArxObjectId operand) { return operand.WrappedObjectId; }
        #endregion operator

        #region 类型转换服务
        /// <summary>
        /// Builds a new list in the source's enumeration order; an empty source gives an empty
        /// list.
        /// </summary>
        public static IList<ArxObjectId> ConvertToList(IEnumerable<Autodesk.AutoCAD.DatabaseServices.ObjectId> source)
        {
            List<ArxObjectId> returnVal = new List<ArxObjectId>();

            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId AcObjId in source)
            {
                returnVal.Add(AcObjId);
            }
            return returnVal;
        }
        public static IList<Autodesk.AutoCAD.DatabaseServices.ObjectId> ConvertToList(IEnumerable<ArxObjectId> source)
        {
            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> returnVal = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

            foreach (ArxObjectId objId in source)
            {
                returnVal.Add(objId);
            }
            return returnVal;
        }
        /// <summary>
        /// Sized from Count and filled by index; an empty list gives an empty array.
        /// </summary>
        public static ArxObjectId[] ConvertToArray(IList<Autodesk.AutoCAD.DatabaseServices.ObjectId> source)
        {
            ArxObjectId[] arrayObjectId = new ArxObjectId[source.Count];

            for (int i = 0; i < arrayObjectId.Length; i++)
            {
                arrayObjectId[i] = source[i];
            }
            return arrayObjectId;
        }
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId[] ConvertToArray(IList<ArxObjectId> source)
        {
            Autodesk.AutoCAD.DatabaseServices.ObjectId[] arrayObjectId = new Autodesk.AutoCAD.DatabaseServices.ObjectId[source.Count];

            for (int i = 0; i < arrayObjectId.Length; i++)
            {
                arrayObjectId[i] = source[i];
            }
            return arrayObjectId;
        }
        /// <summary>
        /// Each element is unboxed. Any IObjectId that is not an ArxObjectId throws
        /// InvalidCastException, and a null element throws NullReferenceException.
        /// </summary>
        public static ArxObjectId[] ConvertToArray(IList<IObjectId> source)
        {
            ArxObjectId[] arrayObjectId = new ArxObjectId[source.Count];

            for (int i = 0; i < arrayObjectId.Length; i++)
            {
                arrayObjectId[i] = (ArxObjectId)source[i];
            }
            return arrayObjectId;
        }        
        /// <summary>
        /// A null source maps to Null; a non-null source that is not an ArxObjectId throws
        /// InvalidCastException.
        /// </summary>
        public static ArxObjectId Convert(IObjectId source)
        {
            return (source == null) ? Null : (ArxObjectId)source;
        }
        #endregion 类型转换服务

        #region IObjectId 成员
		public bool Compare(ArxObjectId other) { return WrappedObjectId.Compare(other.WrappedObjectId); }
        /// <summary>
        /// Another wrapper is compared by its wrapped id. Anything else, such as a boxed raw
        /// ObjectId, goes to the wrapped id's own Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ArxObjectId)
                return WrappedObjectId.Equals(((ArxObjectId)obj).WrappedObjectId);
            else
                return WrappedObjectId.Equals(obj);
        }
        public override int GetHashCode() { return WrappedObjectId.GetHashCode(); }
        public override string ToString() { return WrappedObjectId.ToString(); }
		public string ToString(IFormatProvider provider) { return WrappedObjectId.ToString(provider); }
		public ArxDatabase Database { get { return new ArxDatabase(WrappedObjectId.Database); } }
        public ArxDatabase OriginalDatabase { get { return new ArxDatabase(WrappedObjectId.OriginalDatabase); } }
        IDatabase IObjectId.Database { get { return this.Database; } }
        /// <summary>
        /// 返回一个值指示实体是否被删除;
        /// </summary>
		public bool IsEffectivelyErased { get { return WrappedObjectId.IsEffectivelyErased; } }
        /// <summary>
        /// 返回一个值指示对象是否已被删除;
        /// </summary>
		public bool IsErased { get { return WrappedObjectId.IsErased; } }
        /// <summary>
        /// 返回一个布尔值说明是否ObjectId是空;
        /// </summary>
		public bool IsNull { get { return WrappedObjectId.IsNull; } }
        /// <summary>
        /// 返回ObjectId的有效性
        /// </summary>
        public bool IsValid { get { return WrappedObjectId.IsValid; } }
        /// <summary>
        /// 返回一个值指示对象必须取回并实例化;
        /// </summary>
		public bool ObjectLeftOnDisk { get { return WrappedObjectId.ObjectLeftOnDisk; } }
        /// <summary>
        /// 返回当AutoCAD读入一个ObjectID值ObjectID老系统的实体的ID
        /// </summary>
		public int OldId { get { return WrappedObjectId.OldId; } }
        IDatabase IObjectId.OriginalDatabase { get { return this.OriginalDatabase; } }

        #endregion

        #region IComparable 成员
        /// <summary>
        /// Orders by OldId, whereas &lt; and &gt; use the ObjectId operators. Null sorts before
        /// this value, any other type throws NotDesiredArgumentTypeException, and for OldIds 5 and
        /// 8 the result is negative.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            if (obj.GetType() != typeof(ArxObjectId))
                throw new NotDesiredArgumentTypeException(obj.GetType(), typeof(ArxObjectId));
            ArxObjectId asObj = (ArxObjectId)obj;

            return WrappedObjectId.OldId.CompareTo(asObj.WrappedObjectId.OldId);
        }
        #endregion
        #region IObjectWrapper 成员
        public object WrappedObject
        {
            get
            {
                return WrappedObjectId;
            }
            // The value is unboxed to an ObjectId, so any other type throws InvalidCastException.
            set
            {
                WrappedObjectId = (Autodesk.AutoCAD.DatabaseServices.ObjectId)value;
            }
        }
        #endregion
        #region IDisposableWrapper 成员
        /// <summary>
        /// The struct holds only an ObjectId, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
