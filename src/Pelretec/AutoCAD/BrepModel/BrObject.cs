/*
 * Root of the BrepModel wrappers, built on DisposableWrapper. Explicit disposal deletes the native
 * object through DeleteUnmanagedObject before the base class finishes.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.BrepModel
{
    public partial class BrObject : DisposableWrapper
    {
        public BrObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public BrObject() 
        {

        }

        private void CleanUp()
        {
            DeleteUnmanagedObject();
        }

        protected override void Dispose(bool disposing)
        {
            // During finalization (disposing false), CleanUp is skipped and only the base class
            // runs.
            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                finally
                {
                    // Kept in finally so base disposal runs even if deleting the native object
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
