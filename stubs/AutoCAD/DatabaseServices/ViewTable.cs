// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ViewTable): the database's view records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class ViewTable : SymbolTable
    {
        internal ViewTable() { }
    }
}
