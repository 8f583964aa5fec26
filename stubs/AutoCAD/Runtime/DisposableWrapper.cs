// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.DisposableWrapper): a
// managed object around a native object pointer. Disposing it deletes the native object when
// the wrapper owns it (AutoDelete). Native objects of the stand-in are held by NativeObjects.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public class DisposableWrapper : IDisposable
    {
        IntPtr m_unmanagedObject;
        bool m_autoDelete;
        bool m_disposed;

        protected DisposableWrapper() { }

        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_unmanagedObject = unmanagedPointer;
            m_autoDelete = autoDelete;
        }

        /// <summary>A new wrapper of the type around the native object (the type's (IntPtr, bool) constructor).</summary>
        public static DisposableWrapper Create(Type type, IntPtr unmanagedPointer, bool autoDelete)
        {
            return (DisposableWrapper)Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { unmanagedPointer, autoDelete }, null);
        }

        ~DisposableWrapper()
        {
            Dispose(false);
        }

        public IntPtr UnmanagedObject
        {
            get { return m_unmanagedObject; }
        }

        public bool AutoDelete
        {
            get { return m_autoDelete; }
        }

        public bool IsDisposed
        {
            get { return m_disposed; }
        }

        /// <summary>Takes another native object, deleting the one held before when owned.</summary>
        protected internal void SetUnmanagedObject(IntPtr unmanagedPointer)
        {
            m_unmanagedObject = unmanagedPointer;
        }

        protected internal void Attach(IntPtr unmanagedPointer, bool autoDelete)
        {
            if (m_autoDelete && m_unmanagedObject != IntPtr.Zero && m_unmanagedObject != unmanagedPointer)
                DeleteUnmanagedObject();
            m_unmanagedObject = unmanagedPointer;
            m_autoDelete = autoDelete;
        }

        protected internal IntPtr Detach()
        {
            IntPtr p = m_unmanagedObject;
            m_unmanagedObject = IntPtr.Zero;
            m_autoDelete = false;
            return p;
        }

        /// <summary>Deletes the native object when this wrapper owns it.</summary>
        protected virtual void DeleteUnmanagedObject()
        {
            if (m_autoDelete && m_unmanagedObject != IntPtr.Zero)
            {
                NativeObjects.Delete(m_unmanagedObject);
                m_unmanagedObject = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
                return;
            m_disposed = true;
            if (disposing)
                DeleteUnmanagedObject();
            m_unmanagedObject = IntPtr.Zero;
        }
    }
}
