/*
 * Wraps a native traverser over the faces of a shell. The Shell and Face setters, SetShellAndFace
 * and SetShell forward native pointers to native setters. The Face getter wraps the current
 * element in a new non-owning BrFace. SetShell takes a BrComplexShellTraverser, not a shell, and
 * passes that traverser's own pointer.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrShellFaceTraverser : BrTraverser
    {
        unsafe private AcBrShellFaceTraverser* GetImp()
        {
            AcBrShellFaceTraverser* pThis = (AcBrShellFaceTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        /// <summary>
        /// Borrows the native traverser: autoDelete is false, so its owner must free it.
        /// </summary>
        public BrShellFaceTraverser(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }

        public BrShell Shell
        {
            set
            {
                unsafe
                {
                    AcBrShell* pNewValue = (AcBrShell*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrShellFaceTraverser_SetShell(this.GetImp(), pNewValue);
                }
            }
        }

        public BrFace Face
        {
            get
            {
                unsafe
                {
                    // Each read creates a new BrFace with autoDelete false over the pointer from
                    // BrTraverser_Current.
                    return new BrFace(Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Current((AcBrTraverser*)this.UnmanagedObject.ToPointer()));
                }
            }
            set
            {
                unsafe
                {
                    AcBrFace* pNewValue = (AcBrFace*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrShellFaceTraverser_SetFace(this.GetImp(), pNewValue);
                }
            }
        }

        public void SetShellAndFace(BrFace value)
        {
            unsafe
            {
                AcBrFace* pValue = (AcBrFace*)value.UnmanagedObject.ToPointer();
                // Only the face is passed; the native call takes no shell argument.
                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrShellFaceTraverser_SetShellAndFace(this.GetImp(), pValue);
            }
        }
        
        public void SetShell(BrComplexShellTraverser value)
        {
            unsafe
            {
                AcBrComplexShellTraverser* pValue = (AcBrComplexShellTraverser*)value.UnmanagedObject.ToPointer();
                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrShellFaceTraverser_SetShell1(this.GetImp(), pValue);
            }
        }

    
        public BrShellFaceTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }
}
}
