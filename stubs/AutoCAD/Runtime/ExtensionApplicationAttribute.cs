// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute):
// names, on an assembly, the class the host initializes when it loads the assembly.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
