// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.RegAppTableRecord): a registered application name (for extended data).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RegAppTableRecord : SymbolTableRecord
    {
        public RegAppTableRecord() { }
    }
}
