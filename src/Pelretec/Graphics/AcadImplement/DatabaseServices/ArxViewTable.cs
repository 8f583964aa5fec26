using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de vistas
    /// </summary>
    public sealed class ArxViewTable : ArxSymbolTable, IViewTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxViewTable(AcadDb.ViewTable wrappee) : base(wrappee)
        { }
    } 
}
