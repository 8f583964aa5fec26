/*
 * Shows one linear movement handle in the current drawing space, placed on a point's axis and
 * sized from the part's graphic extents. The message overload reads a node and a point from the
 * message, derives a scale and passes the point's axis to the axis overload. The static field
 * holds at most one handle: drawing a new one first erases the old one, and EraseHandle deletes
 * it, disposes it and clears the field.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.AcadImplement.Assistant;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Msg;

namespace Pelretec.Graphics.AcadImplement
{
    public class DirectionCompassManager
    {
        private static LinearMovementHandle m_handle = null;

        public static void DrawHandle(Message msg)
        {
            // A message with fewer than two parameters draws nothing and leaves any existing
            // handle in place.
            if (msg.Params.Count < 2)
            {
                return;
            }
            NodeObject nodeObject = msg.Params[0] as NodeObject;
            GmPPoint gmPPoint = msg.Params[1] as GmPPoint;
            IGrEntity entityForLeafElement = Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(nodeObject.GetFullName());
            // The default of 100 is kept when the node has no graphic in the current document.
            double scale = 100.0;
            if (entityForLeafElement != null)
            {
                GeExtents3d geomExtents = entityForLeafElement.GeomExtents;
                double depth = Math.Abs(geomExtents.MaxPoint.Z - geomExtents.MinPoint.Z);
                double height = Math.Abs(geomExtents.MaxPoint.Y - geomExtents.MinPoint.Y);
                double width = Math.Abs(geomExtents.MaxPoint.X - geomExtents.MinPoint.X);
                // The handle is scaled to the smallest extent of the part. Zero extents of a flat
                // part are skipped.
                double smallest = Math.Min(Math.Min(depth > 0.0 ? depth : double.MaxValue, height > 0.0 ? height : double.MaxValue), width > 0.0 ? width : double.MaxValue);
                // If every extent is zero, smallest stays at MaxValue and the default is kept; for
                // example, depth 0, height 40 and width 250 give a scale of 40.
                if (smallest < double.MaxValue)
                {
                    scale = smallest;
                }
            }
            DrawHandle(gmPPoint.Axis, scale);
        }

        public static void DrawHandle(GeAxis3d axis, double dscale)
        {
            // The previous handle is removed first, so only one handle is shown at a time.
            if (m_handle != null)
            {
                EraseHandle();
            }
            m_handle = new LinearMovementHandle(axis, dscale);
            CfBlockTableRecord cfBlockTableRecord = CfDatabase.CurrentDatabase.CurrentSpace;
            m_handle.AddToBlock(ArxDatabase.CurrentDatabase.CurrentSpaceId);
        }

        public static void EraseHandle()
        {
            if (m_handle != null)
            {
                // The handle is removed from the drawing before it is disposed, and the field is
                // cleared so a second call does nothing.
                m_handle.Delete();
                m_handle.Dispose();
                m_handle = null;
            }
        }
    }
}
