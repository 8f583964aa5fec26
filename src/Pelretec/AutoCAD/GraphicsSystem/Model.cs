/*
 * Managed wrapper for a native graphics model, built either over an existing pointer with an
 * ownership flag or with no pointer. Disposal runs CleanUp and then the base class, and skips
 * CleanUp during finalization.
 */
using System;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    [Wrapper("AcGsModel")]
    public class Model : DisposableWrapper
    {
        unsafe private AcGsModel* GetImp()
        {
            AcGsModel* pThis = (AcGsModel*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        #region implementation

        public Model(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public Model() 
        {

        }



        private void CleanUp()
        {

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
                    // In finally so the base class disposal runs even if CleanUp throws.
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
