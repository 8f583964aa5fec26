/*
 * Base wrapper for native mesh controls. It forwards pointer and ownership to BrObject and adds
 * only a typed pointer accessor.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMeshControl : BrObject
    {
        #region implementation

        public BrMeshControl(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public BrMeshControl() 
        {

        }

        unsafe private AcBrMeshControl* GetImp()
        {
            AcBrMeshControl* pThis = (AcBrMeshControl*)this.UnmanagedObject.ToPointer(); return pThis;
        }

        #endregion

    }
}
