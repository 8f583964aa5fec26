/*
 * Wraps a native two-dimensional mesh, either an existing one without ownership or a new owned
 * one. Generate fills it from a filter.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    /// <summary>
    /// Defines a two-dimensional mesh.
    /// </summary>
    public class BrMesh2d : BrMesh
    {
        public BrMesh2d(System.IntPtr unmanagedObject) : base(unmanagedObject, false) 
        {
        }

        public void Generate( BrMesh2dFilter meshFilter )
        {
            unsafe
            {
                AcBrMesh2dFilter* pFilter = (AcBrMesh2dFilter*)meshFilter.UnmanagedObject.ToPointer();
                // A null filter throws NullReferenceException before the native call; otherwise
                // the filter's native pointer is passed unchanged.
                Pelretec.AutoCAD.BrepModel.Module1.BrMesh2d_Generate(this.GetImp(), pFilter);
            }
        }

        unsafe private AcBrMesh2d* GetImp ()
        {
            AcBrMesh2d* pThis = (AcBrMesh2d*)this.UnmanagedObject.ToPointer(); return pThis;
        }
    
        public BrMesh2d() : base(NativeObjects.New(new Module1.Mesh2d()), true)
        {
        }
}
}
