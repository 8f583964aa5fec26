/*
 * Wraps an existing native traverser over the edges of a loop and never owns it. The Loop and Edge
 * setters each forward one native pointer. SetLoopAndEdge takes a BrEdgeLoopTraverser and passes
 * that traverser's pointer instead of a loop or edge. This class has no getter for the current
 * edge.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrLoopEdgeTraverser : BrTraverser
    {
        unsafe private AcBrLoopEdgeTraverser* GetImp()
        {
            AcBrLoopEdgeTraverser* pThis = (AcBrLoopEdgeTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrLoopEdgeTraverser(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }

        public BrLoop Loop
        {
            set
            {
                unsafe
                {
                    AcBrLoop* pNewValue = (AcBrLoop*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrLoopEdgeTraverser_SetLoop(this.GetImp(), pNewValue);
                }
            }
        }

        public BrEdge Edge
        {
            set
            {
                unsafe
                {
                    AcBrEdge* pNewValue = (AcBrEdge*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrLoopEdgeTraverser_SetEdge(this.GetImp(), pNewValue);
                }
            }
        }

        public void SetLoopAndEdge(BrEdgeLoopTraverser value)
        {
            unsafe
            {
                // A null argument throws NullReferenceException before any native call.
                AcBrEdgeLoopTraverser* pValue = (AcBrEdgeLoopTraverser*)value.UnmanagedObject.ToPointer();
                Pelretec.AutoCAD.BrepModel.Module1.BrLoopEdgeTraverser_SetLoopAndEdge(this.GetImp(), pValue);
            }
        }
    }
}
