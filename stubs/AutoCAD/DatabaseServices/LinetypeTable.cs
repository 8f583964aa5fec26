// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.LinetypeTable): the database's linetype records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class LinetypeTable : SymbolTable
    {
        internal LinetypeTable() { }
    }
}
