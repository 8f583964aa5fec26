/*
 * Handles only attachment components during isometric dimensioning. For an ATTA type, matched
 * after upper-casing the type, it appends the second point pair to the current dimension string
 * and reports the component as handled. Any other type returns false, so a composite strategy can
 * try its next strategy.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    internal class AttachDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<Graphics.GeometricModel.GmPPoint> realPoints, IList<Graphics.GeometricProcessor.GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case ("ATTA"):
                    // Index 1 is read from both the drawn and the model point lists, so each list
                    // must hold at least two entries.
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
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
                case ("ATTA"):
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    break;
                default:
                    return false;
            }
            return true;
        }
        #endregion
    }
}
