// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.WrapperAttribute): names
// the native class that a managed wrapper class wraps.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string wrappedClass)
        {
            WrappedClass = wrappedClass;
        }

        public string WrappedClass { get; private set; }
    }
}
