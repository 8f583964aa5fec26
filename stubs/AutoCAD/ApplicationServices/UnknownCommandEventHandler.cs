// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.UnknownCommandEventHandler): a typed command has no definition.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void UnknownCommandEventHandler(object sender, UnknownCommandEventArgs e);
}
