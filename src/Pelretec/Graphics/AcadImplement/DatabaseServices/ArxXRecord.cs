/*
 * Adapts an AutoCAD Xrecord to IXRecord on top of ArxDBObject. Data is converted between the
 * native ResultBuffer and this library's TypedValueList through TypeConverter, and the other
 * properties forward to the native record.
 */
using System;
using System.Text;

using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.Interface.DatabaseServices;
using DuplicateRecordCloning = Pelretec.Graphics.Interface.DatabaseServices.DuplicateRecordCloning;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxXRecord : ArxDBObject, IXRecord
    {
        public ArxXRecord(Autodesk.AutoCAD.DatabaseServices.Xrecord wrappee)
            : base(wrappee)
        {
        }

        public ArxXRecord()
            : this(new Autodesk.AutoCAD.DatabaseServices.Xrecord())
        {
        }

        public TypedValueList Data
        {
            get
            {
                ResultBuffer data = WrappedXRecord.Data;
                // A record with no data gives null rather than an empty list.
                return data == null ? null : TypeConverter.Convert(data);
            }
            set { WrappedXRecord.Data = TypeConverter.Convert(value); }
        }

        public DuplicateRecordCloning MergeStyle
        {
            get { return (DuplicateRecordCloning)WrappedXRecord.MergeStyle; }
            // Enum values are cast by number, so this library's DuplicateRecordCloning must keep
            // the native values.
            set { WrappedXRecord.MergeStyle = (Autodesk.AutoCAD.DatabaseServices.DuplicateRecordCloning)value; }
        }

        public bool XlateReferences
        {
            get { return WrappedXRecord.XlateReferences; }
            set { WrappedXRecord.XlateReferences = value; }
        }

        private Xrecord WrappedXRecord
        {
            // Uses as, so the result is null if the base object is not an Xrecord; both
            // constructors pass one.
            get { return WrappedRXObject as Xrecord; }
        }
    }
}
