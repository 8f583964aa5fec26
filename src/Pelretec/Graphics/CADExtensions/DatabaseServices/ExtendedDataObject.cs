/*
 * Base for data kept as one registered application's extended data on a database object.
 * Subclasses build a record through the ArxXData getter, read one back through its setter, and
 * name the application in RegAppName. ReadFrom passes the object's record for that name to the
 * setter; WriteTo assigns the getter's record to the object.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	public abstract class ExtendedDataObject : IExtendedDataObject
	{
		#region IXData 成員

		public abstract IDBObjectExtendedData ArxXData
		{
			get;
			set;
		}

		public bool ReadFrom(IObjectId objId)
		{
			return ReadFrom(new CfDBObject(objId));
		}

		public bool ReadFrom(IDBObject obj)
		{
			// 驗證參數
			if (obj == null)
				return false;

			IDBObjectExtendedData extData = obj.GetXDataForApplication(this.RegAppName);
			// False when the object carries no data for RegAppName.
			if (extData == null)
				return false;
			this.ArxXData = extData;
			// Disposed as soon as the setter returns, so a setter must copy out what it needs and
			// keep no reference.
			extData.Dispose();
			return true;
		}

		public bool WriteTo(IObjectId objId)
		{
			return WriteTo(new CfDBObject(objId));
		}

		public bool WriteTo(IDBObject obj)
		{
			// 驗證參數
			if (obj == null)
				return false;

			IDBObjectExtendedData extData = this.ArxXData;
			obj.ExtendedData = extData;
			// The getter's record is disposed once assigned, which fits getters that build a new
			// record on each read.
			extData.Dispose();
			return true;
		}

		public abstract string RegAppName
		{
			get;    
		}

		#endregion
		#region IExtendedDataObject 成員

		public IDBObjectExtendedData ExtendedData
		{
			get
			{
				return this.ArxXData;
			}
			set
			{
				this.ArxXData = value;
			}
		}

		#endregion
	}
}
