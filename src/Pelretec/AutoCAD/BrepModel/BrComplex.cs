/*
 * Non-owning wrapper around an existing native complex, used as the argument type for the complex
 * traversers.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrComplex : BrEntity
    {
        unsafe private AcBrComplex* GetImp()
        {
            AcBrComplex* pThis = (AcBrComplex*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrComplex(IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }
    }
}
