/*
 * Dimension rule for GASK components in a design overload and an isometric overload that behave
 * the same. For a gasket, the container's StoreForDim point is paired with the location at index
 * 1, and then StartNewContainer is called, so the gasket splits the dimension run. Any other type
 * reports false.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Draft.Isometric;
namespace Pelretec.Draft.Transaction
{
    internal class ExcludeGasketDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员
        /**
		 * 对于GASK元件，下标0，元件原点；下标1，元件起点位置；
		 * 对于法兰来说GASK的原点实际上是起点位置，而起点位置是End Point位置
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "GASK":
                    {
                        // StoreForDim is read from the container rather than taken from dimPoints.
                        // It must be added before StartNewContainer so that it goes in ahead of
                        // the new start.
                        container.AddContinue(container.StoreForDim, realPoints[1].Axis.Location);
                        container.StartNewContainer();
                        return true;
                    }
            }
            return false;
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "GASK":
                    {
                        container.AddContinue(container.StoreForDim, realPoints[1].Axis.Location);
                        container.StartNewContainer();
                        return true;
                    }
            }
            return false;
        }
        #endregion
    }
}
