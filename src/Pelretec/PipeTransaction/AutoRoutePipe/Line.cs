/*
 * Simplest routing shape: the start is labelled A, the end B, one line joins them, and the only
 * route is "AB", so routing can place fittings only at the two ends.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    /// <summary>
    /// “线”型布置图形
    /// </summary>
    internal class Line  : BaseGm
    {
        public Line(GePoint3d ptStart, GePoint3d ptEnd)
            :base(ptStart, ptEnd)
        {
            // Init runs here because the BaseGm constructor does not call it.
            this.Init();
        }

        #region 重写虚函数

        /// <summary>
        /// 初始化点信息
        /// </summary>
        protected override void InitPoint()
        {
            PointInfo sInfo = new PointInfo();
            sInfo.Pos = m_ptStart;
            sInfo.PosFlag = "A";
            this.InfoList.Add(sInfo);

            PointInfo eInfo = new PointInfo();
            eInfo.Pos = m_ptEnd;
            eInfo.PosFlag = "B";
            this.InfoList.Add(eInfo);
        }

        /// <summary>
        /// 初始化线信息
        /// </summary>
        protected override void InitLine()
        {
            // Looks the points up by label, so InitPoint must already have run.
            GmLine line = new GmLine(this.GetPosByFlag("A"), this.GetPosByFlag("B"));
            this.LineInfoList.Add(line);
        }

        /// <summary>
        /// 初始化路由
        /// </summary>
        protected override void InitRoutes()
        {
            this.Routes.Add("AB");
        }

        #endregion
    }
}
