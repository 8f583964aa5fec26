/*
 * Rule for overall dimensions across a branch, in a design overload and an isometric overload that
 * differ in detail. Both add the point pair at index 0 for branch heads and tails, bends and
 * elbows. Both report true for every type, including types that add nothing. In the design
 * overload, tees, TESO and crosses add index 0 only when the axes at indices 1 and 2 are not
 * parallel. In the isometric overload those types always add index 0, and a branch head or tail
 * connected to a TEE or CROS component uses that component's point 0 instead of its own.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Draft.Isometric;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;
namespace Pelretec.Draft.Transaction
{
    internal class OverallAcrossBranch : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                case "BEND":
                case "ELBO":
                    {
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        return true;
                    }
                case "TEE":
                case "TESO":
                // Crosses may be given as "CROSS" or as the "CROS" used by the other rules.
                case "CROSS":
                case "CROS":
                    {
                        GeAxis3d axis1 = realPoints[1].Axis;
                        GeAxis3d axis2 = realPoints[2].Axis;
                        // When the axes at indices 1 and 2 are parallel, nothing is added;
                        // otherwise the index 0 pair is added.
                        if(!axis1.Direction.IsParallelTo(axis2.Direction))
                        {
                            container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        }
                        return true;
                    }
                // The default also returns true, so this rule marks every component as handled
                // even when it adds nothing.
                default:
                    return true;
            }
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                    {
                        IsoPipeComponentWithTube tube = comp as IsoPipeComponentWithTube;
                        IsoPipeComponentWithTube flange;
                        // A null Connect, a connection that is not an IsoPipeComponentWithTube, or
                        // a connected component of any other type all fall through to this head or
                        // tail's own index 0 pair.
                        if (tube.Connect != null)
                        {
                            flange = tube.Connect as IsoPipeComponentWithTube;
                            if (flange != null)
                            {
                                if (flange.Type == PdmsTypeManager.TEE || flange.Type == PdmsTypeManager.CROS)
                                {
                                    // The connected component's virtual point 0 serves as the
                                    // dimension point and its real point 0 as the location, in
                                    // place of this component's own pair.
                                    container.AddContinue(flange.GetVirtualPoint(0).Axis.Location, flange.GetPoint(0).Axis.Location);
                                    return true;
                                }
                            }
                        }

                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        return true;
                    }
                case "BEND":
                case "ELBO":
                case "TEE":
                case "TESO":
                case "CROSS":
                case "CROS":
                    {
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        return true;
                    }
                default:
                    return true;
            }
        }

        #endregion
    }
}
