/*
 * Non-owning wrapper around an existing native edge; it adds nothing beyond its typed pointer
 * accessor.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrEdge : BrEntity
    {
        unsafe private AcBrEdge* GetImp()
        {
            AcBrEdge* pThis = (AcBrEdge*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrEdge( System.IntPtr unmanagedPointer ) : base( unmanagedPointer, false ) 
        {
        }
    }
}
