/*
 * Base for swept bodies, holding an origin as three coordinates, two in-plane directions and a
 * GmLoop outline of the base section. The section normal is always derived as ADirection crossed
 * with BDirection. Location, CoordSystem and the CartesianX/Y/ZPosition properties all read and
 * write the same origin fields. Subclasses add how far the section is swept, and Equals compares
 * origin, directions and outline before the base class.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
      public class GmSweptSolid : GmBody
        {
              #region 成员变量
              /// <summary>
              /// 自身坐标系原点位置
              /// </summary>
              double  m_Px;
              double  m_Py;
              double  m_Pz;

              /// <summary>
              /// 坐标系
              /// </summary>
              GeDirection3d m_Paaxis = GeDirection3d.DX;
              /// <summary>
              /// DX and DY by default, so SectionNormal starts as the Z direction.
              /// </summary>
              GeDirection3d m_Pbaxis = GeDirection3d.DY;
              /// <summary>
              /// 作为扫描体的底面轮廓
              /// </summary>
              GmLoop  m_Region = new GmLoop();
              #endregion

              #region Operation
              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmSweptSolid Obj = obj as GmSweptSolid;
                    if(Obj == null)
                          return false;

                    // Coordinates and directions use exact comparison through !=, and the outline
                    // is compared with its own Equals.
                    if(this.m_Px != Obj.m_Px) return false;
                    if(this.m_Py != Obj.m_Py) return false;
                    if(this.m_Pz != Obj.m_Pz) return false;
                    if(this.m_Paaxis != Obj.m_Paaxis) return false;
                    if(this.m_Pbaxis != Obj.m_Pbaxis) return false;
                    if(!m_Region.Equals(Obj.m_Region)) return false;

                    return base.Equals (Obj);
              }
              #endregion

              #region Property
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
                    // Recomputed on each read, so it follows changes to either direction;
                    // CoordSystem and the ExtrusionDirection of GmExtrusion both use it.
                    get { return this.m_Paaxis.Crossed(this.m_Pbaxis); }
              }

              /// <summary>
              /// 得到/设置 坐标系原点位置
              /// </summary>
              public double CartesianXPosition 
              {
                    get { return m_Px; }
                    set { m_Px = value; }
              }

              /// <summary>
              /// 得到/设置 坐标系原点位置
              /// </summary>
              public double CartesianYPosition 
              {
                    get { return m_Py; }
                    set { m_Py = value; }
              }

              /// <summary>
              /// 得到/设置 坐标系原点位置
              /// </summary>
              public double CartesianZPosition 
              {
                    get { return m_Pz; }
                    set { m_Pz = value; }
              }
              /// <summary>
              /// 底面轮廓
              /// </summary>
              public GmLoop Region
              {
                  get { return m_Region; }
                  set { m_Region = value; }
              }

              /// <summary>
              /// 得到/设置 箱体位置
              /// </summary>
              public GePoint3d Location
              {
                    // Built fresh on each read from the three coordinate fields, which are also
                    // the CartesianX/Y/ZPosition values.
                    get { return  new GePoint3d( m_Px, m_Py, m_Pz ); }
                    set
                    {
                          this.m_Px = value.X ;
                          this.m_Py = value.Y ;
                          this.m_Pz = value.Z ;
                    }              }

              public GeGeneralCoordinateSystem3d CoordSystem
              {
                    get
                    {
                          // Passes the origin first, then SectionNormal, then ADirection.
                          return new GeGeneralCoordinateSystem3d(this.Location,
                                this.SectionNormal, this.ADirection);
                    }
              }
              #endregion // Property

              #region 变换操作
              /// <summary>
              /// Transforms the directions in place first, then moves the origin by the whole
              /// transform and writes it back through Location; the Region outline is not
              /// transformed here.
              /// </summary>
              protected override void TransformBodyBy(GeTransformation3d form)
              {
                    this.m_Paaxis.Transform(form);
                    this.m_Pbaxis.Transform(form);

                    GeTransformation3d pTrans =  GeTransformation3d.Transformation(
                          new GeGeneralCoordinateSystem3d( GePoint3d.Origin,
                          m_Paaxis, m_Pbaxis, this.SectionNormal),
                          GeGeneralCoordinateSystem3d.WCS
                          );
                    // Translation part of the transform.
                    GeTransformation3d Translate =  GeTransformation3d.Translation(
                          new GeVector3d( form.TranslationPart ) );
                    // The location is moved by the whole transform, together with the axes.
                    this.Location = this.Location.Transformed(form);
              }
              #endregion
      }
}
