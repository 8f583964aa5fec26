// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.RXObject): the base of the
// CAD objects, with their run-time class.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXObject : DisposableWrapper, ICloneable
    {
        protected RXObject() { }

        protected RXObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        public static RXClass GetClass(Type type)
        {
            return new RXClass(type);
        }

        public RXClass GetRXClass()
        {
            return new RXClass(GetType());
        }

        /// <summary>A member-wise copy (the stand-in's objects hold their data in fields).</summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        public virtual void CopyFrom(RXObject source) { }
    }
}
