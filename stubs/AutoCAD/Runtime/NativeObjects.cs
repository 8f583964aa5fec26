// Stand-in for the CAD system's native object heap: a native object of the stand-in is a managed
// object; its "pointer" is a GCHandle, kept alive until it is deleted.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Runtime
{
    public static class NativeObjects
    {
        /// <summary>A new native pointer to the object.</summary>
        public static IntPtr New(object value)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(value));
        }

        /// <summary>A native pointer to the object that doesn't keep it alive (the object's own
        /// pointer to itself, as a managed wrapper has to its native object).</summary>
        public static IntPtr NewWeak(object value)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(value, GCHandleType.Weak));
        }

        /// <summary>The object behind a native pointer; null for a null pointer.</summary>
        public static object Get(IntPtr pointer)
        {
            if (pointer == IntPtr.Zero)
                return null;
            return GCHandle.FromIntPtr(pointer).Target;
        }

        public static T Get<T>(IntPtr pointer) where T : class
        {
            return Get(pointer) as T;
        }

        /// <summary>The host's graphics-system manager (acgsGetGsManager): the stand-in host has no
        /// graphics system, so none.</summary>
        public static IntPtr GraphicsSystemManager(int index)
        {
            return IntPtr.Zero;
        }

        /// <summary>A viewport's graphics-system view (acgsGetGsView): the stand-in host has no
        /// graphics system, so none, whether or not one is to be made.</summary>
        public static IntPtr GraphicsSystemView(int viewportNumber, bool createIfNone)
        {
            return IntPtr.Zero;
        }

        /// <summary>Deletes the native object: its pointer is no longer valid.</summary>
        public static void Delete(IntPtr pointer)
        {
            if (pointer != IntPtr.Zero)
                GCHandle.FromIntPtr(pointer).Free();
        }
    }
}
