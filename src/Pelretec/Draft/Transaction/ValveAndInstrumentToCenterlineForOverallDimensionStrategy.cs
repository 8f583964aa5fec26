/*
 * Both Perform overloads upper-case the component type. For VALV and INST only, they add the first
 * dimension point with the location of the first real point's axis and return true; every other
 * type returns false and leaves the container untouched. Unlike
 * ValveAndInstrumentNoDimensionStrategy, VFWA and VTWA are not matched here.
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
    /// Overall-dimension rule: valves and instruments are dimensioned at index 0, their inlet.
    /// </summary>
    internal class ValveAndInstrumentToCenterlineForOverallDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于VALV/INST元件下标0是进口
		 */

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "VALV":
                case "INST":
                    {
                        // Both lists need at least one entry; only index 0 is read.
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        return true;
                    }
            }
            // Other types pass on to later rules.
            return false;
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "VALV":
                case "INST":
                    {
                        // This adds the same point as the design overload, so both models give the
                        // valve the same place in the chain.
                        container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                        return true;
                    }
            }
            return false;
        }
        #endregion
    }
}
