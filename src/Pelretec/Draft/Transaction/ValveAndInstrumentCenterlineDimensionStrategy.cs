/*
 * Dimension rule for VALV and INST components that decides whether to dimension to the component's
 * index 0 point, based on the connection at index 1 and on a bore and end-type mask given to the
 * constructor. Only the isometric overload acts. It adds index 0 when the index 1 connection
 * qualifies, or otherwise when the axes at indices 1 and 2 are not parallel within 0.01, and it
 * reports true either way. The design overload reports false for every type.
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
    internal class ValveAndInstrumentCenterlineDimensionStrategy : IIsoDimensionStrategy
    {
        #region IIsoDimensionStrategy 成员

        /**
		 * 对于VALV/INST元件下标1是进口<而且进口的NpType等于传过来的类型>
		*/

        public ValveAndInstrumentCenterlineDimensionStrategy(double dBore, Specification.EndType type)
        {
            // Both values are read only by IsRequireDimCenterLine.
            m_dBore = dBore;
            m_eEndType = type;
        }

        public virtual bool Perform(Pelretec.Design.DesignComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "VALV":
                case "INST":
                    {
                        return false;
                    }
            }
            return false;
        }

        public virtual bool Perform(IsoPipeComponent comp,
            DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            // Tolerance passed to IsParallelTo for the fallback axis test.
            double deviation = 0.01;
            string type = comp.Type.ToUpper();
            switch (type)
            {
                case "VALV":
                case "INST":
                    {
                        if (IsRequireDimCenterLine(realPoints[1]))
                        {
                            container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                            return true;
                        }
                        else
                        {
                            GeAxis3d axis1 = realPoints[1].Axis;
                            GeAxis3d axis2 = realPoints[2].Axis;
                            if (!axis1.Direction.IsParallelTo(axis2.Direction, deviation))
                            {
                                container.AddContinue(dimPoints[0], realPoints[0].Axis.Location);
                            }
                            return true;
                        }
                    }
            }
            return false;
        }
        #endregion

        private bool IsRequireDimCenterLine(GmPPoint point)
        {
            // The point's connection type string is converted to an end type. NoEndType on either
            // the point or the configured mask means no match.
            Specification.EndType type = Specification.EndTypeConvert.ConvertFromString(point.ConnectionType);
            if (type == Specification.EndType.NoEndType
                || m_eEndType == Specification.EndType.NoEndType)
            {
                return false;
            }

            // Every flag of the point's type must be in the configured mask: with a mask of A|B, a
            // point of type A passes and a point of type A|C fails.
            if ((m_eEndType & type) != type)
            {
                return false;
            }

            // The bore limit uses the absolute value: with m_dBore set to either -50 or 50, a bore
            // of 40 fails and a bore of 50 passes.
            if (point.Bore < Math.Abs(m_dBore))
            {
                return false;
            }

            return true;
        }

        private double m_dBore;
        private Specification.EndType m_eEndType = Specification.EndType.NoEndType;
    }
}
