/*
 * Polyline kinds with implicit values 0 to 9, so SimplePoly is the default and BallPolyline is 9.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public enum PolylineType    //线类型
    {
        SimplePoly,             //直线
        QuadSplinePoly,         //二次样条曲线
        CubicSplinePoly,        //三次样条曲线
        NormalType,
        Line,
        Polyline,
        Path,
        Joint,
        BEGSEG,
        BallPolyline
    }
}
