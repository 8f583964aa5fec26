/*
 * Forwards an interface-layer XRecord's Data, MergeStyle and XlateReferences straight to the
 * wrapped record, without opening an accessor scope around any of them. The parameterless
 * constructor takes a new record from the application's DBObjectFactory.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	public class CfXRecord : CfDBObject, IXRecord
	{
		public CfXRecord(IXRecord wrappee) : base(wrappee)
		{
		}
		public CfXRecord(IObjectId wrappee) : base(wrappee)
		{
		}
		public CfXRecord()
			: this(Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateXRecord())
		{
		}

		/// <summary>
		/// The as cast yields null for a wrapped object that is not an IXRecord, and every member
		/// below then throws NullReferenceException.
		/// </summary>
		private IXRecord WrappedXRecord { get { return WrappedRXObject as IXRecord; } }
		#region IXRecord Members

		public TypedValueList Data {
			get { return WrappedXRecord.Data; }
			set { WrappedXRecord.Data = value; }
		}

		public DuplicateRecordCloning MergeStyle {
			get { return WrappedXRecord.MergeStyle; }
			set { WrappedXRecord.MergeStyle = value; }
		}

		public bool XlateReferences {
			get { return WrappedXRecord.XlateReferences; }
			set { WrappedXRecord.XlateReferences = value; }
		}
		#endregion
	}
}
