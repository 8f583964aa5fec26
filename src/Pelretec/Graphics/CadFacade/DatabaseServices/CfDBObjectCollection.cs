/*
 * Keeps a list of facade CfDBObject wrappers and mirrors it into a platform IDBObjectCollection.
 * The explicit IDBObjectCollection members accept only CfDBObject values and throw
 * ArgumentException for anything else. Reading WrappedDBObjectCollection rebuilds the wrapped
 * collection from the current list. Assigning one disposes the current state and refills the list
 * by converting each wrapped object.
 */
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	using System;
	using System.Collections.Generic;
	using Pelretec.Graphics.Interface.ApplicationServices;
	using Pelretec.Graphics.Interface.DatabaseServices;
	using Pelretec.Graphics.Interface.Runtime;

	public class CfDBObjectCollection : List<CfDBObject>, IDBObjectCollection
	{	private IDBObjectCollection m_WrappedDBObjectCollection;

		public CfDBObjectCollection()
		{ }

		public CfDBObjectCollection(IDBObjectCollection theWrappedDBObjectCollection)
		{	WrappedDBObjectCollection = theWrappedDBObjectCollection;
		} // method

		#region IDBObjectCollection Members

		/// <summary>
		/// A null value fails the is test, so these explicit members throw on null, even Contains,
		/// which does not return false.
		/// </summary>
		IDBObject IDBObjectCollection.this[int index]
		{	get { return this[index]; }
			set { if (value is CfDBObject) this[index] = (CfDBObject)value; else throw new ArgumentException(); }
		} // property

		void IDBObjectCollection.Add(IDBObject value)
		{	if (value is CfDBObject) this.Add((CfDBObject)value); else throw new ArgumentException();
		} // method

		bool IDBObjectCollection.Contains(IDBObject value)
		{	if (value is CfDBObject) return this.Contains((CfDBObject)value); else throw new ArgumentException();
		} // method

		/// <summary>
		/// Has no bounds checks of its own; array needs room for Count elements starting at index,
		/// or the indexing throws.
		/// </summary>
		void IDBObjectCollection.CopyTo(IDBObject[] array, int index)
		{	for (int i = 0; i < Count; i++)
				array[index+i] = this[i];
		} // method

		int IDBObjectCollection.IndexOf(IDBObject value)
		{	if (value is CfDBObject) return this.IndexOf((CfDBObject)value); else throw new ArgumentException();
		} // method

		void IDBObjectCollection.Insert(int index, IDBObject value)
		{	if (value is CfDBObject) this.Insert(index, (CfDBObject)value); else throw new ArgumentException();
		} // method

		void IDBObjectCollection.Remove(IDBObject value)
		{	if (value is CfDBObject) Remove((CfDBObject)value); else throw new ArgumentException();
		} // method

		#endregion
		#region IObjectWrapper Members

		object IObjectWrapper.WrappedObject
		{	get { return this.WrappedDBObjectCollection; }
			set { WrappedDBObjectCollection = value as IDBObjectCollection; }
		} // property

		#endregion
		#region IDisposable Members

		/// <summary>
		/// Clearing the list first matters because the setter below calls Dispose to start from an
		/// empty list.
		/// </summary>
		public void Dispose()
		{
			this.Clear();
			if (m_WrappedDBObjectCollection != null)
			{	m_WrappedDBObjectCollection.Dispose();
				m_WrappedDBObjectCollection = null;
			} // if
		} // method

		#endregion
		#region IObjectWrapper Members

		/// <summary>
		/// Each read clears and refills the same wrapped collection, which is created through
		/// DBObjectFactory on first use. A result held from an earlier read therefore changes too.
		/// A null list entry becomes a null entry at the same position.
		/// </summary>
		public IDBObjectCollection WrappedDBObjectCollection
		{	get
			{	if (m_WrappedDBObjectCollection != null)
					m_WrappedDBObjectCollection.Clear();
				else
					m_WrappedDBObjectCollection = Application.Instance.DBObjectFactory.CreateDBObjectCollection();
				foreach (CfDBObject dbObject in this)
					if (dbObject != null)
						m_WrappedDBObjectCollection.Add(dbObject.WrappedDBObject);
					else
						m_WrappedDBObjectCollection.Add(null);
				return m_WrappedDBObjectCollection;
			} // get
			set
			{	if (m_WrappedDBObjectCollection == value)
					return;
				// Disposes the previously wrapped collection and empties this list before the new
				// collection is loaded.
				this.Dispose();
				m_WrappedDBObjectCollection = value;
				if (m_WrappedDBObjectCollection == null)
					return;
				// Each element is converted with CfDBObject.ConvertFrom and appended, giving one
				// wrapper per element in the same order.
				foreach (IDBObject dbObject in m_WrappedDBObjectCollection)
					this.Add(CfDBObject.ConvertFrom(dbObject));
			} // set
		} // property

		#endregion
	} // class
}
