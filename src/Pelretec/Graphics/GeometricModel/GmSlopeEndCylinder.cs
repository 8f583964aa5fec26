/*
 * Describes a cylinder whose ends can be sloped. A center axis and a Y direction fix its frame,
 * and a diameter, height, bottom distance and four slope values give its shape. Position builds a
 * coordinate system from the axis, taking the X direction as YDirection crossed with the axis
 * direction, and its setter splits one back into axis and Y direction. Transforming moves the axis
 * and Y direction and leaves the numbers alone. Radius is a halved view of the diameter, and
 * Equals compares each geometric field before the base class.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 头部切斜圆柱对象
      /// </summary>
      public sealed class GmSlopeEndCylinder : GmBody, IGeSlopeEndCylinder, IGeEntity
      {
              #region 成员变量
              /// <summary>
              /// 直径
              /// </summary>
              double  m_Pdiameter;

              /// <summary>
              /// 高度
              /// </summary>
              double  m_Pheight;

              /// <summary>
              /// Exposed as DistanceToBottom.
              /// </summary>
              double  m_Pdistance;

              /// <summary>
              /// 中心位置
              /// </summary>
              GeAxis3d    m_Paxis = GeAxis3d.OZ;
              /// <summary>
              /// With the default OZ axis, this default gives an X direction of DY crossed with DZ,
              /// which is DX under the right-hand rule.
              /// </summary>
              GeDirection3d    m_YDir = GeDirection3d.DY;

              /// <summary>
              /// 顶部判率 
              /// </summary>
              double  m_Pxtshear;
              /// <summary>
              /// Exposed as TopYSlope; m_Pxtshear is TopXSlope.
              /// </summary>
              double  m_Pytshear;

              /// <summary>
              /// 底部判率 
              /// </summary>
              double  m_Pxbshear;
              /// <summary>
              /// Exposed as BottomYSlope; m_Pxbshear is BottomXSlope.
              /// </summary>
              double  m_Pybshear;

              #region     Visiability
              /// <summary>
              /// Both ends are visible by default, and these flags are left out of Equals.
              /// </summary>
              private bool m_bTopVisibility = true;
              private bool m_bBottomVisibility = true;
              #endregion
              #endregion

              #region Operation
              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmSlopeEndCylinder Obj = obj as GmSlopeEndCylinder;
                    if(Obj == null)
                          return false;

                    if(this.m_Pdiameter != Obj.m_Pdiameter) return false;
                    if(this.m_Pheight != Obj.m_Pheight) return false;
                    if(this.m_Pdistance != Obj.m_Pdistance) return false;
                    // The axis uses IsEqualTo, while the Y direction goes through the != operator
                    // like the plain numbers.
                    if(!this.m_Paxis.IsEqualTo(Obj.m_Paxis)) return false;
                    if(this.m_YDir != Obj.m_YDir) return false;
                    if(this.m_Pxtshear != Obj.m_Pxtshear) return false;
                    if(this.m_Pytshear != Obj.m_Pytshear) return false;
                    if(this.m_Pxbshear !=  Obj.m_Pxbshear) return false;
                    if(this.m_Pybshear != Obj.m_Pybshear) return false;

                    return base.Equals (Obj);
              }
              #endregion Operation

              #region Property
              #region IGeSlopeEndCylinder
              /// <summary>
              /// 圆柱位置坐标
              /// </summary>
              public GeGeneralCoordinateSystem3d Position
              {
                    get
                    {
                          // X is derived rather than stored, as Y crossed with the axis direction;
                          // with the defaults DY and OZ this is DX.
                          return new GeGeneralCoordinateSystem3d(this.AxisD, this.YDirection.Crossed(AxisD.Direction)); 
                    }
                    set
                    {
                          // The value's X direction is not kept; it is derived again from
                          // YDirection and the axis on the next read.
                          this.AxisD = value.Axis; 
                          this.YDirection = value.YDirection;
                    }
              }
              /// <summary>
              /// 直径
              /// </summary>
              public double Diameter
              {
                    get { return m_Pdiameter; }
                    set { m_Pdiameter = value; }
              }

              /// <summary>
              /// 高度
              /// </summary>
              public double Height
              {
                    get { return m_Pheight; }
                    set { m_Pheight = value; }
              }

              public double DistanceToBottom
              {
                    get { return m_Pdistance; }
                    set { m_Pdistance = value; }
              }

              /// <summary>
              /// 中心线
              /// </summary>
              public GeAxis3d AxisD
              {
                    get { return m_Paxis; }
                    set { m_Paxis = value; }
              }

              /// <summary>
              /// Y方向
              /// </summary>
              public GeDirection3d YDirection
              {
                    get { return m_YDir; }
                    set { m_YDir = value; }
              }

              #region Top
              public double TopXSlope
              {
                    get { return m_Pxtshear; }
                    set { m_Pxtshear = value; }
              }

              public double TopYSlope
              {
                    get { return m_Pytshear; }
                    set { m_Pytshear = value; }
              }
              #endregion

              #region Bottom
              public double BottomXSlope
              {
                    get { return m_Pxbshear; }
                    set { m_Pxbshear = value; }
              }

              public double BottomYSlope
              {
                    get { return m_Pybshear; }
                    set { m_Pybshear = value; }
              }
              #endregion

              #region     Visiability
              public bool TopVisibility
              {
                    get { return m_bTopVisibility ; }
                    set { m_bTopVisibility = value ; }
              }

              public bool BottomVisibility
              {
                    get { return m_bBottomVisibility ; }
                    set { m_bBottomVisibility = value ; }
              }
              #endregion
              #endregion
              #endregion // Property

              #region 变换操作
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                  m_Paxis.Transform(form);
                  // Both the axis and the Y direction must take the transform, or the X direction
                  // derived in Position would no longer match the body.
                  m_YDir.Transform(form);
              }
              #endregion

              #region IGeCylinder Members

              public double Radius
              {
                  get
                  {
                      // Half the stored diameter; setting 4 stores a diameter of 8.
                      return Diameter / 2;
                  }
                  set
                  {
                      Diameter = value * 2;
                  }
              }

              #endregion
      }
}
