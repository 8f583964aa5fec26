using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de aplicaciones registradas
    /// </summary>
    public sealed class ArxRegAppTable : ArxSymbolTable, IRegAppTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxRegAppTable(AcadDb.RegAppTable wrappee)
            : base(wrappee)
        { }
    }
}
