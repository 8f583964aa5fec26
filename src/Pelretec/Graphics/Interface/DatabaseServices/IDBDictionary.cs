/*
 * Dictionary object contract that adds string-keyed and IObjectId-keyed lookups, renames and
 * removals on top of the non-generic IDictionary it also implements.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.Runtime;
using System.Collections;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	public interface IDBDictionary :
		IDBObject,
		IRXObject,
		ICloneable,
		ICopyable,
		IComparable,
		IDisposableWrapper,
		IObjectWrapper,
		IDisposable,
		IDictionary,
		ICollection,
		IEnumerable
	{
		// Properties
		int Count { get; }
		DuplicateRecordCloning MergeStyle { get; set; }
		bool TreatElementsAsHard { get; set; }

		/// <summary>
		/// String-keyed indexer beside IDictionary's object-keyed one; both return object.
		/// </summary>
		object this[string key] { get; set; }

		bool Contains(IObjectId objId);
		bool Contains(string entryName);
		void CopyTo(DictionaryEntry[] array, int index);
		IObjectId GetAt(string entryName);
		string NameAt(IObjectId objId);
		void Remove(IObjectId objId);
		/// <summary>
		/// Removing by key returns an IObjectId, while the IObjectId overload above returns void.
		/// </summary>
		IObjectId Remove(string key);
		IObjectId SetAt(string searchKey, IDBObject newValue);
		void SetName(string oldName, string newName);
	}

}
