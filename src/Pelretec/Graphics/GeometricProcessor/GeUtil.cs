/*
 * Helpers for angles in radians: unit conversion, wrapping into the range [0, 2π), and comparisons
 * with 0 and π, where the overloads without a tolerance use 1e-12. No comparison normalizes its
 * input, so 3π does not count as equal to π. ProjectWcsPointToUcsPlane projects a world point
 * along a view direction onto the plane built from a coordinate system. It then applies the
 * transformation built from the world system and that coordinate system.
 */
namespace Pelretec.Graphics.GeometricProcessor {
  using System;

  public static class GeUtil {
    #region Angle Helpers
    /// <summary>
    /// 一个弧度转换为角度   180°= π
    /// </summary>
    public static double RadianToDegree(double radian) {
      return radian * 180 / Math.PI;
    }

    /// <summary>
    /// 一个角度转换为弧度
    /// </summary>
    public static double DegreeToRadian(double degree) {
      return degree * Math.PI / 180;
    }

    /// <summary>
    /// Each step adds or subtracts 2π, so 7 becomes about 0.7168, -1 becomes about 5.2832 and
    /// exactly 2π becomes 0. The number of loop passes grows with the size of the angle.
    /// </summary>
    public static double NormalizeInTwoPI(double angle) {
      const double PI2 = Math.PI + Math.PI;

      if (angle > 0) {
        while (angle >= PI2) {
          angle -= PI2;
        }
        return angle;
      }
      // Zero and NaN reach this loop with its condition false, so they are returned unchanged.
      while (angle < 0) {
        angle += PI2;
      }
      return angle;
    }

    /// <summary>
    /// 用弧度来判断角度是否等于0度
    /// </summary>
    public static bool IsAngleEqualToZero(double angle) {
      return angle >= -1e-12 && angle <= 1e-12;
    }

    /// <summary>
    /// 用弧度来判断角度是否等于0度
    /// 注意：在此处添加了角度公差精度的输入，可以用不同的角度公差来判断了
    /// </summary>
    public static bool IsAngleEqualToZero(double angle, double angularTolerance) {
      return angle >= -angularTolerance && angle <= angularTolerance;
    }
    /// <summary>
    /// 判断是否等于PI  180°
    /// </summary>
    public static bool IsAngleEqualToPI(double angle) {
      // The difference π - angle is compared with zero, so an angle within 1e-12 of π on either
      // side counts as π.
      return GeUtil.IsAngleEqualToZero(Math.PI - angle);
    }

    public static bool IsAngleEqualToPI(double angle, double angularTolerance) {
      return GeUtil.IsAngleEqualToZero(Math.PI - angle, angularTolerance);
    }

    public static bool IsAngleLessThanZero(double angle) {
      return angle < -1e-12;
    }

    public static bool IsAngleLessThanZero(double angle, double angularTolerance)
    {
      return angle < -angularTolerance;
    }


    public static bool IsAngleLessThanPI(double angle) {
      // The test is strict: π itself and angles within the tolerance below it give false, while
      // any negative angle gives true.
      return Math.PI - angle > 1e-12;
    }

    public static bool IsAngleLessThanPI(double angle, double angularTolerance) {
      return Math.PI - angle > angularTolerance;
    }

    public static bool IsAngleLargerThanZero(double angle) {
      return angle > 1e-12;
    }

    public static bool IsAngleLargerThanZero(double angle, double angularTolerance) {
      return angle > angularTolerance;
    }
    
    public static bool IsAngleLargerThanPI(double angle) {
      return angle - Math.PI > 1e-12;
    }

    public static bool IsAngleLargerThanPI(double angle, double angularTolerance) {
      return angle - Math.PI > angularTolerance;
    }

    public static bool IsAngleBetweenZeroAndPI(double angle, double angularTolerance) {
      // This is an open interval with the tolerance taken off both ends: with a tolerance of 0.01,
      // the values 0.005 and 3.14 give false and 1.0 gives true.
      return IsAngleLargerThanZero(angle, angularTolerance) && IsAngleLessThanPI(angle,angularTolerance);
    }
    #endregion

    public static GePoint3d ProjectWcsPointToUcsPlane(GePoint3d ptInWcs, GeVector3d viewDir, GeGeneralCoordinateSystem3d ucs)
    {
        var ucsPlane = new GePlane(ucs);
        // A view direction perpendicular to the plane normal never meets the plane, so the
        // projection has no point.
        if (viewDir.IsPerpendicularTo(ucsPlane.Normal))
            throw new ArgumentOutOfRangeException();//视图方向与UCSPlane共面
        // Only the first point returned by GetProjection is used.
        var ptInPlane = ucsPlane.GetProjection(ptInWcs, viewDir)[0];
        ptInPlane.Transform(GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, ucs));
        return ptInPlane;
    }
  }
}
