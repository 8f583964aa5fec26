// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DimStyleTable): the database's dimstyle records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class DimStyleTable : SymbolTable
    {
        internal DimStyleTable() { }
    }
}
