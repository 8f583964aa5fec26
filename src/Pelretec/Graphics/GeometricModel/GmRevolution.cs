/*
 * Extends the swept solid with a sweep angle, giving a body of revolution. AAxis and BAxis are
 * plain directions and other names for ADirection and BDirection. LocationX/Y/Z are other names
 * for the base origin coordinates, and none of these has storage of its own.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 旋转体
      /// </summary>
      public sealed class GmRevolution : GmSweptSolid
        {
              #region 成员变量
              double  m_Pangle;
              #endregion

              #region Operation
              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmRevolution Obj = obj as GmRevolution;
                    if(Obj == null)
                          return false;

                    // Exact comparison of the sweep angle before the base class checks origin,
                    // directions and outline.
                    if(this.m_Pangle != Obj.m_Pangle) return false;

                    return base.Equals (Obj);
              }
              #endregion

              #region Property
              /// <summary>
              /// 即是ADirction
              /// </summary>
              public GeDirection3d AAxis
              {
                    // A direction with no location, unlike the AAxis of Gm2AxesTorus, which is a
                    // full axis.
                    get { return ADirection; }
                    set { ADirection = value; }
              }
              /// <summary>
              /// 原ADirection的垂线
              /// </summary>
              public GeDirection3d BAxis
              {
                    get { return BDirection; }
                    // Changing it also changes the section normal and therefore the base
                    // coordinate system.
                    set { BDirection = value; }
              }

              /// <summary>
              /// 扫描圆弧
              /// </summary>
              public double Angle
              {
                    get { return m_Pangle ; }
                    set { m_Pangle = value ; }
              }

              public double LocationX
              {
                    // Writes straight to the base origin, so Location and CoordSystem change too.
                    get { return CartesianXPosition; }
                    set { CartesianXPosition = value; }
              }

              public double LocationY
              {
                    get { return CartesianYPosition; }
                    set { CartesianYPosition = value; }
              }

              public double LocationZ
              {
                    get { return CartesianZPosition; }
                    set { CartesianZPosition = value; }
              }
              #endregion // Property
      }
}
