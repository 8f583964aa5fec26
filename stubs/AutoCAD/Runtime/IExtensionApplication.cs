// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime): the interface the host
// calls when it loads a plug-in (Initialize) and when it ends (Terminate).
namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}
