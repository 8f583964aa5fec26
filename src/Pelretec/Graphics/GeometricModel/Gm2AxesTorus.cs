/*
 * Describes a swept torus segment entirely by two axes, AAxis and BAxis, and computes every other
 * placement value from them on each read. ZDirection is the cross product of the vector from B's
 * location to A's location with BAxis.Direction. Angle is the turn from the reversed B direction
 * to the A direction about that normal. Radius treats the distance between the two locations as a
 * chord spanning that angle, and Location, Axis, Position and the end angles are built from those
 * results. Every derived setter throws NotSupportedException, so callers must assign AAxis and
 * BAxis, while subclasses add the section shape.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 有两个轴心的圆环体, 实际上这个是GmCircularTorus和GmRectangularTorus的基类.
      /// GmCircularTorus和GmRectangularTorus由环面母线方式(圆,多边形等)来区分
      /// </summary>
      public class Gm2AxesTorus : GmBody
      {
              #region 成员变量
              /// <summary>
              /// 这个轴是扫描时物体运动所经过的路径,这也可在理解为这个扫描体是绕这个轴(AAxis)旋转扫描所得到的
              /// 另一个轴,B轴是用来确定物体位置的.
              /// A轴是圆环的轴心, B轴是平面部分的中心
              /// </summary>
              private GeAxis3d m_Paaxis;
              private GeAxis3d m_Pbaxis;
              #endregion

              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    // The as cast yields null both for a null argument and for any object that is
                    // not a Gm2AxesTorus, so both cases return false; the two axes must match
                    // under IsEqualTo before the base comparison runs.
                    Gm2AxesTorus Obj = obj as Gm2AxesTorus;
                    if(Obj == null)
                          return false;
                    
                    //两个圆心轴不能超出容限
                    if(!this.AAxis.IsEqualTo(Obj.AAxis))
                          return false;

                    if(!this.BAxis.IsEqualTo(Obj.BAxis))
                          return false;

                    return base.Equals (Obj);
              }

              /// <summary>
              /// Transforming the two stored axes is enough, because Location, the three
              /// directions, Angle and Radius are all recomputed from them on the next read.
              /// </summary>
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                    m_Paaxis.Transform(form);
                    m_Pbaxis.Transform(form);
              }

                #region 属性
                /// <summary>
              /// 这个圆环面位置坐标, 这种方式可以比较清晰地表示出一个圆环在空间的位置
              /// </summary>
              public GeGeneralCoordinateSystem3d Position
              {
                    get
                    {
                          // A new coordinate system is built on each read from Location,
                          // ZDirection and XDirection, so this runs through the whole chain of
                          // derived properties every time.
                          return new GeGeneralCoordinateSystem3d(Location, ZDirection, XDirection);
                    }
                    set
                    {
                          throw new System.NotSupportedException("Can not set position for 2 axes torus directly, use the two axes instead.");
                    }
              }

              public GeAxis3d Axis
              {
                    set
                    {
                          throw new System.NotSupportedException("Can not set position for 2 axes torus directly, use the two axes instead.");
                    }
                    // Built from Location and ZDirection, so it depends on Radius and Angle as
                    // well.
                    get {  return new GeAxis3d(Location, ZDirection); }
              }

                public GePoint3d Location
                {
                    // Steps back from BAxis.Location against XDirection by Radius; e.g. with B at
                    // (10, 0, 0), XDirection +X and Radius 10 the result is (0, 0, 0).
                    get { return BAxis.Location - XDirection * Radius; }
                    set { throw new System.NotSupportedException(); }
                }

                public GeDirection3d XDirection
                {
                    // ZDirection is perpendicular to BAxis.Direction by construction, so Y crossed
                    // with Z gives a third direction perpendicular to both.
                    get { return YDirection.Crossed(ZDirection); }
                    set { throw new System.NotSupportedException(); }
                }

                public GeDirection3d YDirection
                {
                    // The reverse of the B direction; Angle measures from this same reversed
                    // direction.
                    get { return BAxis.Direction.Reversed(); }
                    set { throw new System.NotSupportedException(); }
                }

                public GeDirection3d ZDirection
                {
                    get 
                    {
                          // The cross product is the zero vector when the vector from B to A is
                          // parallel to BAxis.Direction, so no normal exists in that case.
                          GeAxis3d Axis = this.AAxis;
                          GePoint3d LocationA = Axis.Location;
                          GeAxis3d Axisb = this.BAxis;
                          GeVector3d VectorAB = LocationA - Axisb.Location;
                          return VectorAB.Crossed(BAxis.Direction).Direction;
                    }
                    set { throw new System.NotSupportedException(); }
                }

                /// <summary>
                /// 扫描圆弧的起始角. 0表示扫描物体起始位置处于xAxis方向
                /// 这个是二级衍生的属性
                /// </summary>
                public double Angle
                {
                    get
                    {
                          GeAxis3d Axis = this.BAxis;
                          GeDirection3d DirectionB = Axis.Direction;
                          GeDirection3d RevDirectionB = DirectionB.Reversed();
                          // Measured from the reversed B direction to the A direction about
                          // ZDirection; Radius passes the result to Math.Sin, so it is used as
                          // radians.
                          return RevDirectionB.AngleWithRefTo(AAxis.Direction, ZDirection);
                    }
                }

                public double Radius
                {
                    get
                    {
                          GeAxis3d Axis = this.AAxis;
                          GePoint3d LocationA = Axis.Location;
                          // The distance between the two axis locations is the chord of an arc of
                          // Angle, so radius = chord / (2 sin(Angle / 2)); e.g. chord 10 and Angle
                          // pi/3 give 10 / (2 * 0.5) = 10. An Angle of 0 makes the divisor 0.
                          return (LocationA - BAxis.Location).Magnitude / (2.0 * System.Math.Sin(Angle / 2.0));
                    }
                    set { throw new System.NotSupportedException("Can not set position for 2 axes torus directly, use the two axes instead.");  }
                }

              public double StartAngle
              {
                    // The sweep is counted from the start, so it begins at 0 and EndAngle equals
                    // Angle.
                    get { return 0; }
                    set { throw new System.NotSupportedException();  }
              }

              public double EndAngle
              {
                    get { return Angle; }
                    set { throw new System.NotSupportedException();  }
              }
              #endregion
              #region 外部接口

              /// <summary>
              /// 这个轴是扫描时物体运动所经过的路径,这也可在理解为这个扫描体是绕这个轴(AAxis)旋转扫描所得到的
              /// 另一个轴,B轴是用来确定物体位置的.
              /// A轴是圆环的轴心, B轴是平面部分的中心
              /// </summary>
              public GeAxis3d AAxis
              {
                    // Setting an axis replaces the stored value; all derived properties follow on
                    // their next read.
                    set { m_Paaxis = value; }
                    get { return m_Paaxis; }
              }

              public GeAxis3d BAxis
              {
                    set { m_Pbaxis = value; }
                    get { return m_Pbaxis; }
              }
              #endregion
      }
}
