/*
 * Abstract routing shape built from a start and an end point. Subclasses fill a list of labelled
 * points, a list of lines and a list of route strings, where each character of a route is one
 * point label. Subclass constructors call Init, which fills points, then lines, then routes, so
 * later steps can look points up by label. GetPosByFlag and GetRouteDirection turn labels into
 * positions and vectors for the router. Show draws the lines and labels in the current graphic
 * space under ids built from their coordinates, and Hide rebuilds the same ids to erase them.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    /// <summary>
    /// 布置图形基类
    /// </summary>
    internal abstract class BaseGm
    {
        /// <summary>
        /// 点信息
        /// </summary>
        public class PointInfo
        {
            // 点位置
            private GePoint3d m_ptPos;

            // 位置标识
            private string m_strPosFlag;

            #region 初始化函数

            public PointInfo(GePoint3d ptPos, string flag)
            {
                m_ptPos = ptPos;
                m_strPosFlag = flag;
            }

            /// <summary>
            /// Leaves Pos and PosFlag at their defaults so they can be filled through the
            /// properties, as Line does.
            /// </summary>
            public PointInfo()
            {
            }

            #endregion

            #region get set 函数

            /// <summary>
            /// 返回位置坐标信息
            /// </summary>
            public GePoint3d Pos
            {
                get { return m_ptPos; }
                set { m_ptPos = value; }
            }

            /// <summary>
            /// 返回位置标签
            /// </summary>
            public string PosFlag
            {
                get { return m_strPosFlag; }
                set { m_strPosFlag = value; }
            }

            #endregion
        }

        // 起始点
        protected GePoint3d m_ptStart;

        // 终止点
        protected GePoint3d m_ptEnd;

        #region 虚函数

        /// <summary>
        /// 初始化点信息
        /// </summary>
        protected abstract void InitPoint();

        /// <summary>
        /// 初始化线信息
        /// </summary>
        protected abstract void InitLine();

        /// <summary>
        /// 初始化路由
        /// </summary>
        protected abstract void InitRoutes();

        #endregion

        // 信息点
        private List<PointInfo> m_ptInfoList = new List<PointInfo>();

        // 线
        private List<GmLine> m_lineInfoList = new List<GmLine>();

        // 路径信息
        private List<string> m_strRoutes = new List<string>(); 

        #region 初始化函数

        /// <summary>
        /// Only stores the two points. Init is not called here, so each subclass must call it from
        /// its own constructor.
        /// </summary>
        public BaseGm(GePoint3d ptStart, GePoint3d ptEnd)
        {
            m_ptStart = ptStart;
            m_ptEnd = ptEnd;
        }

        #endregion

        #region get set 函数

        /// <summary>
        /// 路由
        /// </summary>
        public List<string> Routes
        {
            get { return m_strRoutes; }
            set { m_strRoutes = value; }
        }
        
        /// <summary>
        /// 返回线列表
        /// </summary>
        public List<GmLine> LineInfoList
        {
            get { return m_lineInfoList; }
            set { m_lineInfoList = value; }
        }

        /// <summary>
        /// 返回信息列表
        /// </summary>
        public List<PointInfo> InfoList
        {
            get { return m_ptInfoList; }
            set { m_ptInfoList = value; }
        }

        #endregion

        /// <summary>
        /// 图形初始化函数
        /// </summary>
        protected void Init()
        {
            // Order matters: lines are built from points looked up by label, so points must exist
            // first.
            this.InitPoint();
            this.InitLine();
            this.InitRoutes();
        }

        /// <summary>
        /// 返回路径列表
        /// </summary>
        /// <returns>List<string></returns>
        public List<string> GetRoutes()
        {
            // Hands out the stored list itself, not a copy.
            return this.Routes;

        }

        /// <summary>
        /// 根据位置标识返回位置信息
        /// </summary>
        ///<param name="strFlag">位置标识</param>
        /// <returns>与strFlag匹配的位置值</returns>
        public GePoint3d GetPosByFlag(string strFlag)
        {
            // Linear search in which the first point with a matching label wins; an unknown label
            // yields GePoint3d.Origin rather than an error.
            foreach (PointInfo item in InfoList)
            {
                if (item.PosFlag == strFlag)
                {
                    return item.Pos;
                }
            }

            //表示没有，返回原点
            return GePoint3d.Origin;
        }

        /// <summary>
        /// 返回起点和终点的方向
        /// </summary>
        /// <param name="strStart">起始位置标识</param>
        /// <param name="strEnd">终止位置标识</param>
        /// <returns>起点和终点的方向</returns>
        public GeVector3d GetRouteDirection(string strStart, string strEnd)
        {
            GePoint3d ptStart = GetPosByFlag(strStart);
            GePoint3d ptEnd = GetPosByFlag(strEnd);

            // Not normalised: the length equals the distance between the points, so A(0,0,0) to
            // B(0,0,300) gives (0,0,300).
            return ptEnd - ptStart;
        }

        /// <summary>
        /// 显示图形
        /// </summary>
        public void Show()
        {
            // The graphic space comes back through a message. When nothing is returned nothing is
            // drawn, but the refresh message is still sent.
            Msg.Message message = new Msg.Message("GetCurGraphicSpace");
            message.Invoke();
            if (message.Returns.Count > 0)
            {
                IGraphicSpace cIGraphicSpace = message.Returns[0] as IGraphicSpace;

                //线的平均长度，用于确定文字大小
                double dAverageLength = 0;
                foreach (GmLine item in LineInfoList)
                {
                    //设置图形参数
                    GraphicParam gparam = new GraphicParam();
                    // The id is built from the formatted start and end points. Hide rebuilds
                    // exactly this string to erase the line, so the two formats must stay the
                    // same.
                    gparam.Id = string.Format("{0}{1}",item.StartPoint, item.EndPoint);
                    cIGraphicSpace.Show(item, gparam);
                    dAverageLength += item.StartPoint.DistanceTo(item.EndPoint);
                }

                // The average line length scales the labels: lines of 100 and 300 average 200,
                // giving text 10 wide and 15 high.
                dAverageLength /= LineInfoList.Count;

                foreach (PointInfo item in InfoList)
                {
                    GmText gmText = new GmText();
                    gmText.Context = item.PosFlag;
                    gmText.Width = dAverageLength / 20;
                    gmText.Height = gmText.Width * 1.5;

                    //调整文字位置，避免与图形重叠
                    GePoint3d ptText = item.Pos;
                    // Labels E, F, G and H are raised by one text height in Z, and labels A, D, E
                    // and H are moved one text width toward −X.
                    if (item.PosFlag == "E" || item.PosFlag == "F" || item.PosFlag == "G" || item.PosFlag == "H")
                    {
                        ptText.Z = ptText.Z + gmText.Height;
                    }

                    if (item.PosFlag == "A" || item.PosFlag == "D" || item.PosFlag == "E" || item.PosFlag == "H")
                    {
                        ptText.X = ptText.X - gmText.Width;
                    }

                    gmText.Location = ptText;

                    //文字面向当前视图
                    IEditor editor = Application.DocumentManager.CurrentDocument.Editor;
                    gmText.Normal = editor.GetViewDirectionCurrentViewportByWCS();
                    // Maps a system whose Z is DZ onto one whose Z is the view normal; the same
                    // transform then turns DX into the text's reading direction.
                    GeTransformation3d trans = GeTransformation3d.Displacement(
                        new GeGeneralCoordinateSystem3d(ptText, GeDirection3d.DZ),
                        new GeGeneralCoordinateSystem3d(ptText, gmText.Normal));
                    GeDirection3d dirX = GeDirection3d.DX;
                    gmText.Direction = dirX.Transformed(trans);

                    GraphicParam gparam = new GraphicParam();
                    gparam.Color = new Color(255, 0, 0);
                    // Labels are keyed by their position string, so labels at the same position
                    // share an id.
                    gparam.Id = String.Format("{0}", item.Pos);
                    cIGraphicSpace.Show(gmText, gparam);
                }
            }

            Msg.Message m = new Msg.Message("RefreshAutoCAD");
            m.Invoke();
        }

        /// <summary>
        /// 隐藏图形
        /// </summary>
        public void Hide()
        {
            // Every exception is swallowed, so a failed erase is invisible to the caller.
            try
            {
                Msg.Message message = new Msg.Message("GetCurGraphicSpace");
                message.Invoke();
                if (message.Returns.Count > 0)
                {
                    IGraphicSpace cIGraphicSpace = message.Returns[0] as IGraphicSpace;

                    foreach (GmLine item in LineInfoList)
                    {
                        //设置图形参数
                        GraphicParam gparam = new GraphicParam();
                        gparam.Id = String.Format("{0}{1}", item.StartPoint, item.EndPoint);
                        cIGraphicSpace.Erase(gparam.Id);
                    }

                    foreach (PointInfo item in InfoList)
                    {
                        GraphicParam gparam = new GraphicParam();
                        gparam.Id = String.Format("{0}", item.Pos);
                        cIGraphicSpace.Erase(gparam.Id);
                    }
                }

                Msg.Message m = new Msg.Message("RefreshAutoCAD");
                m.Invoke();

            }
            catch (Exception)
            {
            }
        }
    }

}
