/*
 * Wraps an interface-layer dictionary object and turns each member into a single forwarded call
 * inside a CfDBObjectAccessor scope. The scope is opened in Read mode for queries and in Write
 * mode for changes, and it is disposed as soon as that call returns. An instance starts from one
 * of three sources: a new dictionary from the application's object factory, an existing
 * dictionary, or an object id. Storing a CfDBObject facade hands its wrapped object to the
 * dictionary and leaves the facade holding only the returned id. The public enumerator copies the
 * entries out while the read scope is open.
 */
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfDBDictionary : CfDBObject, IDBDictionary
	{
		/// <summary>
		/// The parameterless form asks Application.Instance's DBObjectFactory for a fresh
		/// dictionary and passes it to the wrapping constructor.
		/// </summary>
		public CfDBDictionary()
			: this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateDictionary())
		{

		}
		public CfDBDictionary(IDBDictionary wrappee) : base(wrappee)
		{
		}
		public CfDBDictionary(IObjectId wrappee) : base(wrappee)
		{
		}

		/// <summary>
		/// The key and the value's wrapped object go to the wrapped dictionary under a write scope,
		/// and the id that comes back becomes the value's InternalId. The value is registered with
		/// the accessor while its WrappedDBObject is still set, and only after that is the
		/// reference cleared. From then on the facade carries just the id, and its Id is what the
		/// caller gets back. A null newValue fails at the first dereference.
		/// </summary>
		public IObjectId SetAt(string searchKey, CfDBObject newValue)
		{
			using(CfDBObjectAccessor<CfDBDictionary, IDBDictionary> accessor = new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
			{
				newValue.InternalId = this.WrappedDBDictionary.SetAt(searchKey, newValue.WrappedDBObject);
				accessor.AddNewlyCreatedDatabaseResidentObject(newValue, true);
				newValue.WrappedDBObject = null;
				return newValue.Id;
			}

		}

		#region IDBDictionary Members
		/// <summary>
		/// This is a direct cast, so a wrapped object that is not an IDBDictionary throws
		/// InvalidCastException on first use instead of yielding null. Every use of this property
		/// sits inside an accessor scope.
		/// </summary>
		private IDBDictionary WrappedDBDictionary { get { return (IDBDictionary) this.WrappedDBObject; } }

		/// <summary>
		/// Even a plain count is read inside a read scope, and every member below follows the same
		/// pattern of opening a scope around the forwarded call.
		/// </summary>
		public int Count {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.Count;
			}
		}

		public DuplicateRecordCloning MergeStyle {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.MergeStyle;
			}
			set {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
					WrappedDBDictionary.MergeStyle = value;
			}
		}

		public bool TreatElementsAsHard {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.TreatElementsAsHard;
			}
			set {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
					WrappedDBDictionary.TreatElementsAsHard = value;
			}
		}

		/// <summary>
		/// This is the string-keyed indexer. Reads open a read scope, assignments open a write
		/// scope, and the value is passed through unchanged.
		/// </summary>
		public object this[string key] {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary[key];
			}
			set {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
					WrappedDBDictionary[key] = value;
			}
		}

		public bool Contains(IObjectId objId)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				return WrappedDBDictionary.Contains(objId);
		}

		public bool Contains(string entryName)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				return WrappedDBDictionary.Contains(entryName);
		}

		public void CopyTo(System.Collections.DictionaryEntry[] array, int index)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				WrappedDBDictionary.CopyTo(array, index);
		}

		public IObjectId GetAt(string entryName)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				return WrappedDBDictionary.GetAt(entryName);
		}

		public string NameAt(IObjectId objId)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				return WrappedDBDictionary.NameAt(objId);
		}

		public void Remove(IObjectId objId)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
				WrappedDBDictionary.Remove(objId);
		}

		public IObjectId Remove(string key)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
				return WrappedDBDictionary.Remove(key);
		}

		/// <summary>
		/// A CfDBObject goes through the overload above; any other value is stored directly
		/// while the dictionary is open for write.
		/// </summary>
		public IObjectId SetAt(string searchKey, IDBObject newValue)
		{
			// The as cast yields null both for values that are not facades and for a null
			// newValue. A null value therefore skips the facade overload and goes straight to the
			// wrapped dictionary.
			CfDBObject facadeValue = newValue as CfDBObject;
			if(facadeValue != null)
				return SetAt(searchKey, facadeValue);
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
				return WrappedDBDictionary.SetAt(searchKey, newValue);
		}

		public void SetName(string oldName, string newName)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
				WrappedDBDictionary.SetName(oldName, newName);
		}

		#endregion
		#region IDictionary Members
		/// <summary>
		/// The explicit IDictionary members take object keys and pass them on without checking
		/// their type, so the wrapped dictionary decides what it accepts.
		/// </summary>
		void System.Collections.IDictionary.Add(object key, object value)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
				WrappedDBDictionary.Add(key, value);
		}

		void System.Collections.IDictionary.Clear()
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
				WrappedDBDictionary.Clear();
		}

		bool System.Collections.IDictionary.Contains(object key)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				return WrappedDBDictionary.Contains(key);
		}

		/// <summary>
		/// The entries are read inside the read scope and the returned enumerator walks that
		/// copy, so it stays usable after the accessor is disposed.
		/// </summary>
		public System.Collections.IDictionaryEnumerator GetEnumerator()
		{
			// OrderedDictionary keeps entries in the order the source enumerator yields them. Its
			// Add throws on a null key or a repeated key, and either one in the source makes the
			// whole call fail.
			System.Collections.Specialized.OrderedDictionary entries = new System.Collections.Specialized.OrderedDictionary();
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
			{
				System.Collections.IDictionaryEnumerator source = WrappedDBDictionary.GetEnumerator();
				while(source.MoveNext())
					entries.Add(source.Key, source.Value);
			}
			return entries.GetEnumerator();
		}

		bool System.Collections.IDictionary.IsFixedSize {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.IsFixedSize;
			}
		}

		bool System.Collections.IDictionary.IsReadOnly {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.IsReadOnly;
			}
		}

		System.Collections.ICollection System.Collections.IDictionary.Keys {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.Keys;
			}
		}

		void System.Collections.IDictionary.Remove(object key)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
                WrappedDBDictionary.Remove(key);
		}

		System.Collections.ICollection System.Collections.IDictionary.Values {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.Values;
			}
		}

		/// <summary>
		/// The casts select the object-keyed IDictionary indexer on the wrapped object rather than
		/// the string-keyed one that the public indexer uses.
		/// </summary>
		object System.Collections.IDictionary.this[object key] {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return ((System.Collections.IDictionary) WrappedDBDictionary)[key];
			}
			set {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
					((System.Collections.IDictionary) WrappedDBDictionary)[key] = value;
			}
		}
		#endregion
		#region ICollection Members
		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Write))
                WrappedDBDictionary.CopyTo(array, index);
		}

		bool System.Collections.ICollection.IsSynchronized {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot {
			get {
				using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
					return WrappedDBDictionary.SyncRoot;
			}
		}
		#endregion
		#region IEnumerable Members
		/// <summary>
		/// Unlike the public GetEnumerator, this returns the wrapped dictionary's own enumerator.
		/// It is obtained inside the read scope and handed out after that scope is disposed.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			using(new CfDBObjectAccessor<CfDBDictionary, IDBDictionary>(this, AccessMode.Read))
				return ((System.Collections.IEnumerable) WrappedDBDictionary).GetEnumerator();
		}
		#endregion
	}
}
