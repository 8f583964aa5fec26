/*
 * Dimension rule that breaks the run at TEE, TESO and CROS components, in identical design and
 * isometric overloads. The point pair at index 1 is passed to AddContinue, StartNewContainer is
 * called, and the pair at index 2 is added after it, so the component is not dimensioned through.
 * Other types report false and leave the container untouched.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Isometric;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Design;
namespace Pelretec.Draft.Transaction
{
    internal class TeeNotDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于TEE元件，下标0，元件原点；下标1，元件起点位置；下标2，元件中心点
		 * 对于Olet元件，下标0，元件原点；下标1，元件中心点
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "TESO":
                case "TEE":
                case "CROS":
                    {
                        // The order is fixed: index 1 goes in before the break and index 2 after
                        // it. Swapping them would place each point on the other side of the break.
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        container.StartNewContainer();
                        container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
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
                case "TESO":
                case "TEE":
                case "CROS":
                    {
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        container.StartNewContainer();
                        container.AddContinue(dimPoints[2], realPoints[2].Axis.Location);
                        return true;
                    }
            }
            return false;
        }
        #endregion
    }
}
