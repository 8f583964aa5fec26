/*
 * Dimension rule that breaks the run at FLAN and FBLI components instead of dimensioning through
 * them, with identical design and isometric overloads. The point pair at index 1 is passed to
 * AddContinue, StartNewContainer is called, and then the pair at index 2 is added, so the two
 * points fall on opposite sides of the break. Any other type reports false and leaves the
 * container untouched.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Isometric;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Design;
namespace Pelretec.Draft.Transaction
{
    internal class FlangeNotDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于FLAN或者FBLI元件，下标0，元件原点；下标1，元件起点位置；下标2，元件End Point位置
		*/

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "FLAN":
                case "FBLI":
                    {
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        // This call sits between the two additions; moving it would put both
                        // points on the same side of the break.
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
                case "FLAN":
                case "FBLI":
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
