/*
 * Non-owning wrapper around a native mesh node that reads the node's position as a Point3d.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrNode : BrMeshEntity
    {
        public BrNode(System.IntPtr unmanagedPointer) : base(unmanagedPointer, false) 
        {
        }
    
        public Autodesk.AutoCAD.Geometry.Point3d GetPoint()
        {
            // Passes the raw IntPtr rather than a typed pointer, so no unsafe block is needed
            // here.
            return Pelretec.AutoCAD.BrepModel.Module1.BrNode_GetPoint(this.UnmanagedObject);
        }
}
}
