/*
 * An angular dimension defined by a center and two extension-line points. Set assigns all of them,
 * together with an arc radius, in one call.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface IPoint3AngularDimension : IDimension
    {
        void Set(GePoint3d center, GePoint3d xline1Pt, GePoint3d xline2Pt, double arcRadius);

        GePoint3d ArcPoint { get; set; }
        GePoint3d CenterPoint { get; set; }
        GePoint3d XLine1Point { get; set; }
        GePoint3d XLine2Point { get; set; }
    }
}
