using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrFace : BrEntity
    {
        unsafe private AcBrFace* GetImp()
        {
            AcBrFace* pThis = (AcBrFace*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        /// <summary>
        /// Borrows the native face; autoDelete is always false on this path.
        /// </summary>
        public BrFace(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }

        public BrFace() 
        {
        }
    }
}
