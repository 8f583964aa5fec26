using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de puertos de vista
    /// </summary>
    public sealed class ArxViewportTable : ArxSymbolTable, IViewportTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxViewportTable(AcadDb.ViewportTable wrappee)
            : base(wrappee)
        { }
    } 
}
