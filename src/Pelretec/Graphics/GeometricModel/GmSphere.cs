/*
 * Places a sphere by an axis, a distance along it and a diameter. The center is computed as the
 * axis location moved DistanceToCenter along the axis direction, so transforming the axis is
 * enough to move the sphere. The radius exposed through IGeSphere is half the diameter.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 球对象实例
      /// </summary>
      public sealed class GmSphere : GmBody, IGeSphere, IGeEntity
      {
              #region 成员变量
              /// <summary>
              /// 中心位置
              /// </summary>
              double  m_Pdistance;

              /// <summary>
              /// 直径
              /// </summary>
              double  m_Pdiameter;
              /// <summary>
              /// Location and direction from which IGeSphere.Center is derived.
              /// </summary>
              GeAxis3d    m_Paxis;
              #endregion

              #region Operation
              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmSphere Obj = obj as GmSphere;
                    if(Obj == null)
                          return false;

                    // Distance and diameter are compared exactly, and the axis with IsEqualTo.
                    if(this.m_Pdistance != Obj.m_Pdistance) return false;
                    if(this.m_Pdiameter != Obj.m_Pdiameter) return false;
                    if(!this.m_Paxis.IsEqualTo(Obj.m_Paxis)) return false;

                    return base.Equals (Obj);
              }
              #endregion Operation

              #region Property
              #region IgeSphere
              public GeAxis3d Axis
              {
                    get { return m_Paxis; }
                    set { m_Paxis = value; }
              }

              public double DistanceToCenter
              {
                    get { return m_Pdistance; }
                    set { m_Pdistance = value; }
              }

              public double Diameter
              {
                    get { return m_Pdiameter; }
                    set { m_Pdiameter = value; }
              }
              #endregion
              #endregion // Property

              #region 变换操作
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                    // Only the axis moves; the center follows because it is computed from the axis
                    // on each read.
                    m_Paxis.Transform(form);
              }
              #endregion

              #region IGeSphere Members
              GePoint3d IGeSphere.Center
              {
                  get
                  {
                        GeAxis3d Axis = this.Axis;
                        // E.g. an axis at (1, 2, 0) pointing +Z with DistanceToCenter 5 gives (1,
                        // 2, 5); a negative distance places the center behind the axis location.
                        return Axis.Location + Axis.Direction * DistanceToCenter;
                  }
                  set
                  {
                      throw new System.Exception("The method or operation is not implemented.");
                  }
              }
              double Pelretec.Graphics.Interface.Geometry.IGeSphere.Radius
              {
                  get
                  {
                      return Diameter / 2;
                  }
                  set
                  {
                      // Stored as a diameter, so setting 2 stores 4.
                      Diameter = value * 2;
                  }
              }
              #endregion
      }
}
