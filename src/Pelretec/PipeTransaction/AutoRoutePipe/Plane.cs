/*
 * Builds a four-corner rectangle that lies in the plane given by a normal vector, with the start
 * and end points as opposite corners A and C. InitPoint picks two in-plane axes from the normal
 * and derives B and D from them. InitLine joins A-B-C-D in a loop, and InitRoutes lists the two
 * ways from A to C.
 */
using System.Windows.Forms;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.DesignOrientation;

namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    /// <summary>
    /// 矩形图形。
    /// </summary>
    class Plane : BaseGm
    {
        /// <summary>
        /// The default is Z, but the constructor always overwrites it before Init runs.
        /// </summary>
        private GeVector3d m_vtNormal = GeVector3d.ZAxis;

        /// <summary>
        /// 实例化矩形图形。
        /// </summary>
        /// <param name="ptStart">首点。</param>
        /// <param name="ptEnd">尾点。</param>
        /// <param name="vtNormal">法线。</param>
        public Plane(GePoint3d ptStart, GePoint3d ptEnd, GeVector3d vtNormal)
            : base(ptStart, ptEnd)
        {
            m_vtNormal = vtNormal;
            // Init must come after the normal is stored, because InitPoint reads m_vtNormal to
            // choose its axes.
            Init();
        }

        protected override void InitPoint()
        {
            //计算得各顶点。
            GeVector3d vtY = GeVector3d.YAxis;
            GeVector3d vtX = GeVector3d.XAxis;

            // A normal parallel to Z, X or Y within 0.0001 selects the two axes that span that
            // plane. Any other normal keeps the X/Y defaults, the same as the Z branch.
            if (m_vtNormal.IsParallelTo(GeVector3d.ZAxis, 0.0001))
            {
                vtY = GeVector3d.YAxis;
                vtX = GeVector3d.XAxis;
            }
            else if (m_vtNormal.IsParallelTo(GeVector3d.XAxis, 0.0001))
            {
                vtY = GeVector3d.ZAxis;
                vtX = GeVector3d.YAxis;
            }
            else if (m_vtNormal.IsParallelTo(GeVector3d.YAxis, 0.0001))
            {
                vtY = GeVector3d.ZAxis;
                vtX = GeVector3d.XAxis;
            }

            PointInfo piA = new PointInfo();
            piA.Pos = m_ptStart;
            piA.PosFlag = "A";
            this.InfoList.Add(piA);

            // B uses the first in-plane axis (vtY) and D below uses the second (vtX). The two
            // corners therefore come from the same pair of points projected along different axes.
            GePoint3d ptTemp = DesCalculator.PointProject(m_ptStart, m_ptEnd, vtY);
            PointInfo piB = new PointInfo();
            piB.Pos = ptTemp;
            piB.PosFlag = "B";
            this.InfoList.Add(piB);

            PointInfo piC = new PointInfo();
            piC.Pos = m_ptEnd;
            piC.PosFlag = "C";
            this.InfoList.Add(piC);

            ptTemp = DesCalculator.PointProject(m_ptStart, m_ptEnd, vtX);
            PointInfo piD = new PointInfo();
            piD.Pos = ptTemp;
            piD.PosFlag = "D";
            this.InfoList.Add(piD);
        }

        protected override void InitLine()
        {
            //根据顶点初始化各线。
            GmLine gmLineAB = new GmLine(this.GetPosByFlag("A"), this.GetPosByFlag("B"));
            this.LineInfoList.Add(gmLineAB);

            GmLine gmLineBC = new GmLine(this.GetPosByFlag("B"), this.GetPosByFlag("C"));
            this.LineInfoList.Add(gmLineBC);

            GmLine gmLineCD = new GmLine(this.GetPosByFlag("C"), this.GetPosByFlag("D"));
            this.LineInfoList.Add(gmLineCD);

            GmLine gmLineDA = new GmLine(this.GetPosByFlag("D"), this.GetPosByFlag("A"));
            this.LineInfoList.Add(gmLineDA);
        }

        /// <summary>
        /// The two routes go from A to C, one through B and one through D.
        /// </summary>
        protected override void InitRoutes()
        {
            Routes.Add("ABC");
            Routes.Add("ADC");
        }
    }
}
