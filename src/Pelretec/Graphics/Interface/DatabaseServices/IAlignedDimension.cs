/*
 * Aligned dimension defined by two extension-line points plus either a dimension-line point or a
 * normal vector, as the two Set overloads show, with an Oblique value.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IAlignedDimension : IDimension
    {
        void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GePoint3d dimLinePnt);
        void Set(GePoint3d xline1Pnt, GePoint3d xline2Pnt, GeVector3d norm);

        GePoint3d DimLinePoint { get; set; }
        double Oblique { get; set; }
        GePoint3d XLine1Point { get; set; }
        GePoint3d XLine2Point { get; set; }
    }
}
