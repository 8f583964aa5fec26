/*
 * Wraps a native traverser over the faces of a Brep. It is positioned either by setting Brep and
 * Face separately or by SetBrepAndFace with one face. The setters only forward pointers, and
 * iteration comes from BrTraverser. The only constructor takes a pointer, so the caller supplies
 * the native object and its ownership.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrBrepFaceTraverser : BrTraverser
    {
        unsafe private AcBrBrepFaceTraverser* GetImp()
        {
            AcBrBrepFaceTraverser* pThis = (AcBrBrepFaceTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrBrepFaceTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }


        public void SetBrepAndFace(BrFace face)
        {
            unsafe
            {
                // The face must wrap a live native object; a null face throws
                // NullReferenceException.
                AcBrFace* pFace = (AcBrFace*)face.UnmanagedObject.ToPointer();

                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepFaceTraverser_SetBrepAndFace(this.GetImp(), pFace);
            }
        }

        public BrBrep Brep
        {
            set
            {
                unsafe
                {
                    AcBrBrep* pNewValue = (AcBrBrep*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepFaceTraverser_SetBrep(this.GetImp(), pNewValue);
                }
            }
        }

        public BrFace Face
        {
            set
            {
                unsafe
                {
                    // Write-only: there is no getter, so the current face cannot be read back
                    // through this class.
                    AcBrFace* pNewValue = (AcBrFace*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepFaceTraverser_SetFace(this.GetImp(), pNewValue);
                }
            }
        }

    }
}
