using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de bloques
    /// </summary>
    public sealed class ArxBlockTable : ArxSymbolTable, IBlockTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxBlockTable(AcadDb.BlockTable wrappee) : base(wrappee)
        { }
    }
}
