/*
 * Common base for the mesh wrappers, passing pointer and ownership flag through to BrObject
 * without adding behaviour.
 */
using System;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrMeshEntity : BrObject
    {
        #region implementation
        public BrMeshEntity(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        public BrMeshEntity() 
        {

        }
        #endregion
    }

}
