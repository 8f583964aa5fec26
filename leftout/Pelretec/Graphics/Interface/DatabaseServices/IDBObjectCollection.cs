/*
 * Declares a collection contract for database objects that extends the untyped IList with
 * IDBObject-typed indexer and list operations, combined with IDisposableWrapper.
 */
using System.Collections;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	public interface IDBObjectCollection : IList, IDisposableWrapper
	{	new IDBObject this[int index] { get; set; }

		void Add(IDBObject value);

		bool Contains(IDBObject value);

		void CopyTo(IDBObject[] array, int index);

		int IndexOf(IDBObject value);

		void Insert(int index, IDBObject value);

		void Remove(IDBObject value);
	} // interface
}
