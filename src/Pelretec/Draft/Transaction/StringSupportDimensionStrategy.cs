/*
 * Collects dimension points for runs of pipe supports (type ATTA) into a DimensionPointContainer
 * for the design and isometric models. In the design overload every support adds its index 1
 * point, and a support followed by a non-support also closes the container. The first support
 * after a non-support first adds the preceding leave point and its own index 2 point. The
 * isometric overload uses the same neighbour rules as OverallSupportDimensionStrategy. Other types
 * are ignored and return true.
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
    internal class StringSupportDimensionStrategy:IIsoDimensionStrategy
    {
        # region IBaseDimPointStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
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
                    if (tube.Type != "ATTA")
                    {
                        GePoint3d line_pre = tube.GetLeavePoint().Axis.Location;
                        // The preceding leave point serves as both dimension and real point; the
                        // support's index 2 point then goes in ahead of its index 1 point.
                        container.AddContinue(line_pre, line_pre);
                        container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
                    }
                    // The next neighbour is checked for every support, so a lone support between
                    // two pipes adds the previous leave point, index 2 and index 1, then closes
                    // the container.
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
                        container.AddContinue(tube.GetVirtualLeavePoint().Axis.Location, line_pre);
                    }
                    string type=pipecomponent.AttachType;
                    // Only HANG or XXXX attach types add their own point at index 1.
                    if ((type == "HANG") || (type == "XXXX"))
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    IsoPipeComponentWithTube tube_next = branch.Next(pipecomponent);
                    // A following non-support ends the chain with its virtual and real arrive
                    // points before a new container begins.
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
