// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.RegAppTable): the database's regapp records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class RegAppTable : SymbolTable
    {
        internal RegAppTable() { }
    }
}
