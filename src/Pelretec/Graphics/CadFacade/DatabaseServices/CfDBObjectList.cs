using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Presents a group of objects through both the per-element lists of IDBObjectList and the
	/// single-object members of IDBObject. Single-value getters report only the first element and
	/// throw InvalidOperationException on an empty list. Single-value setters, Delete and Dispose
	/// act on every element, so an empty list accepts them without effect.
	/// </summary>
	public class CfDBObjectList : List<CfDBObject>, IDBObjectList
	{
		#region IDBObjectList Members

		/// <summary>
		/// The List of Ids of the objects in the list.
		/// </summary>
		public IList<IObjectId> IdList
		{
			get
			{
				// Each list getter builds a new list on every call, with entry i taken from
				// this[i]. Editing the returned list changes no object; write changes back through
				// the matching setter where one exists.
				List<IObjectId> idList = new List<IObjectId>();
				foreach (CfDBObject obj in this)
				{
					idList.Add(obj.Id);
				}

				return idList;
			}
		}

		/// <summary>
		/// The List of of whether the corrosponding object denoted by the pIdList's ObjectId parameter is a new object
		/// </summary>
		public IList<bool> IsNewObjectList
		{
			get
			{
				List<bool> isNewObjectList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isNewObjectList.Add(obj.IsNewObject);
				}

				return isNewObjectList;
			}
		}

		/// <summary>
		/// The List of whether all the objects in the  are already resident in the transaction in which this event was triggered.
		/// </summary>
		public IList<bool> IsTransactionResidentList
		{
			get
			{
				List<bool> isTransactionResidentList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isTransactionResidentList.Add(obj.IsTransactionResident);
				}

				return isTransactionResidentList;
			}
		}

		/// <summary>
		/// The List of whether the objects in the list are all in a mode that allowing "read"s.
		/// </summary>
		public IList<bool> IsReadEnabledList
		{
			get
			{
				List<bool> isReadEnabledList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isReadEnabledList.Add(obj.IsReadEnabled);
				}

				return isReadEnabledList;
			}
		}

		/// <summary>
		/// The List of whether the objects in the list are all open write mode
		/// </summary>
		public IList<bool> IsWriteEnabledList
		{
			get
			{
				List<bool> isWriteEnabledList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isWriteEnabledList.Add(obj.IsWriteEnabled);
				}

				return isWriteEnabledList;
			}
		}

		/// <summary>
		/// The List of whether the corresponding objects have been flagged as erased (i.e. delete).
		/// </summary>
		public IList<bool> IsErasedList
		{
			get
			{
				List<bool> isErasedList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isErasedList.Add(obj.IsErased);
				}

				return isErasedList;
			}

			set
			{
				// Values are applied pairwise, up to the shorter length. With 5 objects and 3
				// values, only objects 0 to 2 change. With 3 objects and 5 values, the last 2
				// values are ignored. A length mismatch never throws.
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].IsErased = value[i];
				}
			}
		}

		/// <summary>
		/// The List of the DBObject's ExtendedData properties.
		/// </summary>
		public IList<IDBObjectExtendedData> ExtendedDataList
		{
			get
			{
				List<IDBObjectExtendedData> extendedDataList = new List<IDBObjectExtendedData>();
				foreach (IDBObject obj in this)
				{
					extendedDataList.Add(obj.ExtendedData);
				}

				return extendedDataList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].ExtendedData = value[i];
				}
			}
		}

		/// <summary>
		/// Gets the extendeddata object associated with the object (this object).
		/// </summary>
		/// <param name="applicationName">The name of the application for which the extended data is being acquired.</param>
		/// <returns>The list of extended data associated with the objects.</returns>
		public IList<IDBObjectExtendedData> GetXDataListForApplication(string applicationName)
		{
			List<IDBObjectExtendedData> extendedDataList = new List<IDBObjectExtendedData>();
			foreach (IDBObject obj in this)
			{
				extendedDataList.Add(obj.GetXDataForApplication(applicationName));
			}

			return extendedDataList;
		}

		#endregion

		#region IDBObject Members

		/// <summary>
		/// Gets the ID of the DBObject.
		/// </summary>
		public IObjectId Id
		{
			get
			{
				// The first element stands for the whole list, even when the other elements hold
				// different values.
				if (Count > 0)
					return this[0].Id;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether it's a new object.
		/// </summary>
		public bool IsNewObject
		{
			get
			{
				if (Count > 0)
					return this[0].IsNewObject;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the object is already resident in the transaction in which this event was triggered.
		/// </summary>
		public bool IsTransactionResident
		{
			get
			{
				if (Count > 0)
					return this[0].IsTransactionResident;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the object is in a mode that allows "read"s.
		/// </summary>
		public bool IsReadEnabled
		{
			get
			{
				if (Count > 0)
					return this[0].IsReadEnabled;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the object is open for write mode.
		/// </summary>
		public bool IsWriteEnabled
		{
			get
			{
				if (Count > 0)
					return this[0].IsWriteEnabled;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the corresponding object has been flagged as erased (i.e. delete).
		/// </summary>
		public bool IsErased
		{
			get
			{
				if (Count > 0)
					return this[0].IsErased;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				// Unlike the getter, this writes every element, so afterwards the getter's answer
				// holds for all of them.
				foreach (CfDBObject obj in this)
				{
					obj.IsErased = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the DBObject's ExtendedData property.
		/// </summary>
		public virtual IDBObjectExtendedData ExtendedData
		{
			get
			{
				if (Count > 0)
					return this[0].ExtendedData;
				else
					throw new System.InvalidOperationException();
			}
			set
			{
				foreach (CfDBObject obj in this)
				{
					obj.ExtendedData = value;
				}
			}
		}

		/// <summary>
		/// Deletes (erase flag, delayed) the DBObject.
		/// </summary>
		public void Delete()
		{
			foreach(IDBObject obj in this)
			{
				obj.Delete();
			}
		}

		/// <summary>
		/// Gets the extendeddata object associated with the object (this object).
		/// </summary>
		/// <param name="applicationName">The name of the application for which the extended data is being acquired.</param>
		/// <returns>The extended data associated with the object.</returns>
		public virtual IDBObjectExtendedData GetXDataForApplication(string applicationName)
		{
			if (Count > 0)
				return this[0].GetXDataForApplication(applicationName);
			else
				throw new System.InvalidOperationException();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			CfDBObjectList cloneList = new CfDBObjectList();
			// The copy holds each element's Clone result in the same order, not the elements
			// themselves.
			foreach (CfDBObject obj in this)
			{
				cloneList.Add(obj.Clone() as CfDBObject);
			}

			return cloneList;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// This property releases the unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Each element is disposed but stays in the list; the list is not cleared.
			foreach (IDBObject obj in this)
			{
				obj.Dispose();
			}
		}

		#endregion

		#region ICopyable Members

		public void CopyFrom(object source)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IRXObject Members

		public object WrappedObject
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion
	}
}
