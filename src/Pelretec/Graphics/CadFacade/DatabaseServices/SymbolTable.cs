using System;
using System.Collections;

using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices {
	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. These 
	/// include block definitions, layer names, linetype names, text 
	/// style names and viewport (window) configurations. 
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfSymbolTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfSymbolTable.GetEnumerator"/>.
	/// </summary>
	public abstract class CfSymbolTable : CfDBObject, ISymbolTable, IEnumerable {
		/// <summary>
		/// Constructs a symbol table that wraps the corresponding
		/// UNMANAGED CAD symbol table.
		/// </summary>
		/// <param name="wrappee">
		/// The CAD symbol table (instance of the UNMANAGED
		/// code type <code>AcDBSymbolTable</code>) that this 
		/// CadFacade symbol table wraps.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The argument <paramref name="wrappee"/> is null.
		/// </exception>
		protected CfSymbolTable(ISymbolTable wrappee) : base(wrappee) { }

		/// <summary>
		/// Constructs a symbol table that wraps the
		/// database-resident symbol table with the ID
		/// <paramref name="wrappeeId"/>.
		/// </summary>
		/// <param name="wrappeeId">
		/// The ID of the database-resident symbol table.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The argument <paramref name="wrappeeId"/> is null.
		/// </exception>
		protected CfSymbolTable(IObjectId wrappeeId) : base(wrappeeId) { }

		/// <summary>
		/// To access the CAD symbol table wrapped by this symbol table.
		/// </summary>
		/// <returns>
		/// The UNMANAGED CAD symbol table wrapped by this symbol table.
		/// </returns>
		protected ISymbolTable WrappedSymbolTable {
			// Yields null rather than throwing when the wrapped object is not an ISymbolTable.
			get { return WrappedRXObject as ISymbolTable; }
		}

		/// <summary>
		/// Constructs an instance of a CAD managed type that wraps the 
		/// argument <paramref name="wrappee"/>.
		/// </summary>
		/// <param name="wrappee">
		/// The CAD symbol table (instance of the UNMANAGED
		/// code type <code>AcDBSymbolTable</code>) that this 
		/// CadFacade symbol table wraps.
		/// </param>
		/// <returns>
		/// A CAD managed type instance that wraps the argument
		/// <paramref name="wrappee"/>.
		/// </returns>
		public static CfSymbolTable ConvertFrom(ISymbolTable wrappee) {
			// Returns null for any table type not listed below, so callers must check the result.
			// Each test is exclusive only while no wrapped type implements two of these
			// interfaces; if one ever did, the earlier test would win.
			if (wrappee is IBlockTable) 
				return new CfBlockTable(wrappee as IBlockTable);

			if (wrappee is IDimStyleTable)
				return new CfDimStyleTable(wrappee as IDimStyleTable);

			if (wrappee is ILayerTable)
				return new CfLayerTable(wrappee as ILayerTable);

			if (wrappee is ILinetypeTable)
				return new CfLinetypeTable(wrappee as ILinetypeTable);

			if (wrappee is IRegAppTable)
				return new CfRegAppTable(wrappee as IRegAppTable);

			if (wrappee is ITextStyleTable)
				return new CfTextStyleTable(wrappee as ITextStyleTable);

			if (wrappee is IUcsTable)
				return new CfUcsTable(wrappee as IUcsTable);

			if (wrappee is IViewportTable)
				return new CfViewportTable(wrappee as IViewportTable);

			if (wrappee is IViewTable)
				return new CfViewTable(wrappee as IViewTable);

			// Unrecognised symbol table kinds fall through to null instead of raising an
			// exception.
			return null;
		}

		///////////////////////////////////////////////////////
		// implementation of generic type interfaces
		///////////////////////////////////////////////////////
		#region ISymbolTable implementation

		/// <summary>
		/// Adds the argument <paramref name="value"/> to
		/// this symbol table.
		/// </summary>
		/// <param name="value">
		/// The symbol table record to add to
		/// this symbol table.
		/// </param>
		/// <returns>
		/// The ID of the added symbol table record.
		/// </returns>
		public IObjectId Add(CfSymbolTableRecord value) {
			// The table is opened for write; if it is already write-enabled, no transaction is
			// started and the existing open is reused.
			using (CfDBObjectAccessor<CfSymbolTable,ISymbolTable> accessor = 
				   new CfDBObjectAccessor<CfSymbolTable,ISymbolTable>(
					   this,AccessMode.Write)) {
				// The record's own wrapped object is handed to the table, and the returned ID is
				// stored so that later accessors can reopen the record by ID.
				value.InternalId = accessor.WrappedDBObject.Add(value.WrappedSymbolTableRecord);

				// Registration has to happen while the record still holds its wrapped object,
				// because the accessor reads aNDRObject.WrappedDBObject; clearing it first would
				// pass null.
				accessor.AddNewlyCreatedDatabaseResidentObject(value,true);
				// Dropping the direct reference makes later access reopen the record through a
				// transaction by its new ID.
				value.WrappedDBObject = null;
				// value.Id is read after InternalId was set, so it reflects the newly assigned ID.
				return value.Id;
			}
		}

		/// <summary>
		/// Retrieves an enumerator for traversing this 
		/// symbol table.
		/// </summary>
		/// <returns>
		/// A symbol table enumerator.
		/// </returns>
		public CfSymbolTable.Enumerator GetEnumerator() {
			// The record IDs are copied while the table is open for read, so the returned
			// enumerator does not depend on the read transaction that produced them.
			using (CfDBObjectAccessor<CfSymbolTable,ISymbolTable> accessor = 
				new CfDBObjectAccessor<CfSymbolTable,ISymbolTable>(
				this,AccessMode.Read)) {
				ArrayList ids = new ArrayList();
				IEnumerator wrapped = accessor.WrappedDBObject.GetEnumerator();
				while (wrapped.MoveNext())
					ids.Add(wrapped.Current);
				return new CfSymbolTable.Enumerator(ids.GetEnumerator());
			}
		}

		/// <summary>
		/// Retrieves the ID of the symbol table record with 
		/// the key (name) <paramref name="key"/>. 
		/// </summary>
		/// <param name="key">
		/// The key of the symbol table record.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The argument <paramref name="key"/> is null.
		/// </exception>
		/// <returns>
		/// The symbol table record ID specified by the 
		/// argument <paramref name="key"/>. If the symbol
		/// table contains no record with the specified 
		/// key, this method returns null.
		/// </returns>
		public IObjectId this[string key] {
			get {
				using (CfDBObjectAccessor<CfSymbolTable,ISymbolTable> accessor = 
					new CfDBObjectAccessor<CfSymbolTable,ISymbolTable>(
					this,AccessMode.Read)) {
					// A key that is absent yields null rather than an exception, as documented
					// above.
					return accessor.WrappedDBObject[key];
				}
			}
		}

		/// <summary>
		/// Adds the argument <paramref name="value"/> to
		/// this symbol table.
		/// </summary>
		/// <param name="value">
		/// The symbol table record to add to
		/// this symbol table.
		/// </param>
		/// <returns>
		/// The ID of the added symbol table record.
		/// </returns>
		public IObjectId Add(ISymbolTableRecord value) {
			// A record that is not a CfSymbolTableRecord becomes null here, and the inner Add then
			// fails when it dereferences value.
			return Add(value as CfSymbolTableRecord);
		}

		#endregion

		// implementation of the IEnumerable interface,
		// namely its GetEnumerator() method
		#region IEnumerable interface implementation

		/// <summary> 
		/// Retrieves an enumerator instance that implements the non-generic 
		/// interface <code>System.Collections.IEnumerator</code> for this 
		/// symbol table. The returned enumerator object can be
		/// used to iterate through the elements of this symbol
		/// table.
		/// </summary>
		/// <returns>
		/// An instance of a type that implements
		/// the interface <see cref="Enumerator"/>
		/// for this symbol table.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		#endregion

		// implementation of ISymbolTable methods
		// simply calling wrapped CAD object's methods
		#region ISymbolTable methods

		/// <summary>
		/// To determine whether this symbol table has 
		/// a symbol table record with the specified 
		/// object ID.
		/// </summary>
		/// <param name="id">
		/// The ID of the symbol table record.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The argument <paramref name="id"/> is null.
		/// </exception>
		/// <returns>
		/// <c>true</c> if this symbol table
		/// has a symbol table record with the specified 
		/// object ID; <c>false</c> otherwise.
		/// </returns>
		public bool Has(IObjectId id) {
			using (CfDBObjectAccessor<CfSymbolTable,ISymbolTable> accessor = 
				new CfDBObjectAccessor<CfSymbolTable,ISymbolTable>(
				this,AccessMode.Read)) {
				// Read access only; no transaction is opened when the table is already
				// read-enabled.
				return accessor.WrappedDBObject.Has(id);
			}
		}

		/// <summary>
		/// To determine whether this symbol table has 
		/// a symbol table record with the specified 
		/// key (name).
		/// </summary>
		/// <param name="key">
		/// The key of the symbol table record.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The argument <paramref name="key"/> is null.
		/// </exception>
		/// <returns>
		/// <c>true</c> if this symbol
		/// table has a symbol table record with the specified key name; <c>false</c> otherwise.
		/// </returns>
		public bool Has(string key) {
			using (CfDBObjectAccessor<CfSymbolTable,ISymbolTable> accessor = 
				new CfDBObjectAccessor<CfSymbolTable,ISymbolTable>(
				this,AccessMode.Read)) {
				return accessor.WrappedDBObject.Has(key);
			}
		}

		#endregion

		#region inner class Enumerator implementation

		/// <summary>
		/// An iterator over the records of a symbol table.
		/// Each element is returned as the managed symbol table
		/// record wrapping the record ID yielded by the wrapped
		/// enumerator.
		/// </summary> 
		public class Enumerator : System.Collections.Generic.IEnumerator<CfSymbolTableRecord> {

			// the wrapped enumerator object
			private System.Collections.IEnumerator WrappedEnumerator = null;

			/// <summary> 
			/// Constructs a symbol table enumerator that wraps the
			/// argument <paramref name="wrappee"/>.
			/// </summary>
			/// <param name="wrappee">
			/// The symbol table enumerator to be wrapped.
			/// </param>
			internal Enumerator(IEnumerator wrappee) { 
				WrappedEnumerator = wrappee;
			}

			#region IEnumerator implementation

			/// <value>
			/// Gets the symbol table record at the current position
			/// of the iteration.
			/// </value>
			public CfSymbolTableRecord Current {
				get {
					// Each access builds a new managed wrapper from the current ID, so two reads
					// of Current return distinct instances. The cast throws if the ID does not map
					// to a symbol table record.
					return (CfSymbolTableRecord)CfDBObject.ConvertFrom(
						(IObjectId)WrappedEnumerator.Current);
				}
			}

			object IEnumerator.Current {
				get { return Current; }
			}

			/// <summary> 
			/// Advances the iterator to the next record in the symbol table.
			/// </summary>
			public bool MoveNext() { return WrappedEnumerator.MoveNext(); }

			/// <summary> 
			/// Resets the iterator to the beginning of the symbol table.
			/// </summary>
			public void Reset() { WrappedEnumerator.Reset(); }

			/// <summary>
			/// Nothing is released here; the wrapped enumerator is not disposed.
			/// </summary>
			public void Dispose() { }

			#endregion
		}

		#endregion
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds block symbols (names).
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfBlockTable : CfSymbolTable, IBlockTable {	
		public CfBlockTable(IBlockTable wrappee) : base(wrappee) { }
		public CfBlockTable(IObjectId wrappee) : base(wrappee) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds dimension style records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfDimStyleTable : CfSymbolTable, IDimStyleTable {
		public CfDimStyleTable(IDimStyleTable wrappee) : base(wrappee) { }
		public CfDimStyleTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds layer table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfLayerTable : CfSymbolTable, ILayerTable {
		public CfLayerTable(ILayerTable wrappee) : base(wrappee) { }
		public CfLayerTable(IObjectId wrappeeId) : base(wrappeeId) { }
	
		/// <summary>
		/// Opens the layer table for read only before forwarding the call.
		/// </summary>
		public void GenerateUsageData() { 
			using (CfDBObjectAccessor<CfLayerTable,ILayerTable> accessor = 
				   new CfDBObjectAccessor<CfLayerTable,ILayerTable>(
				   this,AccessMode.Read)) {
				accessor.WrappedDBObject.GenerateUsageData(); 
			}
		}
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds linetype table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfLinetypeTable : CfSymbolTable, ILinetypeTable {
		public CfLinetypeTable(ILinetypeTable wrappee) : base(wrappee) { }
		public CfLinetypeTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds registered application table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfRegAppTable : CfSymbolTable, IRegAppTable {
		public CfRegAppTable(IRegAppTable wrappee) : base(wrappee) { }
		public CfRegAppTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds text style table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfTextStyleTable : CfSymbolTable, ITextStyleTable {
		public CfTextStyleTable(ITextStyleTable wrappee) : base(wrappee) { }
		public CfTextStyleTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds UCS table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfUcsTable : CfSymbolTable, IUcsTable {
		public CfUcsTable(IUcsTable wrappee) : base(wrappee) { }
		public CfUcsTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds viewport table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfViewportTable : CfSymbolTable, IViewportTable {
		public CfViewportTable(IViewportTable wrappee) : base(wrappee) { }
		public CfViewportTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}

	/// <summary>
	/// Symbol tables hold the named symbols of a drawing. 
	/// This symbol table holds view table records.
	/// To retrieve a pointer to the object of a desired name in a table, 
	/// use <see cref="CfBlockTable.this">operator []</see>. To traverse a 
	/// symbol table, use <see cref="CfBlockTable.GetEnumerator"/>.
	/// </summary>
	public sealed class CfViewTable : CfSymbolTable, IViewTable {
		public CfViewTable(IViewTable wrappee) : base(wrappee) { }
		public CfViewTable(IObjectId wrappeeId) : base(wrappeeId) { }
	}
}
