/*
 * Both Perform overloads upper-case the component type and, for branch ends, bends, elbows, tees
 * and crosses, add the first dimension point to the container, paired with the location of the
 * first real point's axis. Every other type leaves the container untouched, and both overloads
 * return true for every type. The two overloads run the same logic, so the design and isometric
 * models build the same chain.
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
    /// <summary>
    /// Overall-dimension rule that adds the origin of branch ends, bends and tees and consumes
    /// every component, so no later rule runs.
    /// </summary>
    internal class OverallStopAtBranch : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            // ToUpper makes the match case-insensitive; a null Type throws here before any point
            // is added.
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BRANCHHEAD":
                case "BRANCHTAIL":
                case "BEND":
                case "ELBO":
                case "TEE":
                case "TESO":
                // Both "CROSS" and "CROS" match here.
                case "CROSS":
                case "CROS":
                    {
                        // Both lists need at least one entry. Unlike the design overload of
                        // OverallAcrossBranch, tees and crosses are added whether or not the run
                        // turns.
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        return true;
                    }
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
