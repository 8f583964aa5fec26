/*
 * Arc dimension contract: center, arc and extension-line points, two leader points, start and end
 * parameters on the arc, and settings for arc symbol type, leader presence and partial
 * measurement.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IArcDimension : IDimension
    {
        int ArcSymbolType { get; set; }
        bool HasLeader { get; set; }

        bool IsPartial { get; set; }
        double ArcEndParam { get; set; }

        double ArcStartParam { get; set; }
        GePoint3d CenterPoint { get; set; }

        GePoint3d ArcPoint { get; set; }
        GePoint3d Leader1Point { get; set; }
        GePoint3d Leader2Point { get; set; }
        GePoint3d XLine1Point { get; set; }
        GePoint3d XLine2Point { get; set; }
    }
}
