using System;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    public partial class View
    {
        /// <summary>
        /// Sets the native view's camera: where it is, what it looks at, which way is up, the
        /// field it shows and its projection.
        /// </summary>
        public void SetView(Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Point3d target, Autodesk.AutoCAD.Geometry.Vector3d upVector, double fieldWidth, double fieldHeight, Projection projection)
        {
            unsafe
            {
                Module1.acgsView_SetView(this.GetImp(), position, target, upVector, fieldWidth, fieldHeight, projection == Projection.Perspective);
            }
        }
    }
}
