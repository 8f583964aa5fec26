// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.CommandClassAttribute):
// names, on an assembly, a class that holds command methods.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}
