/*
 * An angular dimension defined by two lines, each given by a start and an end point, plus an arc
 * point.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using Pelretec.Graphics.GeometricProcessor;

    public interface ILine2AngularDimension : IDimension
    {
        GePoint3d ArcPoint { get; set; }
        GePoint3d XLine1End { get; set; }
        GePoint3d XLine1Start { get; set; }
        GePoint3d XLine2End { get; set; }
        GePoint3d XLine2Start { get; set; }
    }
}
