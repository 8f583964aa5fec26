// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentActivationChangedEventHandler): document activation was switched on or off.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentActivationChangedEventHandler(object sender, DocumentActivationChangedEventArgs e);
}
