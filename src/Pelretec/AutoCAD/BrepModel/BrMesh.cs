/*
 * Mesh base type that only passes its pointer and ownership flag on to BrMeshEntity.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMesh : BrMeshEntity
    {
        #region implementation

        public BrMesh(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public BrMesh() 
        {

        }

        #endregion
    }
}
