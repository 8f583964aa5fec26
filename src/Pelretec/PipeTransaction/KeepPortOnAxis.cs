/*
 * Shifts a point by the offset that carries a pipe component's arrive or leave axis onto the
 * component's own position. Nodes that are not pipe components pass through unchanged. The public
 * Keep reads the global Order flag to choose the arrive axis or the leave axis; KeepArrive and
 * KeepLeave fix that choice.
 */
using System;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.FrameWork;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Design.DesignOrientation;

namespace Pelretec.PipeTransaction
{
    internal static class KeepPortOnAxis
    {
        public static GePoint3d Keep(NodeObject node, GePoint3d ptResult)
        {
            // When Order is true the arrive axis is used, and when it is false the leave axis is
            // used.
            if (PipeGlobalVar.Instance.Order)
            {
                return Keep(node, ptResult, true);
            }
            else
            {
                return Keep(node, ptResult, false);
            }
        }

        public static GePoint3d KeepArrive(NodeObject node, GePoint3d ptResult)
        {
            return Keep(node, ptResult, true);
        }

        public static GePoint3d KeepLeave(NodeObject node, GePoint3d ptResult)
        {
            return Keep(node, ptResult, false);
        }

        /// <summary>
        /// Moves ptResult by the offset between the node position and its connection axis; nodes
        /// that are not PipeComponent come back unchanged.
        /// </summary>
        private static GePoint3d Keep(NodeObject node, GePoint3d ptResult, bool IsBefore)
        {
            PipeComponent pipe = node as PipeComponent;
            if (pipe == null)
            {
                return ptResult;
            }

            GeAxis3d ax3d = IsBefore ? pipe.GetArrivePoint().Axis : pipe.GetLeavePoint().Axis;
            GeLine3d line = new GeLine3d(ax3d);
            DesignNodeObject designNode = node as DesignNodeObject;
            GePoint3d ptOrigin = designNode.GetPos();
            // If the node position already lies on the axis line, the offset is zero, so the point
            // is returned as it is.
            if (line.Contains(ptOrigin))
            {
                return ptResult;
            }

            // Cutting the axis line with the plane through the node position, normal to the axis,
            // gives the foot of the perpendicular from that position to the axis. For an axis
            // along X through the origin and a position of (5,2,0), the foot is (5,0,0) and vt is
            // (0,2,0), so ptResult moves +2 in Y.
            GePlane plane = new GePlane(ptOrigin, ax3d.Direction);
            GePoint3d ptPpoint = plane.IntersectWith(line)[0];
            GeVector3d vt = ptOrigin - ptPpoint;
            return ptResult + vt;
        }
    }
}
