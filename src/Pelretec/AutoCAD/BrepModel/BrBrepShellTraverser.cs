/*
 * Wraps a native traverser over the shells of a Brep. The Brep and Shell setters and
 * SetBrepAndShell each cast an argument's UnmanagedObject to the matching native type. Each then
 * passes it with this traverser's pointer to a native setter. The caller supplies the native
 * traverser and the ownership flag through the constructor.
 */
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrBrepShellTraverser : BrTraverser
    {
        unsafe private AcBrBrepShellTraverser* GetImp()
        {
            AcBrBrepShellTraverser* pThis = (AcBrBrepShellTraverser*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        /// <summary>
        /// With autoDelete false, the native traverser must stay alive while this wrapper is used
        /// and be freed by its owner.
        /// </summary>
        public BrBrepShellTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {
        }


        public void SetBrepAndShell( BrShell shell)
        {
            unsafe
            {
                AcBrShell* pShell = (AcBrShell*)shell.UnmanagedObject.ToPointer();

                AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepShellTraverser_SetBrepAndShell(this.GetImp(), pShell);
            }

        }

        public BrBrep Brep
        {
            set
            {
                unsafe
                {
                    AcBrBrep* pNewValue = (AcBrBrep*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepShellTraverser_SetBrep(this.GetImp(), pNewValue);
                }
            }

        }

        public BrShell Shell
        {
            set
            {
                unsafe
                {
                    AcBrShell* pNewValue = (AcBrShell*)value.UnmanagedObject.ToPointer();

                    AcBr.ErrorStatus result = Pelretec.AutoCAD.BrepModel.Module1.BrBrepShellTraverser_SetShell(this.GetImp(), pNewValue);
                }
            }

        }
    }
}
