/*
 * Base for the traverser wrappers. It gives the shared navigation calls IsNull, Done, Next and
 * Restart over the native traverser pointer. Subclasses position the traverser, and these calls
 * then move it and report its state.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD;

namespace Pelretec.AutoCAD.BrepModel
{
    public class BrTraverser : BrObject
    {
        #region implementation

        /// <summary>
        /// Protected, so only subclasses construct traversers.
        /// </summary>
        protected BrTraverser(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
        {

        }

        protected BrTraverser() 
        {

        }

        unsafe private AcBrTraverser* GetImp()
        {
            AcBrTraverser* pThis = (AcBrTraverser*)this.UnmanagedObject.ToPointer(); return pThis;
        }


        public unsafe bool IsNull( )
        {
            // Only a native result of exactly 1 counts as true; 0, or any other value such as 2,
            // gives false. Done below follows the same rule.
            return Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_IsNull(this.GetImp()) == 1;
        }

        public unsafe bool Done ( )
        {
            return Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Done(this.GetImp()) == 1;
        }

        public unsafe void Next ( )
        {
            Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Next(this.GetImp());
        }

        public unsafe void Restart ( )
        {
            Pelretec.AutoCAD.BrepModel.Module1.BrTraverser_Restart(this.GetImp());
        }
        #endregion

    }
}
