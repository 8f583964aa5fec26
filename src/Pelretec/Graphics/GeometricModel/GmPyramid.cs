/*
 * Describes a pyramid or frustum by a located axis, two directions and numbers for the top and
 * bottom rectangles. It also holds their distances along the axis and an offset of the top. The
 * located axis is exposed as ZAxis, the two plain directions as XAxis and YAxis, and Height is
 * derived from the two distances. Transforming moves the three axes while lengths, distances and
 * offsets stay as numbers. Equals checks each geometric field, axes by IsEqualTo and numbers
 * exactly, before the base comparison.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 棱锥体模型
      /// </summary>
      public sealed class GmPyramid : GmBody, IGePyramid, IGeEntity
      {
              #region 成员变量
              /// <summary>
              /// 中心位置
              /// </summary>
              GeAxis3d    m_Paaxis;
              /// <summary>
              /// Plain directions without a location, exposed as XAxis and YAxis.
              /// </summary>
              GeDirection3d    m_Pbaxis;
              GeDirection3d    m_Pcaxis;
              /// <summary>
              /// Exposed as XOffset and YOffset, and through the explicit IGePyramid.OffsetX and
              /// OffsetY.
              /// </summary>
              double  m_Pboffset;
              double  m_Pcoffset;
              /// <summary>
              /// 距离,棱台截面到底部距离,和棱台截面到顶部距离
              /// </summary>
              double  m_Ptdistance;
              double  m_Pbdistance;

              /// <summary>
              /// 顶部直径 1的距离 ,梯形的长与宽
              /// </summary>
              double  m_Pbtplength;
              /// <summary>
              /// Exposed as TopY; m_Pbtplength is TopX.
              /// </summary>
              double  m_Pctplength;

              /// <summary>
              /// 底部部直径 1的距离
              /// </summary>
              double  m_Pbbtlength;
              /// <summary>
              /// Exposed as BottomY; m_Pbbtlength is BottomX.
              /// </summary>
              double  m_Pcbtlength;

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
                    GmPyramid Obj = obj as GmPyramid;
                    if(Obj == null)
                          return false;

                    // Axes and directions use IsEqualTo, while the numbers below use exact
                    // equality with no tolerance.
                    if(!this.m_Paaxis.IsEqualTo(Obj.m_Paaxis)) return false;
                    if(!this.m_Pbaxis.IsEqualTo(Obj.m_Pbaxis)) return false;
                    if(!this.m_Pcaxis.IsEqualTo(Obj.m_Pcaxis)) return false;
                    if(this.m_Pboffset != Obj.m_Pboffset) return false;
                    if(this.m_Pcoffset != Obj.m_Pcoffset) return false;
                    if(this.m_Ptdistance != Obj.m_Ptdistance) return false;
                    if(this.m_Pbdistance != Obj.m_Pbdistance) return false;
                    if(this.m_Pbtplength != Obj.m_Pbtplength) return false;
                    if(this.m_Pctplength != Obj.m_Pctplength) return false;
                    if(this.m_Pbbtlength != Obj.m_Pbbtlength) return false;
                    if(this.m_Pcbtlength != Obj.m_Pcbtlength) return false;

                    return base.Equals (Obj);
              }
              #endregion

              #region Property
              #region IGmPyramid
              /// <summary>
              /// 锥体轴线方向, y方向
              /// </summary>
              public GeDirection3d XAxis 
              {
                    // Returns the plain direction m_Pbaxis, not a located axis like ZAxis.
                    get { return m_Pbaxis; }
                    set { m_Pbaxis = value; }
              }

              /// <summary>
              /// 扭转角起始方向
              /// </summary>
              public GeDirection3d YAxis
              {
                    get { return m_Pcaxis; }
                    set { m_Pcaxis = value; }
              }

              /// <summary>
              /// 棱锥的轴线方向，他不一定必须与原点重合
              /// 或者与坐标垂直，但是在影响三角面数量的情况
              /// 是根据轴线方向来的，可以随意旋转，所影响的是位置
              /// </summary>
              public GeAxis3d ZAxis
              {
                    // The only field here with a location, so it fixes where the pyramid sits.
                    get { return m_Paaxis; }
                    set { m_Paaxis = value; }
              }

              public double Height
              {
                    // Measured along the axis from the bottom distance to the top distance; e.g.
                    // DistanceToTop 10 and DistanceToBottom 2 give 8. If the bottom is set beyond
                    // the top, the result is negative.
                    get { return DistanceToTop - DistanceToBottom; }
                    set { throw new System.NotSupportedException(); }
              }

              public double TopX
              {
                    get { return m_Pbtplength; }
                    set { m_Pbtplength = value; }
              }

              public double TopY
              {
                    get { return m_Pctplength; }
                    set { m_Pctplength = value; }
              }

              public double BottomX
              {
                    get { return m_Pbbtlength; }
                    set { m_Pbbtlength = value; }
              }

              public double BottomY
              {
                    get { return m_Pcbtlength; }
                    set { m_Pcbtlength = value; }
              }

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

              #region IGePyramid

              public double  DistanceToTop
              {
                    get{ return m_Ptdistance; }
                    set{ m_Ptdistance = value; }
              }

              public double  DistanceToBottom
              {
                    set{ m_Pbdistance = value; }
                    get{ return m_Pbdistance; }
              }

              double IGePyramid.OffsetX
              {
                    // The explicit interface members forward to XOffset and YOffset, so both names
                    // share one field.
                    set{ XOffset = value; }
                    get{ return XOffset; }
              }

              double IGePyramid.OffsetY
              {
                    set{ YOffset = value; }
                    get{ return YOffset; }
              }
              /// <summary>
              /// 棱台上部截面中心距离坐标原点的X方向距离
              /// </summary>
              public double XOffset
              {
                    get { return m_Pboffset; }
                    set { m_Pboffset = value; }
              }
              /// <summary>
              /// 棱台上部截面中心距离坐标原点的Y方向距离
              /// </summary>
              public double YOffset
              {
                    get { return m_Pcoffset; }
                    set { m_Pcoffset = value; }
              }
              #endregion IGePyramid
              #endregion // Property

              #region 操作
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                  // The three axes take the transform in place; the lengths, distances and offsets
                  // are not changed.
                  m_Paaxis.Transform(form);
                  m_Pbaxis.Transform(form);
                  m_Pcaxis.Transform(form);
              }
              #endregion
              #region IGeEntity Members

              public Pelretec.Graphics.GeometricProcessor.GeGeneralCoordinateSystem3d Position
              {
                  get
                  {
                      throw new System.Exception("The method or operation is not implemented.");
                  }
                  set
                  {
                      throw new System.Exception("The method or operation is not implemented.");
                  }
              }

              #endregion
      }
}
