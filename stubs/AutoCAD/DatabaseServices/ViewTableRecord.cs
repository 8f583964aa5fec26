// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ViewTableRecord): a named view.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewTableRecord : SymbolTableRecord
    {
        public ViewTableRecord() { }
    }
}
