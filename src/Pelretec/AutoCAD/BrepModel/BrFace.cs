/*
 * Wraps an existing native face without owning it and exposes the face's surface and surface type
 * through native calls.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrFace : BrEntity
    {
        unsafe private AcBrFace* GetImp()
        {
            AcBrFace* pThis = (AcBrFace*)this.UnmanagedObject.ToPointer();
            return pThis;
        }
        public BrFace(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }

        public BrFace() 
        {
        }
    
        /// <summary>
        /// The face's surface, bounded by its loops.
        /// </summary>
        public Autodesk.AutoCAD.Geometry.Surface GetSurface()
        {
            unsafe
            {
                // Nothing is cached, so each call goes back to the native face and returns
                // whatever BrFace_GetSurface produces.
                return Pelretec.AutoCAD.BrepModel.Module1.BrFace_GetSurface(this.GetImp());
            }
        }

        public SurfaceType GetSurfaceType()
        {
            unsafe
            {
                // Also uncached; each call queries the native face again.
                return Pelretec.AutoCAD.BrepModel.Module1.BrFace_GetSurfaceType(this.GetImp());
            }
        }
}
}
