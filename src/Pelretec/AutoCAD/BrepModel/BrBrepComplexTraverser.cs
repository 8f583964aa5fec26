/*
 * Wraps a native traverser over the complexes of a Brep. Brep and Complex are write-only
 * properties; each casts the argument's UnmanagedObject and forwards it to its own native setter.
 * SetBrepAndComplex sets the traverser from one complex in a single call. The parameterless
 * constructor wraps the pointer NativeObjects.New returns for a new Module1.Traverser, while the
 * pointer constructor lets the caller choose ownership.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrBrepComplexTraverser : BrTraverser
    {
        unsafe private AcBrBrepComplexTraverser* GetImp()
        {
            AcBrBrepComplexTraverser* pThis = (AcBrBrepComplexTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        public BrBrepComplexTraverser(IntPtr unmanagedPointer, bool autoDelete) : base( unmanagedPointer, autoDelete)
        {
        }

        /// <summary>
        /// Positions the traverser from the complex alone, in one native call instead of separate
        /// Brep and Complex assignments.
        /// </summary>
        public void SetBrepAndComplex( BrComplex complex )
        {
            unsafe
            {
                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepComplexTraverser_SetBrepAndComplex(this.GetImp(), (AcBrComplex*)complex.UnmanagedObject.ToPointer());
            }

        }



        public BrBrep Brep
        {
            set
            {
                unsafe
                {
                    // A null value throws NullReferenceException here, before any native call.
                    AcBrBrep* pNewValue = (AcBrBrep*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepComplexTraverser_SetBrep(this.GetImp(), pNewValue);
                }
            }
        }

        public BrComplex Complex
        {
            set
            {
                unsafe
                {
                    AcBrComplex* pNewValue = (AcBrComplex*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepComplexTraverser_SetComplex(this.GetImp(), pNewValue);
                }
            }
        }
    
        /// <summary>
        /// autoDelete is true, so this wrapper owns the native traverser it wraps.
        /// </summary>
        public BrBrepComplexTraverser() : base(NativeObjects.New(new Module1.Traverser()), true)
        {
        }
}
}
