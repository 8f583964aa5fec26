// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.ViewportTableRecord): a model-space viewport configuration.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ViewportTableRecord : SymbolTableRecord
    {
        public ViewportTableRecord() { }
    }
}
