/*
 * Adds a rectangular cross-section, a width and a height, to the two-axis torus placement of
 * Gm2AxesTorus, along with visibility flags for the two ends. SectionWidth and SectionHeight are
 * interface names for the same two fields. Equals checks width and height exactly before the base
 * class compares the two axes.
 */
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 圆环模型
      /// </summary>
      public sealed class GmRectangularTorus : Gm2AxesTorus, IGeRectangularTorus, IGeEntity
      {
              #region 成员变量
              /// <summary>
              /// 宽度
              /// </summary>
              double  m_Pdiameter;

              /// <summary>
              ///  高度 
              /// </summary>
              double  m_Pheight;

              #region     Visiability
              /// <summary>
              /// Both ends are visible by default, and these flags are not part of Equals.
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
                    GmRectangularTorus Obj = obj as GmRectangularTorus;
                    if(Obj == null)
                          return false;

                    // Exact comparisons with no tolerance; the axis comparison in the base class
                    // runs only if both pass.
                    if(this.Width != Obj.Width) 
                          return false;

                    if(this.Height != Obj.Height) 
                          return false;

                    return base.Equals (Obj);
              }
              #endregion Operation

              #region Property
              #region IGeRectangularTorus
              /// <summary>
              /// 宽度
              /// </summary>
              public double Width
              {
                    // Backed by the field named m_Pdiameter, which holds the width.
                    get { return m_Pdiameter; }
                    set { m_Pdiameter = value; }
              }

              public double Height
              {
                    get
                    {
                          return m_Pheight; 
                    }
                    set
                    {
                          m_Pheight = value;
                    }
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
              #endregion
                #region IGeRectangularTorus
                public double SectionWidth
              {
                    get
                    {
                          // Same storage as Width, so setting either one changes both.
                          return this.Width;
                    }
                    set
                    {
                          this.Width = value;
                    }
              }

              public double SectionHeight
              {
                    get
                    {
                          // Same storage as Height, so setting either one changes both.
                          return this.Height;
                    }
                    set
                    {
                          this.Height = value;
                    }
              }
              #endregion
      }
}
