/*
 * Collects dimension points for runs of pipe supports (type ATTA) into a DimensionPointContainer,
 * once for the design model and once for the isometric model. Each Perform looks at the support's
 * neighbours on its branch. The first support after a non-support contributes the preceding
 * component's leave point, and a support followed by a non-support closes the container with
 * StartNewContainer, so consecutive supports share one chain of points. Other component types are
 * ignored and both overloads return true.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    internal class OverallSupportDimensionStrategy:IIsoDimensionStrategy
    {

        #region IBaseDimPointStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            // The type is upper-cased only here; the neighbour checks compare Type with "ATTA"
            // exactly.
            switch (comp.Type.ToUpper())
            {
                case "ATTA":
                {
                    PipeComponent pipecomponent = comp as PipeComponent;
                    Branch branch = pipecomponent.Owner as Branch;
                    // A support whose owner is not a Branch is reported, and false is returned
                    // with nothing added.
                    if (branch == null)
                    {
                        ErrorManager.Error(pipecomponent.Id.ToString() + "的父结点不是Branch");
                        return false;
                    }
                    ITubeComponent tube = branch.Prev(pipecomponent);
                    // When the previous component is pipe, the support's own point at index 1 is
                    // recorded and the container stays open; a support that follows another
                    // support also adds index 1.
                    if (tube.Type != "ATTA")
                    {
                        GePoint3d line_pre = tube.GetLeavePoint().Axis.Location;
                        // The previous component's leave point is added as both dimension and real
                        // point, anchoring the chain on the pipe before the support.
                        container.AddContinue(line_pre, line_pre);
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    }
                    else
                    {
                        // Reached only for a support that follows another support; the last
                        // support of such a run closes the container.
                        ITubeComponent tube_next = branch.Next(pipecomponent);
                        if (tube_next.Type != "ATTA")
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                            container.StartNewContainer();
                        }
                        else
                        {
                            container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        }
                        
                    }
                    break;
                }
                default:
                    break;
            }
            return true;
        }

        public virtual bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            switch (comp.Type.ToUpper())
            {
                case "ATTA":
                {
                    IsoPipeComponentWithTube pipecomponent = comp as IsoPipeComponentWithTube;
                    IsoBranch branch = pipecomponent.Owner as IsoBranch;
                    IsoPipeComponentWithTube tube = branch.Prev(pipecomponent);
                    if (tube.Type != "ATTA")
                    {
                        GePoint3d line_pre = tube.GetLeavePoint().Axis.Location;
                        // The previous tube's virtual leave point is the dimension position and
                        // its real leave point the measured one.
                        container.AddContinue(tube.GetVirtualLeavePoint().Axis.Location, line_pre);
                    }
                    string type = pipecomponent.AttachType;
                    // Only HANG or XXXX attach types add their own point at index 1; other
                    // supports contribute only through their neighbours' points.
                    if ((type == "HANG") || (type == "XXXX"))
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    IsoPipeComponentWithTube tube_next = branch.Next(pipecomponent);
                    // Example: supports A and B followed by pipe P give, in one container, the
                    // pipe-before's leave point, any HANG/XXXX points, then P's arrive point,
                    // after which a new container begins.
                    if (tube_next.Type != "ATTA")
                    {
                        container.AddContinue(tube_next.GetVirtualArrivePoint().Axis.Location, tube_next.GetArrivePoint().Axis.Location);
                        container.StartNewContainer();
                    }

                    break;
                }
                default:
                    break;
            }
            return true;
        }

        #endregion
    }
}
