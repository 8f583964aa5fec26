using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de estilos
    /// </summary>
    public sealed class ArxTextStyleTable : ArxSymbolTable, ITextStyleTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxTextStyleTable(AcadDb.TextStyleTable wrappee) : base(wrappee)
        { }
    }
}
