/*
 * Root contract for database objects, covering their id, open and erase state, and extended data,
 * plus a typed list of such objects. IDBObjectCollection is what IDBCurve's offset and split
 * methods return.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	[CADWrapper("DBObject")]
	public interface IDBObject :
		IRXObject,
		ICloneable,
		ICopyable,
		IComparable,
		IDisposableWrapper,
		IObjectWrapper,
		IDisposable 
	{
		// Methods
		void Delete();
        IObjectId Id { get; }
        bool IsNewObject { get; }
        bool IsTransactionResident { get; }
        bool IsReadEnabled { get; }
        bool IsWriteEnabled { get; }
        bool IsErased { get; set; }
        IDBObjectExtendedData ExtendedData { get; set; }
        IDBObjectExtendedData GetXDataForApplication(string applicationName);

    }

    [CADWrapper("DBObjectCollection")]
    public interface IDBObjectCollection:
        System.Collections.IList, 
        System.Collections.ICollection, 
        System.Collections.IEnumerable, 
        IDisposableWrapper, 
        IObjectWrapper, 
        IDisposable 
    {
        /// <summary>
        /// The new modifier hides IList's object indexer, so code holding an IDBObjectCollection
        /// reads IDBObject without casting. Code holding the same object as IList still sees
        /// object.
        /// </summary>
        new IDBObject  this [ int index ] { get; set; }
        void Add (IDBObject value);
        bool Contains (IDBObject value);
        void CopyTo (IDBObject[] array, int index);
        int IndexOf (IDBObject value);
        void Insert (int index, IDBObject value);
        void Remove (IDBObject value);
    }

}
