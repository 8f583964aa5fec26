using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de estilos de dimension
    /// </summary>
    public sealed class ArxDimStyleTable : ArxSymbolTable, IDimStyleTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxDimStyleTable(AcadDb.DimStyleTable wrappee)
            : base(wrappee)
        { }
    }
}
