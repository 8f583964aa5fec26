/*
 * Wraps an existing native traverser over the vertices of a Brep and never owns it, because the
 * only constructor passes autoDelete false. Brep and Vertex are write-only setters that forward
 * the argument's native pointer.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrBrepVertexTraverser : BrTraverser
    {
        unsafe private AcBrBrepVertexTraverser* GetImp()
        {
            AcBrBrepVertexTraverser* pThis = (AcBrBrepVertexTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        /// <summary>
        /// Disposing this wrapper does not delete the native traverser, so its owner must keep it
        /// alive while this is used.
        /// </summary>
        public BrBrepVertexTraverser(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }

        public BrBrep Brep
        {
            set
            {
                unsafe
                {
                    AcBrBrep* pNewValue = (AcBrBrep*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepVertexTraverser_SetBrep(this.GetImp(), pNewValue);
                }
            }
        }

        public BrVertex Vertex
        {
            set
            {
                unsafe
                {
                    AcBrVertex* pNewValue = (AcBrVertex*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepVertexTraverser_SetVertex(this.GetImp(), pNewValue);
                }
            }
        }

    }
}
