// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ViewportTable): the database's viewport records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class ViewportTable : SymbolTable
    {
        internal ViewportTable() { }
    }
}
