/*
 * Builds a box from two opposite corner points: it derives the other six corners, labels all eight
 * A to H, joins them into twelve lines and records six candidate routes from A to G. The
 * constructor calls Init once the base has received both points. InitLine looks corners up by
 * their flag letter, so it depends on InitPoint having already filled InfoList with A to H. Each
 * route string names corners by those same letters.
 */
using System.Windows.Forms;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.DesignOrientation;

namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    /// <summary>
    /// 长方体或正方体。
    /// </summary>
    class Cube : BaseGm
    {
        /// <summary>
        /// 实例化长方体或正方体。
        /// </summary>
        /// <param name="ptStart">首点。</param>
        /// <param name="ptEnd">尾点。</param>
        public Cube(GePoint3d ptStart, GePoint3d ptEnd)
            : base(ptStart, ptEnd)
        {
            // Init runs here, after the base constructor has received both points.
            Init();
        }

        /// <summary>
        /// A is the start point and G the end point. Each of the other six corners comes from
        /// projecting one input point along one axis onto the plane through the other point that is
        /// normal to that axis. The result takes one coordinate from one input point and the other
        /// two from the other.
        /// </summary>
        protected override void InitPoint()
        {
            //计算得各顶点。
            PointInfo piA = new PointInfo();
            piA.Pos = m_ptStart;
            piA.PosFlag = "A";
            this.InfoList.Add(piA);

            GePoint3d ptTemp = GePoint3d.Origin;
            // B and H (below) use the same X-axis projection with the two points swapped, so each
            // takes its X from a different input point. C and E pair the same way on Z, and D and
            // F on Y. For A=(0,0,0) and G=(1,2,3), B and H are (0,2,3) and (1,0,0), one each.
            DesCalculator.CrossOfLineToPlane(m_ptEnd, GeVector3d.XAxis, m_ptStart, GeVector3d.XAxis, ref ptTemp);
            PointInfo piB = new PointInfo();
            piB.Pos = ptTemp;
            piB.PosFlag = "B";
            this.InfoList.Add(piB);

            DesCalculator.CrossOfLineToPlane(m_ptStart, GeVector3d.ZAxis, m_ptEnd, GeVector3d.ZAxis, ref ptTemp);
            PointInfo piC = new PointInfo();
            piC.Pos = ptTemp; 
            piC.PosFlag = "C";
            this.InfoList.Add(piC);

            DesCalculator.CrossOfLineToPlane(m_ptEnd, GeVector3d.YAxis, m_ptStart, GeVector3d.YAxis, ref ptTemp);
            PointInfo piD = new PointInfo();
            piD.Pos = ptTemp; 
            piD.PosFlag = "D";
            this.InfoList.Add(piD);

            DesCalculator.CrossOfLineToPlane(m_ptEnd, GeVector3d.ZAxis, m_ptStart, GeVector3d.ZAxis, ref ptTemp);
            PointInfo piE = new PointInfo();
            piE.Pos = ptTemp;
            piE.PosFlag = "E";
            this.InfoList.Add(piE);

            DesCalculator.CrossOfLineToPlane(m_ptStart, GeVector3d.YAxis, m_ptEnd, GeVector3d.YAxis, ref ptTemp);
            PointInfo piF = new PointInfo();
            piF.Pos = ptTemp;
            piF.PosFlag = "F";
            this.InfoList.Add(piF);

            PointInfo piG = new PointInfo();
            piG.Pos = m_ptEnd;
            piG.PosFlag = "G";
            this.InfoList.Add(piG);

            DesCalculator.CrossOfLineToPlane(m_ptStart, GeVector3d.XAxis, m_ptEnd, GeVector3d.XAxis, ref ptTemp);
            PointInfo piH = new PointInfo();
            piH.Pos = ptTemp;
            piH.PosFlag = "H";
            this.InfoList.Add(piH);
        }

        /// <summary>
        /// The first four lines form the loop A-B-C-D. The next four join A, B, C and D to E, F, G
        /// and H in turn. The last four form the loop E-F-G-H.
        /// </summary>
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

            GmLine gmLineAE = new GmLine(this.GetPosByFlag("A"), this.GetPosByFlag("E"));
            this.LineInfoList.Add(gmLineAE);

            GmLine gmLineBF = new GmLine(this.GetPosByFlag("B"), this.GetPosByFlag("F"));
            this.LineInfoList.Add(gmLineBF);

            GmLine gmLineCG = new GmLine(this.GetPosByFlag("C"), this.GetPosByFlag("G"));
            this.LineInfoList.Add(gmLineCG);

            GmLine gmLineDH = new GmLine(this.GetPosByFlag("D"), this.GetPosByFlag("H"));
            this.LineInfoList.Add(gmLineDH);

            GmLine gmLineEF = new GmLine(this.GetPosByFlag("E"), this.GetPosByFlag("F"));
            this.LineInfoList.Add(gmLineEF);

            GmLine gmLineFG = new GmLine(this.GetPosByFlag("F"), this.GetPosByFlag("G"));
            this.LineInfoList.Add(gmLineFG);

            GmLine gmLineGH = new GmLine(this.GetPosByFlag("G"), this.GetPosByFlag("H"));
            this.LineInfoList.Add(gmLineGH);

            GmLine gmLineHE = new GmLine(this.GetPosByFlag("H"), this.GetPosByFlag("E"));
            this.LineInfoList.Add(gmLineHE);
        }

        /// <summary>
        /// Each route is a string of four corner flags that starts at A, ends at G and passes two
        /// other corners, which gives three segments per route.
        /// </summary>
        protected override void InitRoutes()
        {
            Routes.Add("ABCG");
            Routes.Add("ABFG");
            Routes.Add("ADHG");
            Routes.Add("ADCG");
            Routes.Add("AEHG");
            Routes.Add("AEFG");
        }
    }
}
