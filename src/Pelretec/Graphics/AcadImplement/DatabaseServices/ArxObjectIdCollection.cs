/*
 * Wraps an AutoCAD ObjectIdCollection as a list of ArxObjectId wrappers exposed through
 * IObjectIdCollection. The members that take IObjectId hide the List methods with new and cast the
 * argument straight to ArxObjectId, so an argument of another type makes the cast throw rather
 * than an ArgumentException. Reading WrappedObjectIdCollection rebuilds the native collection from
 * the list; setting it disposes the current contents and refills the list from the new collection.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using AcadRuntime = Autodesk.AutoCAD.Runtime;

using Pelretec.Graphics.Interface.DatabaseServices;
using IGPRuntime = Pelretec.Graphics.Interface.Runtime;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	// Implements the IObjectIdCollection interface.

    public class ArxObjectIdCollection : List<ArxObjectId>, IObjectIdCollection, IGPRuntime.IDisposableWrapper, IGPRuntime.IObjectWrapper
    {
        #region Private Part

		ObjectIdCollection m_WrappedObjectIdCollection = null;

        #endregion


		public ArxObjectIdCollection()
		{
			;
		}
		public ArxObjectIdCollection(ObjectIdCollection theWrappedObjectIdCollection)
		{
			WrappedObjectIdCollection = theWrappedObjectIdCollection;
		}
		// __________________________________________________________________________________


		#region List<ArxObjectId>

		public new IObjectId this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				base[index] = (ArxObjectId)value;
			}
		}


		public new void Add(IObjectId value)
		{
			base.Add((ArxObjectId)value);
		}
		public new bool Contains(IObjectId value)
		{
			return base.Contains((ArxObjectId)value);
		}
		/// <summary>
		/// Writes all Count elements to consecutive array slots from index, so the array must have
		/// that much room.
		/// </summary>
		public new void CopyTo(IObjectId[] array, int index)
		{
			for(int i = 0; i < Count; ++i)
			{
				array[index + i] = this[i];
			}
		}
		public new int IndexOf(IObjectId value)
		{
			return base.IndexOf((ArxObjectId)value);
		}
		public new void Insert(int index, IObjectId value)
		{
			base.Insert(index, (ArxObjectId)value);
		}
		public new void Remove(IObjectId value)
		{
			base.Remove((ArxObjectId)value);
		}


		#endregion List<ArxObjectId>

		#region IObjectIdCollection

		#endregion IObjectIdCollection

		#region IGPRuntime.IObjectWrapper

		public object WrappedObject
		{
			get
			{
				return WrappedObjectIdCollection;
			}
			set
			{
				// A value that is not an ObjectIdCollection becomes null through as, and null is
				// what the setter receives.
				WrappedObjectIdCollection = value as ObjectIdCollection;
			}
		}

		#endregion IGPRuntime.IObjectWrapper

		#region IGPRuntime.IDisposableWrapper

		public void Dispose()
		{
			this.Clear();
			if(m_WrappedObjectIdCollection != null)
			{
				m_WrappedObjectIdCollection.Dispose();
				m_WrappedObjectIdCollection = null;
			}
		}

		#endregion IGPRuntime.IDisposableWrapper


		#region Public API

		public ObjectIdCollection WrappedObjectIdCollection
		{
			get
			{
				// The same native instance is cleared and refilled on every read, so references
				// returned earlier see the new contents.
				if(m_WrappedObjectIdCollection != null)
				{
					// Clear the collection outside, instead, we clear it inside.
					m_WrappedObjectIdCollection.Clear();
				}
				else
				{
					m_WrappedObjectIdCollection = new ObjectIdCollection();
				}

				foreach(ArxObjectId objectId in this)
				{
					m_WrappedObjectIdCollection.Add(objectId.WrappedObjectId);
				}

				return m_WrappedObjectIdCollection;
			}
			set
			{
				if(m_WrappedObjectIdCollection == value)
				{
					return;
				}

				// Clears the list and disposes the old native collection before adopting the new
				// one; assigning the same instance returns early above, so it is not disposed.
				this.Dispose();

				m_WrappedObjectIdCollection = value;

				foreach(ObjectId objectId in m_WrappedObjectIdCollection)
				{
					this.Add(new ArxObjectId(objectId));
				}
			}
		}

		#endregion Public API

	}
}
