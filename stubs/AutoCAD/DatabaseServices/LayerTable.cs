// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.LayerTable): the database's layer records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class LayerTable : SymbolTable
    {
        internal LayerTable() { }

        /// <summary>Works out which layers are in use (LayerTableRecord.IsUsed is computed on each read).</summary>
        public void GenerateUsageData() { }
    }
}
