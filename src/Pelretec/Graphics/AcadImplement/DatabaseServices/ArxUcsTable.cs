using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de sistemas de coordenadas
    /// </summary>
    public sealed class ArxUcsTable : ArxSymbolTable, IUcsTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxUcsTable(AcadDb.UcsTable wrappee)
            : base(wrappee)
        { }
    }
}
