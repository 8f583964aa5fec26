// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.ExecuteInApplicationContextCallback): work the host runs in its application context.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void ExecuteInApplicationContextCallback(object userData);
}
