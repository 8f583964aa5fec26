/*
 * Managed wrapper for a native graphics view. The pointer constructor wraps an existing view with
 * an ownership flag, while the ClientViewInfo constructor sets no pointer. The five-argument
 * SetView fixes the projection to Parallel and delegates to the six-argument overload.
 */
using System;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.Runtime;
using Ag = Autodesk.AutoCAD.Geometry;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    [Wrapper("AcGsView")]
    public partial class View : DisposableWrapper
    {
        /// <summary>
        /// Protected so derived view types can reach the typed native pointer.
        /// </summary>
        protected unsafe AcGsView* GetImp()
        {
            AcGsView* pThis = (AcGsView*)this.UnmanagedObject.ToPointer();
            return pThis;
        }

        #region implementation

        public View(ClientViewInfo clientViewInfo, bool enableLayerVisibilityPerView)
        {
            
        }

        public View(IntPtr unmanagedPointer, bool autoDelete, bool autoCADView) : base(unmanagedPointer, autoDelete)
        {
        }

        private void CleanUp()
        {
        }


        public void SetView(Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Point3d target, Autodesk.AutoCAD.Geometry.Vector3d upVector, double fieldWidth, double fieldHeight)
        {
            // Example: SetView(pos, target, up, 10, 5) behaves as the six-argument call with
            // Projection.Parallel as its last argument.
            this.SetView(position, target, upVector, fieldWidth, fieldHeight, Pelretec.AutoCAD.GraphicsSystem.Projection.Parallel);
        }

        public void ZoomWindow(ValueType lowerLeft, ValueType upperRight)
        {

        }


        protected override void Dispose(bool disposing)
        {
            // Explicit disposal runs CleanUp before the base class; finalization calls only the
            // base class.
            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
