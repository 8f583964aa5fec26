/*
 * Non-owning wrapper around an existing native loop. It is returned by BrFaceLoopTraverser.Loop
 * and passed to the loop traversers.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrLoop : BrEntity
    {
        unsafe private AcBrLoop* GetImp()
        {
            AcBrLoop* pThis = (AcBrLoop*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrLoop(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }
    }
}
