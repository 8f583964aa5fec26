// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.RXObject): the base of the
// CAD objects, with their run-time class.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXObject : DisposableWrapper, ICloneable, IComparable
    {
        /// <summary>A CAD object of the stand-in is its own native object.</summary>
        protected RXObject() : base(IntPtr.Zero, true)
        {
            SetUnmanagedObject(NativeObjects.NewWeak(this));
        }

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
            RXObject copy = (RXObject)MemberwiseClone();
            copy.SetUnmanagedObject(NativeObjects.NewWeak(copy));
            return copy;
        }

        /// <summary>Takes the other object's values (it must be of this object's type).</summary>
        public virtual void CopyFrom(RXObject source)
        {
            if (source == null || source.GetType() != GetType())
                throw new Exception(ErrorStatus.WrongObjectType, source == null ? "null" : source.GetType().Name);
            for (Type t = GetType(); t != typeof(RXObject); t = t.BaseType)
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (KeepsOnCopy(f))
                        f.SetValue(this, f.GetValue(source));
        }

        /// <summary>Whether CopyFrom takes the field (objects keep their identity).</summary>
        protected virtual bool KeepsOnCopy(System.Reflection.FieldInfo field) { return true; }

        /// <summary>0 for the same object; otherwise each kind of object orders its own.</summary>
        public virtual int CompareTo(object obj)
        {
            if (ReferenceEquals(obj, this))
                return 0;
            return obj == null ? 1 : string.CompareOrdinal(GetType().FullName, obj.GetType().FullName);
        }
    }
}
