/*
 * Managed wrapper for a native graphics device, built on DisposableWrapper. Create and the pointer
 * constructor wrap an existing native device with the given ownership flag, while the other
 * constructors set no native pointer. Explicit disposal calls CleanUp and then the base class;
 * finalization calls only the base class.
 */
using System;
using Ag = Autodesk.AutoCAD.Geometry;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;
using Ga = Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    [Wrapper("AcGsDevice")]
    public class Device : DisposableWrapper
    {
        /// <summary>
        /// Protected so derived device types can reach the typed native pointer; no null check is
        /// made.
        /// </summary>
        protected unsafe AcGsDevice* GetImp()
        {
            AcGsDevice* pThis = (AcGsDevice*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        #region implementation

        public Device(IntPtr hwnd, DeviceType deviceType)
        {
        }

        public Device(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public Device(IntPtr hwnd) 
        {

        }

        public Device()
        {
            
        }

        private void CleanUp()
        {
        }

        /// <summary>
        /// Factory form of the pointer constructor; it always returns a new wrapper, even for a
        /// zero pointer.
        /// </summary>
        public static Device Create(System.IntPtr unmanagedPointer, bool autoDelete)
        {
            Device mgResult = null;
            mgResult = new Device(unmanagedPointer, autoDelete);
            return mgResult;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
