/*
 * Records the component's third drawn point and its model location in the container's store fields
 * for later use. It always returns true, but the composite ignores that result because this
 * strategy runs in its second list.
 */
using System.Collections.Generic;
using Pelretec.Draft.Specification;
using Pelretec.Design;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    internal class PreHandleDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<Graphics.GeometricModel.GmPPoint> realPoints, IList<Graphics.GeometricProcessor.GePoint3d> dimPoints)
        {
            // Index 2 must exist in both lists.
            container.StoreForDim = dimPoints[2];
            container.StoreForReal = realPoints[2].Axis.Location;
            return true;
        }

        public virtual  bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            container.StoreForDim = dimPoints[2];
            container.StoreForReal = realPoints[2].Axis.Location;
            return true;
        }
        #endregion
    }
}
