/*
 * Holds the settings of a parallel projection: its direction, projection plane and scale, plus a
 * primary direction and a target direction and plane. From them it builds a matrix that projects
 * geometry onto the projection plane, moves and turns that plane onto the target plane, and turns
 * the projected primary direction onto the target direction. The preset methods and the SetProject
 * overloads only store settings. CalculateTransform must be called afterwards before ProjMatrix,
 * ToTargetPlane or Transform reflect them. The presets use a plane through the origin normal to
 * the projection direction, and through SetProject they take XOY as the target plane.
 */
using System;
namespace Pelretec.Graphics.GeometricProcessor
{
    ///<summary>
    /// 工程投影类
    ///</summary>
    public class ProjectionInfo
    {
        private GeDirection3d m_vProjectionDir; // 投影方向
        private GePlane m_plProjPlane;          // 投影平面
        private double m_dScale;                // 投影比例
        /// <summary>
        /// Direction in the source geometry that CalculateTransform turns, after projection, onto
        /// m_vTargetDir.
        /// </summary>
        private GeDirection3d m_vPrimaryDir;    // 主方向 从该方向投影点初始坐标系得到的图像
        private GeDirection3d m_vTargetDir;     // 目标方向 目标需要显示方向
        private GePlane m_plTargetPlane;        // 目标平面
        /// <summary>
        /// Projection along m_vProjectionDir onto m_plProjPlane; the scale is multiplied in at the
        /// end of CalculateTransform.
        /// </summary>
        private GeTransformation3d m_mtProjMatrix;   // 结构投影矩阵
        private GeTransformation3d m_mtToTargetPlane;// 投影平面到目标平面矩阵
        /// <summary>
        /// Composite of m_mtToTargetPlane and m_mtProjMatrix, unset until CalculateTransform first
        /// runs.
        /// </summary>
        private GeTransformation3d m_mtTransform;    // 投影矩阵

        /**////<summary>
        ///构造函数
        ///</summary>
        public ProjectionInfo()
        {
 
            // Stores only the XY settings; the matrices stay unset until CalculateTransform is
            // called.
            this.SetXYPlaneProjection();
           
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetXYZPlaneProjection()
        {
            // Projects along (1,1,1) and aims the world Z axis at the target Y axis. The sign
            // variants below negate X, Y or both in the direction, which changes the diagonal the
            // view looks along.
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(1, 1, 1);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DZ,
                GeDirection3d.DY);
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void Set_XYZPlaneProjection()
        {
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(-1, 1, 1);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DZ,
                GeDirection3d.DY);
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetX_YZPlaneProjection()
        {
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(1, -1, 1);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DZ,
                GeDirection3d.DY);
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void Set_X_YZPlaneProjection()
        {
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(-1, -1, 1);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DZ,
                GeDirection3d.DY);
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetXYPlaneProjection()
        {
            // For the XY and YZ views the primary and target directions are the same axis, so
            // the final alignment step in CalculateTransform only acts if projection and rotation
            // carry that axis elsewhere.
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(0.0, 0.0, 1.0);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DX,
                GeDirection3d.DX);
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetYZPlaneProjection()
        {
            // Projects along X, with Y as both primary and target direction, so the alignment
            // keeps world Y on target Y.
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(1.0, 0.0, 0.0);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DY,
                GeDirection3d.DY);
        }
        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetZXPlaneProjection()
        {
            // Projects along Y onto the XZ plane and aims world Z at the target Y.
            Pelretec.Graphics.GeometricProcessor.GeDirection3d aDir = new GeDirection3d(0.0, 1.0, 0.0);
            SetProject(aDir,
                new GePlane(GePoint3d.Origin, aDir),
                1.0,
                GeDirection3d.DZ,
                GeDirection3d.DY);
        }

        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetProject(GeDirection3d vProjectDir, double dScale)
        {
            // Uses a plane through the origin normal to the given direction, Z as primary, Y as
            // target and XOY as target plane, so world Z appears as target Y.
            SetProject(vProjectDir,
                 new GePlane(GePoint3d.Origin, vProjectDir),
                 dScale,
                 GeDirection3d.DZ,
                 GeDirection3d.DY,
                 GePlane.XOY);
        }

        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetProject(GeDirection3d vProjectionDir, GePlane plProjectPlane, double dScale, GeDirection3d vPrimaryDir, GeDirection3d vTargetDir)
        {
            SetProject(vProjectionDir, plProjectPlane, dScale, vPrimaryDir, vTargetDir, GePlane.XOY);
        }

        /**////<summary>
        ///设置投影方式
        ///</summary>
        public void SetProject(GeDirection3d vProjectionDir, GePlane plProjectPlane, double dScale, GeDirection3d vPrimaryDir, GeDirection3d vTargetDir, GePlane plTargetPlane)
        {
            // Nothing is recomputed here; the matrices follow only after CalculateTransform.
            this.m_vProjectionDir = vProjectionDir;
            this.m_plProjPlane = plProjectPlane;
            this.m_dScale = dScale;
            this.m_vPrimaryDir = vPrimaryDir;
            this.m_vTargetDir = vTargetDir;
            this.m_plTargetPlane = plTargetPlane;
        }

        /**////<summary>
        ///计算投影矩阵
        ///</summary>
        public void CalculateTransform()
        {
            // 计算投影矩阵
            m_mtProjMatrix = GeTransformation3d.Projection(m_plProjPlane, m_vProjectionDir);

            // 投影平面到目标平面矩阵
            // 把投影平面中心移动到目标平面按中心
            m_mtToTargetPlane = GeTransformation3d.Translation(m_plProjPlane.Location, m_plTargetPlane.Location);
            // Shared by the plane-alignment step and the direction-alignment step below.
            GeDirection3d vTransAxisDir;
            double dTransAngle;
            // 旋转轴方向，投影平面法向量与代码平面法向量叉积
            if (!m_plTargetPlane.Normal.IsParallelTo(m_plProjPlane.Normal))
            {
                // Example for the YZ preset: normal X against the XOY normal Z gives axis X×Z,
                // which is -Y, and a 90-degree angle, which lays the projection plane onto XOY
                // about an axis through the projection plane's location.
                vTransAxisDir = m_plProjPlane.Normal.Crossed(m_plTargetPlane.Normal);
                // 旋转轴夹角
                dTransAngle = m_plProjPlane.Normal.AngleTo(m_plTargetPlane.Normal);

                // 代码平面与投影平面矩阵 前乘旋转矩阵
                m_mtToTargetPlane *= GeTransformation3d.Rotation(new GeAxis3d(m_plProjPlane.Location, vTransAxisDir), dTransAngle);
            }
            else
            // 如果 代码平面 与投影平面平行
            if (m_plTargetPlane.Normal.IsOppositeTo(m_plProjPlane.Normal))
            {
                // 如果不垂直 代码平面的X轴 则用Y轴 否则用X轴
                vTransAxisDir = (m_plTargetPlane.Normal.IsParallelTo(GeDirection3d.DY))
                              ? GeDirection3d.DX : GeDirection3d.DY;

                // 代码平面与投影平面移动矩阵后 前乘 -180旋转
                // 这样代码平面就能正确的反转
                m_mtToTargetPlane *= GeTransformation3d.Rotation(new GeAxis3d(m_plProjPlane.Location, vTransAxisDir), Math.PI);
            }

            // 旋转主方向使其与代码平面/目标方向平行
            // 但目标方向不能与投影方向平行，也不能不和代码平面平行
            if (!m_vPrimaryDir.IsParallelTo(m_vProjectionDir)
                && m_vTargetDir.IsPerpendicularTo(m_plTargetPlane.Normal))
            {
                // 仅当主方向与目标方向不平行时才旋转
                GeDirection3d vDir = m_mtToTargetPlane * m_mtProjMatrix * m_vPrimaryDir;
                // vDir is the primary direction after projection and plane alignment. The
                // alignment runs only when the primary direction is not parallel to the projection
                // direction, where it would project to a point, and only when the target direction
                // lies in the target plane. Rotating about vDir×target by their angle, on an axis
                // through the target plane's location, brings vDir onto the target direction.
                if (!vDir.IsParallelTo(m_vTargetDir))
                {
                    vTransAxisDir = vDir.Crossed(m_vTargetDir);
                    dTransAngle = vDir.AngleTo(m_vTargetDir);

                    // 代码平面与投影平面移动矩阵后 乘 主方向转目标方向矩阵
                    m_mtToTargetPlane.PreMultiply(GeTransformation3d.Rotation(new GeAxis3d(m_plTargetPlane.Location, vTransAxisDir), dTransAngle));
                }
                else if (vDir.IsOppositeTo(m_vTargetDir))
                {
                    // Reached only when vDir is reported parallel to the target. If it points the
                    // opposite way, a half turn about the target plane's Axis reverses it.
                    m_mtToTargetPlane.PreMultiply(GeTransformation3d.Rotation(m_plTargetPlane.Axis, Math.PI));
                }
            }

            // 乘投影比例并合成投影矩阵
            m_mtProjMatrix *= GeTransformation3d.Scaling(GePoint3d.Origin, m_dScale);
            // Scaling enters m_mtProjMatrix only after vDir was computed, so ProjMatrix read after
            // this call includes the scale. Transform applies both matrices as ToTargetPlane *
            // ProjMatrix.
            m_mtTransform = m_mtToTargetPlane * m_mtProjMatrix;
        }

        /**////<summary>
        ///投影方向
        ///</summary>
        public GeDirection3d ProjectionDir
        {
            get { return m_vProjectionDir; }
            // This setter and those below only store the value, so CalculateTransform must be
            // called again for the matrices to follow.
            set { m_vProjectionDir = value; }
        }

        /**////<summary>
        ///投影平面
        ///</summary>
        public GePlane ProjPlane
        {
            get { return m_plProjPlane; }
            set { m_plProjPlane = value; }
        }
        /**////<summary>
        ///投影比例
        ///</summary>
        public double Scale
        {
            get { return m_dScale; }
            set { m_dScale = value; }
        }

        /**////<summary>
        ///主方向
        ///</summary>
        public GeDirection3d PrimaryDir
        {
            get { return m_vPrimaryDir; }
            set { m_vPrimaryDir = value; }
        }

        /**////<summary>
        ///目标方向
        ///</summary>
        public GeDirection3d TargetDir
        {
            get { return m_vTargetDir; }
            set { m_vTargetDir = value; }
        }

        /**////<summary>
        ///目标平面
        ///</summary>
        public GePlane TargerPlane
        {
            get { return m_plTargetPlane; }
            set { m_plTargetPlane = value; }
        }

        /**////<summary>
        ///方向矩阵
        ///</summary>
        public GeTransformation3d ProjMatrix
        {
            // Includes the scale once CalculateTransform has run.
            get { return m_mtProjMatrix; }
        }

        /**////<summary>
        ///到目标平面矩阵
        ///</summary>
        public GeTransformation3d ToTargetPlane
        {
            get { return m_mtToTargetPlane; }
        }

        /**////<summary>
        ///表示矩阵
        ///</summary>
        public GeTransformation3d Transform
        {
            get { return m_mtTransform; }
        }

    }

}
