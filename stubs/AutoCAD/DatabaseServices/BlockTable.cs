// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.BlockTable): the database's block definitions (model space, paper space, blocks), by name.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed class BlockTable : SymbolTable
    {
        internal BlockTable() { }
    }
}
