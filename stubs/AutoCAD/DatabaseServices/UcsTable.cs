// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.UcsTable): the database's ucs records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class UcsTable : SymbolTable
    {
        internal UcsTable() { }
    }
}
