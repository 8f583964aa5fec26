/*
 * Adds a circular cross-section, kept as a diameter, to the two-axis torus placement of
 * Gm2AxesTorus, plus flags for showing the top and bottom. SectionRadius is a halved view of the
 * same diameter. Equality checks the diameter before the axes.
 */
using Pelretec.Graphics.Interface.Geometry;

namespace Pelretec.Graphics.GeometricModel
{
      /// <summary>
      /// 圆环模型
      /// </summary>
      public sealed class GmCircularTorus : Gm2AxesTorus, IGeCircularTorus, IGeEntity
      {
              #region 成员变量
              /// <summary>
              /// 直径
              /// </summary>
              double  m_Pdiameter;

              #region     Visiability
              /// <summary>
              /// Both ends are shown by default, and these flags take no part in Equals.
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
                    GmCircularTorus Obj = obj as GmCircularTorus;
                    if(Obj == null)
                          return false;

                    // Exact comparison; the base class compares the axes only after this passes.
                    if(this.Diameter != Obj.Diameter) return false;

                    return base.Equals (Obj);
              }
              #endregion Operation

              #region Property
              #region IGmCircularTorus
              /// <summary>
              /// 直径
              /// </summary>
              public double Diameter
              {
                    get { return m_Pdiameter; }
                    set { m_Pdiameter = value; }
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

              #region IGeCircularTorus
              public double SectionRadius
              {
                    get
                    {
                          // Half the stored diameter; e.g. Diameter 6 reads as 3.
                          return this.Diameter / 2;
                    }
                    set
                    {
                          // Stored as a diameter, so setting 2.5 stores 5.
                          this.Diameter = value * 2;
                    }
              }
              #endregion
              #endregion
      }
}
