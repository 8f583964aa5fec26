/*
 * Wraps a borrowed native brep vertex and reads its position: GetPoint casts the wrapped pointer
 * through GetImp and asks the native side for the point.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrVertex : BrEntity
    {
        /// <summary>
        /// Unchecked cast, so the wrapped pointer must be a native vertex.
        /// </summary>
        unsafe private AcBrVertex* GetImp()
        {
            AcBrVertex* pThis = (AcBrVertex*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        /// <summary>
        /// Borrows the native vertex and never deletes it.
        /// </summary>
        public BrVertex( System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }
    
        public Autodesk.AutoCAD.Geometry.Point3d GetPoint()
        {
            unsafe
            {
                return Pelretec.AutoCAD.BrepModel.Module1.BrVertex_GetPoint(this.GetImp());
            }
        }
}
}
