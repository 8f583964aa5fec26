using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using System.Diagnostics;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Registro de las tablas de símbolos
    /// </summary>
    public abstract class ArxSymbolTableRecord : ArxDBObject, ISymbolTableRecord
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        protected ArxSymbolTableRecord() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        protected ArxSymbolTableRecord(AcadDb.SymbolTableRecord wrappee) : base(wrappee) { }

        /// <summary>
        /// Crea el envoltorio adecuado para un registro de tabla de símbolos de AutoCAD
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        /// <returns>El registro envuelto o null si el tipo no está soportado</returns>
        public static ArxSymbolTableRecord ConvertFrom(AcadDb.SymbolTableRecord wrappee)
        {
            // BlockTableRecord is tested first and mapped to ArxBlock. The other record types each
            // have their own wrapper.
            if (wrappee is AcadDb.BlockTableRecord)
                return new ArxBlock(wrappee as AcadDb.BlockTableRecord);

            if (wrappee is AcadDb.DimStyleTableRecord)
                return new ArxDimStyleTableRecord(wrappee as AcadDb.DimStyleTableRecord);

            if (wrappee is AcadDb.LayerTableRecord)
                return new ArxLayerTableRecord(wrappee as AcadDb.LayerTableRecord);

            if (wrappee is AcadDb.RegAppTableRecord)
                return new ArxRegAppTableRecord(wrappee as AcadDb.RegAppTableRecord);

            if (wrappee is AcadDb.TextStyleTableRecord)
                return new ArxTextStyleTableRecord(wrappee as AcadDb.TextStyleTableRecord);

            if (wrappee is AcadDb.LinetypeTableRecord)
                return new ArxLinetypeTableRecord(wrappee as AcadDb.LinetypeTableRecord);

            // Record types with no wrapper, such as view, viewport and UCS records, return null
            // rather than throwing. Callers must check the result for null.
            return null;
        }

        /// <summary>
        /// Indica si este registro es dependiente de otro objeto
        /// </summary>
        public bool IsDependent { get { return WrappedSymbolTableRecord.IsDependent; } }

        /// <summary>
        /// Indica si el registro está resuelto. Es cierto cuando el registro no depende de ningún objeto
        /// </summary>
        public bool IsResolved { get { return WrappedSymbolTableRecord.IsResolved; } }

        /// <summary>
        /// Nombre
        /// </summary>
        public string Name
        {
            // Name reads and writes go straight to the AutoCAD record, with the same validation
            // and open-mode rules the record applies.
            get { return WrappedSymbolTableRecord.Name; }
            set { WrappedSymbolTableRecord.Name = value; }
        }

        /// <summary>
        /// Acceso al objeto interno
        /// </summary>
        protected internal AcadDb.SymbolTableRecord WrappedSymbolTableRecord
        {
            get
            {
                // The check is Debug-only. The "as" cast returns null for a non-record object, and
                // the property users then fail with a NullReferenceException.
                Debug.Assert(WrappedRXObject != null);
                return WrappedRXObject as AcadDb.SymbolTableRecord;
            }
        }
    }
}
