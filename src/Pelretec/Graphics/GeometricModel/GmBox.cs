/*
 * Holds an oriented box as a point, two directions and three lengths. The point lives in three
 * coordinate fields that Location and CenterX/Y/Z share. The two directions are stored as given,
 * and the third is always derived as ADirection crossed with BDirection. Position packs and
 * unpacks the same data as a coordinate system. Transforming moves the directions and the point,
 * and Equals compares the center and lengths exactly before deferring to the base class.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 本对象用于存放正方体模型的相关信息
      /// </summary>
      public sealed class GmBox : GmBody, IGeBox, IGeEntity
        {
              #region 成员变量
              /// <summary>
              /// Position
              /// </summary>
              double  m_Px;
              double  m_Py;
              double  m_Pz;

              /// <summary>
              /// Length, width and height
              /// </summary>
              double  m_Pxlength;
              double  m_Pylength;
              double  m_Pzlength;
              /// <summary>
              /// With the default directions DX and DY, SectionNormal is the Z direction under the
              /// right-hand rule until other directions are set.
              /// </summary>
              GeDirection3d m_Paaxis = GeDirection3d.DX;
              GeDirection3d m_Pbaxis = GeDirection3d.DY;
              #endregion

              #region Operation
              /// <summary>
              /// 变形操作
              /// </summary>
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                    // Directions are transformed in place. The point is rebuilt with Transformed
                    // and written back through the Location setter into the three coordinate
                    // fields. The lengths are not touched.
                    m_Paaxis.Transform(form);
                    m_Pbaxis.Transform(form);
                    this.Location = this.Location.Transformed(form);
              }

              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmBox Obj = obj as GmBox;
                    if(Obj == null)
                          return false;

                    // Exact double comparison with no tolerance, so values that differ only by
                    // rounding count as different.
                    if(this.CenterX != Obj.CenterX) return false;
                    if(this.CenterY != Obj.CenterY) return false;
                    if(this.CenterZ != Obj.CenterZ) return false;
                    if(this.XLength != Obj.XLength) return false;
                    if(this.YLength != Obj.YLength) return false;
                    if(this.ZLength != Obj.ZLength) return false;

                    return base.Equals (Obj);
              }
              #endregion

              #region Property
              #region IGeBox
              public GeGeneralCoordinateSystem3d Position
              {
                    get
                    {
                          // Passes the normal before ADirection, the same argument order as the
                          // other coordinate-system getters in these classes.
                          return new GeGeneralCoordinateSystem3d(this.Location, this.SectionNormal, this.ADirection); 
                    }
                    set
                    {
                          // Reads only the location and the X and Y directions from the value. Its
                          // Z direction is dropped because SectionNormal is always recomputed from
                          // the two stored directions.
                          this.Location = value.Location;
                          this.ADirection = value.XDirection;
                          this.BDirection = value.YDirection;
                    }
              }

              /// <summary>
              /// 得到/设置 箱体位置
              /// </summary>
              public GePoint3d Location
              {
                    // A new point is built from the three coordinate fields on each read.
                    get { return  new GePoint3d( m_Px, m_Py, m_Pz ); }
                    // GetCoord writes the coordinates straight into the fields, so CenterX,
                    // CenterY and CenterZ change as well.
                    set { value.GetCoord( out m_Px, out m_Py, out m_Pz ); }

              }

              /// <summary>
              /// 得到/设置 箱体位置
              /// </summary>
              public GeDirection3d ADirection
              {
                    get { return m_Paaxis ; }
                    set { m_Paaxis = value ; }

              }
              /// <summary>
              /// 得到/设置 箱体位置
              /// </summary>
              public GeDirection3d BDirection
              {
                    get { return m_Pbaxis ; }
                    set { m_Pbaxis = value ; }

              }

              public GeDirection3d SectionNormal
              {
                    // Computed on each read, so it follows any change to ADirection or BDirection.
                    get { return this.m_Paaxis.Crossed(this.m_Pbaxis); }
              }

              /// <summary>
              /// 得到/设置 箱体中心位置
              /// </summary>
              public double CenterX 
              {
                    // Same field as the X coordinate of Location.
                    get { return m_Px; }
                    set { m_Px = value; }
              }

              /// <summary>
              /// 得到/设置 箱体中心位置
              /// </summary>
              public double CenterY 
              {
                    get { return m_Py; }
                    set { m_Py = value; }
              }

              /// <summary>
              /// 得到/设置 箱体中心位置
              /// </summary>
              public double CenterZ 
              {
                    get { return m_Pz; }
                    set { m_Pz = value; }
              }

              /// <summary>
              /// 箱体长度
              /// </summary>
              public double XLength 
              {
                    // No range check: zero or negative lengths are stored as given.
                    set { m_Pxlength = value; }
                    get { return m_Pxlength; }
              }

              /// <summary>
              /// 箱体宽度
              /// </summary>
              public double YLength 
              {
                    set { m_Pylength = value; }
                    get { return m_Pylength; }
              }

              /// <summary>
              /// 箱体高度
              /// </summary>
              public double ZLength 
              {
                    set { m_Pzlength = value; }
                    get { return m_Pzlength; }
              }
              #endregion // IGeBox
              #endregion // Property
      }
}
