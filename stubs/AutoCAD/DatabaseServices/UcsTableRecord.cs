// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.UcsTableRecord): a named user coordinate system.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class UcsTableRecord : SymbolTableRecord
    {
        public UcsTableRecord() { }
    }
}
