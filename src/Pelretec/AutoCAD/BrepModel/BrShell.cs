/*
 * Wraps a native shell without owning it; the parameterless constructor sets no native pointer.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrShell : BrEntity
    {
        unsafe private AcBrShell* GetImp()
        {
            AcBrShell* pThis = (AcBrShell*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrShell(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }

        public BrShell()
        {
        }


    }
}
