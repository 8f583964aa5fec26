using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Tabla de capas
    /// </summary>
    public sealed class ArxLayerTable : ArxSymbolTable, ILayerTable, ISymbolTable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wrappee">Objeto AutoCAD</param>
        public ArxLayerTable(AcadDb.LayerTable wrappee)
            : base(wrappee)
        { }

        /// <summary>
        /// Genera datos sobre capas
        /// </summary>
        public void GenerateUsageData() { WrappedLayerTable.GenerateUsageData(); }

        /// <summary>
        /// Typed view of the wrapped object. The "as" cast yields null rather than throwing, so
        /// this depends on the constructor having received a LayerTable.
        /// </summary>
        private AcadDb.LayerTable WrappedLayerTable
        {
            // GenerateUsageData goes through this property, so a null here surfaces as a
            // NullReferenceException in that call.
            get { return WrappedDBObject as AcadDb.LayerTable; }
        }
    } 
}
