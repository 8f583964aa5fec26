/*
 * Wraps an AutoCAD DBObjectCollection as a list of ArxDBObject wrappers so it can be used through
 * IDBObjectCollection. The interface members take IDBObject but only work with ArxDBObject values,
 * throwing ArgumentException for anything else. The list is the working copy: reading
 * WrappedDBObjectCollection rebuilds the native collection from the list each time, while setting
 * it disposes the current contents and refills the list from the new native collection.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using AcadRuntime = Autodesk.AutoCAD.Runtime;

using Pelretec.Graphics.Interface.DatabaseServices;
using IGPRuntime = Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	// Implements the IDBObjectCollection interface.

    public class ArxDBObjectCollection : List<ArxDBObject>, IDBObjectCollection, IGPRuntime.IDisposableWrapper, IGPRuntime.IObjectWrapper
    {
        #region Private Part

		private DBObjectCollection m_WrappedDBObjectCollection = null;

        #endregion Private Part


        #region Constructor

		public ArxDBObjectCollection()
		{
			;
		}
		public ArxDBObjectCollection(DBObjectCollection theWrappedDBObjectCollection)
		{
			WrappedDBObjectCollection = theWrappedDBObjectCollection;
		}

        #endregion Constructor
		// __________________________________________________________________________________


		#region List<ArxDBObject>

		IDBObject IDBObjectCollection.this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				if(value is ArxDBObject)
				{
					base[index] = (ArxDBObject)value;
					return;
				}

				throw new ArgumentException();
			}
		}

		void IDBObjectCollection.Add(IDBObject value)
		{
			if(value is ArxDBObject)
			{
				base.Add((ArxDBObject)value);
				return;
			}

			throw new ArgumentException();
		}
		bool IDBObjectCollection.Contains(IDBObject value)
		{
			if(value is ArxDBObject)
			{
				return base.Contains((ArxDBObject)value);
			}

			throw new ArgumentException();
		}
		/// <summary>
		/// Copies every element to consecutive slots starting at index, so the array needs Count
		/// free slots from there or the indexing throws.
		/// </summary>
		void IDBObjectCollection.CopyTo(IDBObject[] array, int index)
		{
			for(int i = 0; i < Count; ++i)
			{
				array[index + i] = this[i];
			}
		}
		int IDBObjectCollection.IndexOf(IDBObject value)
		{
			if(value is ArxDBObject)
			{
				return base.IndexOf((ArxDBObject)value);
			}

			throw new ArgumentException();
		}
		void IDBObjectCollection.Insert(int index, IDBObject value)
		{
			if(value is ArxDBObject)
			{
				base.Insert(index, (ArxDBObject)value);
				return;
			}

			throw new ArgumentException();
		}
		void IDBObjectCollection.Remove(IDBObject value)
		{
			if(value is ArxDBObject)
			{
				base.Remove((ArxDBObject)value);
				return;
			}

			throw new ArgumentException();
		}


		#endregion List<ArxDBObject>

		#region IGPRuntime.IObjectWrapper

		object IGPRuntime.IObjectWrapper.WrappedObject
		{
			get
			{
				return this.WrappedDBObjectCollection;
			}
			set
			{
				if(value is DBObjectCollection)
				{
					WrappedDBObjectCollection = (DBObjectCollection)value;
					return;
				}

				throw new ArgumentException();
			}
		}


		#endregion IGPRuntime.IObjectWrapper

		#region IGPRuntime.IDisposableWrapper

		/// <summary>
		/// Empties the list as well as disposing and dropping the native collection, so a later
		/// read of WrappedDBObjectCollection builds a fresh empty one.
		/// </summary>
		public void Dispose()
		{
			this.Clear();
			if(m_WrappedDBObjectCollection != null)
			{
				m_WrappedDBObjectCollection.Dispose();
				m_WrappedDBObjectCollection = null;
			}
		}


		#endregion IGPRuntime.IDisposableWrapper


		#region Public API

		public DBObjectCollection WrappedDBObjectCollection
		{
			get
			{
				// The same native instance is cleared and refilled on every read, so a reference
				// returned earlier changes on the next read. A null list entry becomes a null
				// native entry, which keeps positions aligned with the list.
				if(m_WrappedDBObjectCollection != null)
				{
					// Clear the collection outside, instead, we clear it inside.
					m_WrappedDBObjectCollection.Clear();
				}
				else
				{
					m_WrappedDBObjectCollection = new DBObjectCollection();
				}

				foreach(ArxDBObject dbObject in this)
				{
					if(dbObject != null)
					{
						m_WrappedDBObjectCollection.Add(dbObject.WrappedDBObject);
					}
					else
					{
						m_WrappedDBObjectCollection.Add(null);
					}
				}

				return m_WrappedDBObjectCollection;
			}
			set
			{
				if(m_WrappedDBObjectCollection == value)
				{
					return;
				}

				// Clears the list and disposes the previous native collection before the new one
				// is adopted; assigning the same instance returns early above, so it is never
				// disposed by its own assignment.
				this.Dispose();
				m_WrappedDBObjectCollection = value;

				foreach(DBObject dbObject in m_WrappedDBObjectCollection)
				{
					base.Add(ArxDBObject.ConvertFrom(dbObject));
				}
			}
		}

		#endregion Public API

	}
}
