/*
 * Wraps an IRegAppTableRecord obtained from the application's factory, passed in directly, or
 * reached through an object id. It adds nothing to CfSymbolTableRecord beyond construction and
 * cloning.
 */
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsInterface;


namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public sealed class CfRegAppTableRecord : CfSymbolTableRecord, IRegAppTableRecord
    {
        #region Constructors

        public CfRegAppTableRecord() : this(Application.Instance.DBObjectFactory.CreateRegAppTableRecord())
        {
        }

        public CfRegAppTableRecord(IRegAppTableRecord wrappee) : base(wrappee)
        {
        }

        public CfRegAppTableRecord(IObjectId wrappee) : base(wrappee)
        {
        }

        /// <summary>
        /// Wraps the CloneWrappedDBObject result in a new wrapper. A result that is not an
        /// IRegAppTableRecord becomes null through the as cast.
        /// </summary>
        public override object Clone()
        {
            return new CfRegAppTableRecord(this.CloneWrappedDBObject() as IRegAppTableRecord);
        }

        #endregion
    }
}
