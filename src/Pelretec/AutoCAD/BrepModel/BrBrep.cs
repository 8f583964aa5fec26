/*
 * Wraps a native Brep. The pointer constructor borrows an existing object, the parameterless one
 * wraps a newly made Module1.Brep with autoDelete true, and Set passes a drawing entity's native
 * pointer on.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrBrep : BrEntity
    {
        unsafe private AcBrBrep* GetImp()
        {
            AcBrBrep* pThis = (AcBrBrep*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        /// <summary>
        /// autoDelete is false, so disposing this wrapper leaves the native Brep to its owner.
        /// </summary>
        public BrBrep(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }
  
        public void Set ( Autodesk.AutoCAD.DatabaseServices.Entity entity)
        {
            unsafe
            {
                AcDbEntity* pEntity = (AcDbEntity*)entity.UnmanagedObject.ToPointer();
                Pelretec.AutoCAD.BrepModel.Module1.BrBrep_Set(this.GetImp(), pEntity);
            }
        }
    
        public BrBrep() : base(NativeObjects.New(new Module1.Brep()), true)
        {
        }
}
}
