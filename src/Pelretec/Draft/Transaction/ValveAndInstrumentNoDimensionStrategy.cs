/*
 * Both Perform overloads upper-case the component type. For the VFWA, VTWA, INST and VALV types
 * they add the second dimension point with the location of the second real point's axis, then call
 * StartNewContainer and return true. Any other type returns false without touching the container.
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
    /// <summary>
    /// Valve and instrument rule that ends the chain at index 1 and starts a new one, so the valve
    /// body is not dimensioned.
    /// </summary>
    internal class ValveAndInstrumentNoDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于VALV/INST元件，下标0，元件进口；下标1，元件中心位置
		*/

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                // Both overloads also cover the VFWA and VTWA types.
                case "VFWA":
                case "VTWA":
                case "INST":
                case "VALV":
                    {
                        // Index 1 is read, so both lists must hold at least two entries for these
                        // types.
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        // The point is added before this call, so it lands in the chain that was
                        // current on entry rather than in the new one.
                        container.StartNewContainer();
                        return true;
                    }
            }
            // False leaves the container unchanged for any type that is not a valve or instrument.
            return false;
        }

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "VFWA":
                case "VTWA":
                case "INST":
                case "VALV":
                    {
                        container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                        container.StartNewContainer();
                        return true;
                    }
            }
            return false;
        }
        #endregion
    }
}
