// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.TextStyleTable): the database's textstyle records, by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class TextStyleTable : SymbolTable
    {
        internal TextStyleTable() { }
    }
}
