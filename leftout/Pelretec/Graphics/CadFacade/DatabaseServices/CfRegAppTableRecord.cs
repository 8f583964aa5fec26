/*
 * Wraps a RegApp table record, adding nothing beyond construction from the application's factory,
 * an existing record or an object id, and a Clone that rewraps a copy of the wrapped object.
 */
using Pelretec.Graphics.Interface.ApplicationServices;


namespace Pelretec.Graphics.CadFacade.DatabaseServices {
  public sealed class CfRegAppTableRecord : CfSymbolTableRecord, Pelretec.Graphics.Interface.DatabaseServices.IRegAppTableRecord {
    public CfRegAppTableRecord()
      : this(Application.Instance.DBObjectFactory.CreateRegAppTableRecord()) { }
    public CfRegAppTableRecord(Pelretec.Graphics.Interface.DatabaseServices.IRegAppTableRecord wrappee)
      : base(wrappee) { }
    public CfRegAppTableRecord(Pelretec.Graphics.Interface.DatabaseServices.IObjectId wrappee)
      : base(wrappee) { }

    /// <summary>
    /// The cast throws InvalidCastException if the cloned object is not an IRegAppTableRecord.
    /// </summary>
    public override object Clone() {
      return new CfRegAppTableRecord((Pelretec.Graphics.Interface.DatabaseServices.IRegAppTableRecord)CloneWrappedDBObject());
    }
  }
}
