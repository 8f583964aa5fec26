/*
 * Breaks the dimension string at bends and elbows. For those types it ends the current string at
 * the end point with index 1, starts a new container and opens it at end point 2, so no dimension
 * spans the fitting itself. Any other type returns false and is left to the strategies that follow
 * it in a composite.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    internal class BendNotDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<Graphics.GeometricModel.GmPPoint> realPoints, IList<Graphics.GeometricProcessor.GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BEND":
                case "ELBO":
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    // Without the new container, points 1 and 2 would be added to the same string
                    // as consecutive points.
                    container.StartNewContainer();
                    container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public virtual bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "BEND":
                case "ELBO":
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    container.StartNewContainer();
                    container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
                    break;
                default:
                    return false;
            }
            return true;
        }
        #endregion
    }
}
