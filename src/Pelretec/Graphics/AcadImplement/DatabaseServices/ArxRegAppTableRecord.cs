using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    // IRegAppTableRecord

    /// <summary>
    /// Registro de aplicacion
    /// </summary>
    public sealed class ArxRegAppTableRecord : ArxSymbolTableRecord, IRegAppTableRecord
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public ArxRegAppTableRecord() : this(new AcadDb.RegAppTableRecord()) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxRegAppTableRecord(AcadDb.RegAppTableRecord wrappee) : base(wrappee) { }

        /// <summary>
        /// Crea una copia del objeto
        /// </summary>
        /// <returns>La copia</returns>
        public override object Clone() { return new ArxRegAppTableRecord(CloneAcadObject() as AcadDb.RegAppTableRecord); }

        /// <summary>
        /// This view casts the base record property. It yields null if the wrapped object is not a
        /// RegAppTableRecord.
        /// </summary>
        private AcadDb.RegAppTableRecord WrappedRegAppTableRecord { get { return WrappedSymbolTableRecord as AcadDb.RegAppTableRecord; } }
    } 
}
