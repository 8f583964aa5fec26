// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.SystemObjects): the host's
// system-wide objects.
namespace Autodesk.AutoCAD.Runtime
{
    public static class SystemObjects
    {
        static readonly DynamicLinker s_dynamicLinker = new DynamicLinker();

        public static DynamicLinker DynamicLinker { get { return s_dynamicLinker; } }
    }
}
