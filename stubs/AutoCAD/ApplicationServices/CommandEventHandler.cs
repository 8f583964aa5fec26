// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.CommandEventHandler): a command starts, ends, fails or is cancelled.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
}
