/*
 * Wraps an engine extended record and forwards its Data, MergeStyle and XlateReferences straight
 * to it. These members open no CfDBObjectAccessor and reach the engine object through
 * WrappedRXObject.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfXRecord : CfDBObject, IXRecord
    {
        public CfXRecord(IXRecord wrappee)
            : base(wrappee)
        {
        }

        public CfXRecord(IObjectId wrappee)
            : base(wrappee)
        {
        }

        public CfXRecord()
            : this(Application.Instance.DBObjectFactory.CreateXRecord())
        {
        }

        /// <summary>
        /// Uses as, so if the wrapped object is not an IXRecord this returns null and every member
        /// below throws NullReferenceException.
        /// </summary>
        private IXRecord WrappedXRecord
        {
            get
            {
                return WrappedRXObject as IXRecord;
            }
        }

        /// <summary>
        /// The TypedValueList is passed to and from the engine with no conversion in this class.
        /// </summary>
        public TypedValueList Data
        {
            get
            {
                return WrappedXRecord.Data;
            }
            set
            {
                WrappedXRecord.Data = value;
            }
        }

        public DuplicateRecordCloning MergeStyle
        {
            get
            {
                return WrappedXRecord.MergeStyle;
            }
            set
            {
                WrappedXRecord.MergeStyle = value;
            }
        }

        public bool XlateReferences
        {
            get
            {
                return WrappedXRecord.XlateReferences;
            }
            set
            {
                WrappedXRecord.XlateReferences = value;
            }
        }
    }
}
