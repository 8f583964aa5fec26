/*
 * Holds an annulus around a central axis as an outer and an inner radius. Transforming the body
 * moves only the axis, and the radii are plain numbers that keep their values.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// 环形物体
    /// </summary>
      public sealed class GmCirque : GmBody
      {
            #region 成员变量
            /// <summary>
            /// 圆心坐标
            /// </summary>
            GeAxis3d m_CentralAxis;

            /// <summary>
            /// 外径
            /// </summary>
            double  m_OuterRadius;

            /// <summary>
            /// 内径
            /// </summary>
            double  m_InnerRadius;
            #endregion

            #region 属性
            /// <summary>
            /// 圆心轴
            /// </summary>
            public GeAxis3d CentralAxis
            {
                  get { return m_CentralAxis; }
                  set { m_CentralAxis = value; }
            }

            /// <summary>
            /// 外径
            /// </summary>
            public double OuterRadius
            {
                  get { return m_OuterRadius; }
                  set { m_OuterRadius = value; }
            }
            /// <summary>
            /// 内径
            /// </summary>
            public double InnerRadius
            {
                  get { return m_InnerRadius; }
                  set { m_InnerRadius = value; }
            }
            #endregion
            #region 操作
            protected override void TransformBodyBy(GeTransformation3d form)
            {
                  // Only the axis takes the transform; OuterRadius and InnerRadius keep their
                  // stored values.
                  m_CentralAxis.Transform(form);
            }
            #endregion
      }
}
