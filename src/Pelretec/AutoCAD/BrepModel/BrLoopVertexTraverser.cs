/*
 * Wraps a native traverser over the vertices of a loop. The Loop and Vertex setters forward native
 * pointers. The Vertex getter wraps the current element in a new non-owning BrVertex. The
 * parameterless constructor owns its native traverser; the pointer constructor borrows one.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrLoopVertexTraverser : BrTraverser
    {
        unsafe private AcBrLoopVertexTraverser* GetImp()
        {
            AcBrLoopVertexTraverser* pThis = (AcBrLoopVertexTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        public BrLoopVertexTraverser(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }
        public BrLoop Loop
        {
            set
            {
                unsafe
                {
                    AcBrLoop* pNewValue = (AcBrLoop*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrLoopVertexTraverser_SetLoop(this.GetImp(), pNewValue);
                }
            }
        }

        public BrVertex Vertex
        {
            get
            {
                unsafe
                {
                    // The current-element pointer is read through the base traverser type, the
                    // same entry point the other traversers' getters use.
                    return new BrVertex(Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Current((AcBrTraverser*)this.UnmanagedObject.ToPointer()));
                }
            }
            set
            {
                unsafe
                {
                    AcBrVertex* pNewValue = (AcBrVertex*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrLoopVertexTraverser_SetVertex(this.GetImp(), pNewValue);
                }
            }
        }
    
        /// <summary>
        /// autoDelete is true, so disposing this wrapper deletes the native traverser it wraps.
        /// </summary>
        public BrLoopVertexTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }
}
}
