/*
 * Wraps a native traverser that walks the edges of a Brep. Brep and Edge are write-only
 * properties, each forwarding the argument's native pointer to its own setter. SetBrepAndEdge
 * positions the traverser from a single edge. Navigation (Done, Next, Restart) is inherited from
 * BrTraverser.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrBrepEdgeTraverser : BrTraverser
    {
        unsafe private AcBrBrepEdgeTraverser* GetImp()
        {
            AcBrBrepEdgeTraverser* pThis = (AcBrBrepEdgeTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        /// <summary>
        /// autoDelete decides whether disposing this wrapper also deletes the native traverser.
        /// </summary>
        public BrBrepEdgeTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }
        public BrBrepEdgeTraverser() 
        {
        }

        public void SetBrepAndEdge(BrEdge edge)
        {
            unsafe
            {
                // A null edge throws NullReferenceException before the native call.
                AcBrEdge* pEdge = (AcBrEdge*)edge.UnmanagedObject.ToPointer();

                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepEdgeTraverser_SetBrepAndEdge(this.GetImp(), pEdge);
            }
        }

        public BrBrep Brep
        {
            set
            {
                unsafe
                {
                    AcBrBrep* pNewValue = (AcBrBrep*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepEdgeTraverser_SetBrep(this.GetImp(), pNewValue);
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

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepEdgeTraverser_SetEdge(this.GetImp(), pNewValue);
                }
            }
        }

    }
}
