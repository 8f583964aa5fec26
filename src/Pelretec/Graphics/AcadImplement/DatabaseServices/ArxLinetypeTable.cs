using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de tipos de línea de la aplicación
    /// </summary>
    public sealed class ArxLinetypeTable : ArxSymbolTable, ILinetypeTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxLinetypeTable(AcadDb.LinetypeTable wrappee)
            : base(wrappee)
        { }
    }
}
