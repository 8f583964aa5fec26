using System;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    /// <summary>
    /// The module's native functions of the graphics system: the manager and the views the
    /// host's graphics system keeps. A host without a graphics system (the stand-in host) keeps
    /// none, and the functions give a null pointer.
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>
        /// The graphics-system manager of the host's main window (index 0); null when the host
        /// has no graphics system.
        /// </summary>
        internal static AcGsManager* acgsGetGsManager(int index)
        {
            return (AcGsManager*)Autodesk.AutoCAD.Runtime.NativeObjects.GraphicsSystemManager(index).ToPointer();
        }

        /// <summary>
        /// The view of the viewport; null when there is none and none is to be made.
        /// </summary>
        internal static AcGsView* acgsGetGsView(int viewportNumber, bool createIfNone)
        {
            return (AcGsView*)Autodesk.AutoCAD.Runtime.NativeObjects.GraphicsSystemView(viewportNumber, createIfNone).ToPointer();
        }

        /// <summary>
        /// Sets the camera of the native view (the host's graphics-system view behind the
        /// pointer); a null view is left alone.
        /// </summary>
        internal static void acgsView_SetView(AcGsView* view, Autodesk.AutoCAD.Geometry.Point3d position, Autodesk.AutoCAD.Geometry.Point3d target, Autodesk.AutoCAD.Geometry.Vector3d upVector, double fieldWidth, double fieldHeight, bool perspective)
        {
            Autodesk.AutoCAD.GraphicsSystem.View gsView = Autodesk.AutoCAD.Runtime.NativeObjects.Get<Autodesk.AutoCAD.GraphicsSystem.View>(new IntPtr(view));
            if (gsView != null)
                gsView.SetView(position, target, upVector, fieldWidth, fieldHeight, perspective);
        }
    }
}
