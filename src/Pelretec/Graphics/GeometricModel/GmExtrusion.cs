/*
 * Extends the swept solid with a height. The extrusion runs along the section normal that the base
 * class derives from its two in-plane directions.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 拉伸体
      /// </summary>
      public sealed class GmExtrusion : GmSweptSolid
        {
              #region 成员变量
              double  m_Pheight;
              #endregion

              #region Operation
              /// <summary>
              /// 比较的操作
              /// </summary>
              public override bool Equals(object obj)
              {
                    GmExtrusion Obj = obj as GmExtrusion;
                    if(Obj == null)
                          return false;

                    // Compares the height field exactly, then the base class compares origin,
                    // directions and outline.
                    if(this.m_Pheight != Obj.m_Pheight) return false;

                    return base.Equals (Obj);
              }
              #endregion

              #region Property
              public GeDirection3d ExtrusionDirection
              {
                    // Not stored: it is ADirection crossed with BDirection, so changing either
                    // direction changes it.
                    get { return SectionNormal; }
              }

              public double Height
              {
                    get { return m_Pheight; }
                    set { m_Pheight = value; }
              }
              #endregion // Property
      }
}
