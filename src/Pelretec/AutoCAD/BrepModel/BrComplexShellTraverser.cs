/*
 * Wraps a native traverser over the shells of a complex. The Complex and Shell setters,
 * SetComplexAndShell and SetComplex each forward native pointers to a native setter. The Shell
 * getter reads the traverser's current element. SetComplex takes a BrBrepComplexTraverser rather
 * than a complex and passes that traverser's own pointer.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrComplexShellTraverser : BrTraverser
    {
        unsafe private AcBrComplexShellTraverser* GetImp()
        {
            AcBrComplexShellTraverser* pThis = (AcBrComplexShellTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        public BrComplexShellTraverser(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }

        public BrComplex Complex
        {
            set
            {
                unsafe
                {
                    AcBrComplex* pNewValue = (AcBrComplex*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrComplexShellTraverser_SetComplex(this.GetImp(), pNewValue);
                }
            }
        }

        public BrShell Shell
        {
            get
            {
                unsafe
                {
                    // Each read returns a new non-owning BrShell around the pointer from
                    // BrTraverser_Current, so two reads give two distinct wrappers. The cast is to
                    // the base traverser type because the current element is read through that
                    // shared entry point.
                    return new BrShell(Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Current((AcBrTraverser*)this.UnmanagedObject.ToPointer()));
                }
            }
            set
            {
                unsafe
                {
                    AcBrShell* pNewValue = (AcBrShell*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrComplexShellTraverser_SetShell(this.GetImp(), pNewValue);
                }
            }
        }

        public void SetComplexAndShell(BrShell value)
        {
            unsafe
            {
                AcBrShell* pValue = (AcBrShell*)value.UnmanagedObject.ToPointer();
                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrComplexShellTraverser_SetComplexAndShell(this.GetImp(), pValue);
            }
        }

        public void SetComplex(BrBrepComplexTraverser brepcompshell)
        {
            unsafe
            {
                // Passes the traverser's own pointer, not a complex, through a native entry point
                // separate from the Complex setter.
                AcBrBrepComplexTraverser* pValue = (AcBrBrepComplexTraverser*)brepcompshell.UnmanagedObject.ToPointer();
                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrComplexShellTraverser_SetComplex1(this.GetImp(), pValue);
            }
        }
    
        /// <summary>
        /// Wraps the pointer NativeObjects.New returns for a new Module1.Traverser and owns it.
        /// </summary>
        public BrComplexShellTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }
}
}
