/*
 * Wraps a native traverser over the loops of a face. The Face and Loop setters and SetFaceAndLoop
 * forward native pointers to native setters. The Loop getter reads the current element through the
 * shared BrTraverser_Current entry point. The parameterless constructor owns a new native
 * traverser; the pointer constructor never does.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrFaceLoopTraverser : BrTraverser
    {
        unsafe private AcBrFaceLoopTraverser* GetImp()
        {
            AcBrFaceLoopTraverser* pThis = (AcBrFaceLoopTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        public BrFaceLoopTraverser(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }

        public BrFace Face
        {
            set
            {
                unsafe
                {
                    AcBrFace* pNewValue = (AcBrFace*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrFaceLoopTraverser_SetFace(this.GetImp(), pNewValue);
                }
            }
        }

        public BrLoop Loop
        {
            get
            {
                unsafe
                {
                    // Returns a new non-owning BrLoop on each read, so wrapper identity differs
                    // between reads of the same loop.
                    return new BrLoop(Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Current((AcBrTraverser*)this.UnmanagedObject.ToPointer()));
                }
            }
            set
            {
                unsafe
                {
                    AcBrLoop* pNewValue = (AcBrLoop*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrFaceLoopTraverser_SetLoop(this.GetImp(), pNewValue);
                }
            }
        }
        public void SetFaceAndLoop(BrLoop value)
        {
            unsafe
            {
                AcBrLoop* pValue = (AcBrLoop*)value.UnmanagedObject.ToPointer();
                // Takes only the loop; no face is passed separately.
                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrFaceLoopTraverser_SetFaceAndLoop(this.GetImp(), pValue);
            }
        }
    
        public BrFaceLoopTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }
}
}
