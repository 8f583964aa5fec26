/*
 * Describes an eccentric cone by a primary axis and an offset axis. It also holds an offset
 * distance, top and bottom diameters, and the positions of the top and bottom sections along the
 * primary axis. Height is the difference of those two positions, and Position presents the primary
 * axis and the offset axis direction as one coordinate system. Transforming moves both axes. The
 * explicit IGeSnout members expose radii and the center offset over the same stored diameters and
 * distance, and Equals compares each geometric field before the base class.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 偏心锥体
      /// </summary>
      public sealed class GmSnout : GmBody, IGeSnout, IGeEntity
      {
              #region 成员变量
              /// <summary>
              /// In Position, the primary axis supplies the frame's axis and the offset axis
              /// direction supplies its X direction.
              /// </summary>
              GeAxis3d m_PrimaryAxis;
              GeAxis3d m_OffsetAxis;

              /// <summary>
              /// 偏心距
              /// </summary>
              double  m_OffsetDis;

              /// <summary>
              /// 直径 
              /// </summary>
              double  m_dBottomDiameter;
              double  m_dTopDiameter;

              /// <summary>
              /// 中心点坐标 
              /// </summary>
              double  m_dBottomToCenter;
              /// <summary>
              /// Height is this value minus m_dBottomToCenter.
              /// </summary>
              double  m_dTopToCenter;
              #endregion

              #region Operation
              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmSnout Obj = obj as GmSnout;
                    if(Obj == null)
                          return false;

                    // Axes are compared by IsEqualTo, numbers by exact equality with no tolerance.
                    if(!this.m_PrimaryAxis.IsEqualTo(Obj.m_PrimaryAxis)) return false;
                    if(!this.m_OffsetAxis.IsEqualTo(Obj.m_OffsetAxis)) return false;
                    if(this.m_OffsetDis != Obj.m_OffsetDis) return false;
                    if(this.m_dBottomDiameter != Obj.m_dBottomDiameter) return false;
                    if(this.m_dTopDiameter != Obj.m_dTopDiameter) return false;
                    if(this.m_dBottomToCenter != Obj.m_dBottomToCenter) return false;
                    if(this.m_dTopToCenter != Obj.m_dTopToCenter) return false;

                    return base.Equals (Obj);
              }
              #endregion Operation

              #region Property
              #region IGeSnout
              public GeGeneralCoordinateSystem3d Position
              {
                    get
                    {
                          // Only the direction of OffsetAxis enters the coordinate system; its
                          // location is not used here.
                          return new GeGeneralCoordinateSystem3d(this.PrimaryAxis, 
                                this.OffsetAxis.Direction); }
                    set
                    {
                          this.m_PrimaryAxis =  value.Axis;
                          // Writes the direction into the existing offset axis, so that axis keeps
                          // its location.
                          this.m_OffsetAxis.Direction =  value.XDirection;
                    }
              }

              public double Height
              {
                    // E.g. TopToCenter 5 and BottomToCenter -3 give 8; a top position below the
                    // bottom gives a negative height.
                    get { return m_dTopToCenter - m_dBottomToCenter; }
                    set { throw new System.NotSupportedException(); }
              }

              /// <summary>
              /// 得到或者设置锥体的轴向
              /// </summary>
              public GeAxis3d PrimaryAxis
              {
                    get { return m_PrimaryAxis; }
                    set { m_PrimaryAxis = value; }
              }

              /// <summary>
              /// 得到或者设置锥体的倾斜轴(偏移)
              /// </summary>
              public GeAxis3d OffsetAxis
              {
                    get { return m_OffsetAxis; }
                    set { m_OffsetAxis = value; }
              }

              /// <summary>
              /// 得到或者设置锥体倾斜距离
              /// </summary>
              public double OffsetDis
              {
                    get { return m_OffsetDis; }
                    set { m_OffsetDis = value; }
              }

              /// <summary>
              /// 得到或者设置锥体底部截面直径
              /// </summary>
              public double BottomDiameter
              {
                    get { return m_dBottomDiameter; }
                    set { m_dBottomDiameter = value; }
              }

              /// <summary>
              /// 得到或者设置锥体顶部截面直径
              /// </summary>
              public double TopDiameter
              {
                    get { return m_dTopDiameter; }
                    set { m_dTopDiameter = value; }
              }

              /// <summary>
              /// 得到或者设置锥体底部截面中心到轴线原点的距离
              /// </summary>
              public double BottomToCenter
              {
                    get { return m_dBottomToCenter; }
                    set { m_dBottomToCenter = value; }
              }

              /// <summary>
              /// 得到或者设置锥体顶部截面中心到轴向原点的距离
              /// </summary>
              public double TopToCenter
              {
                    get { return m_dTopToCenter; }
                    set { m_dTopToCenter = value; }
              }
              #endregion IGeSnout
              #endregion // Property

              #region 操作
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                  // Both axes take the transform in place; diameters, offset distance and section
                  // positions are left as numbers.
                  m_PrimaryAxis.Transform(form);
                  m_OffsetAxis.Transform(form);
              }
              #endregion

              #region IGeSnout Members
              double IGeSnout.CenterOffset
              {
                  get
                  {
                      // Another name for OffsetDis; both read and write one field.
                      return OffsetDis;
                  }
                  set
                  {
                      OffsetDis = value;
                  }
              }

              double IGeSnout.BottomRadius
              {
                  get
                  {
                      // Half the stored diameter; setting a radius of 1.5 stores 3.
                      return m_dBottomDiameter / 2;
                  }
                  set
                  {
                      m_dBottomDiameter = value * 2;
                  }
              }
              double IGeSnout.TopRadius
              {
                  get
                  {
                      return m_dTopDiameter / 2;
                  }
                  set
                  {
                      m_dTopDiameter = value * 2;
                  }
              }
              #endregion
      }
}
