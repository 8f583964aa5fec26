/*
 * Keeps one description string and stores it as extended data registered under ApplicationName.
 * Reading ArxXData builds a new record holding the string; assigning it checks that the record
 * begins with this application's name followed by another item, and takes IdDesc from that item.
 */
using System;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	public class PelretecDraftingObjectData : ExtendedDataObject, IDesignComponentData
	{
		/// <summary>
		/// A constant, so the name written and the name accepted on reading always match; ReadFrom
		/// only looks up records under this name.
		/// </summary>
		public const string ApplicationName = "PELRETEC_Draft";

		private string m_IdDesc;

		public string IdDesc
		{
			get
			{
				return m_IdDesc;
			}
			set
			{
				m_IdDesc = value;
			}
		}

		#region ExtendedDataObject 成員

		public override IDBObjectExtendedData ArxXData
		{
			get
			{
				// A new record on each read; WriteTo disposes it after use.
				IDBObjectExtendedData extData = Application.Instance.DBObjectFactory.CreateExtendedData(ApplicationName);
				extData.AddString(IdDesc);
				return extData;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();

				// An empty record, a different application name or no item after the name throws
				// ArgumentException; items after the second are ignored.
				IDBObjectExtendedDataEnumerator it = value.GetEnumerator();
				if (!it.MoveNext())
					throw new ArgumentException();
				if (it.CurrentRegAppName != ApplicationName)
					throw new ArgumentException();
				if (!it.MoveNext())
					throw new ArgumentException();
				IdDesc = it.CurrentString;
			}
		}

		public override string RegAppName
		{
			get
			{
				return ApplicationName;
			}
		}

		#endregion
	}
}
