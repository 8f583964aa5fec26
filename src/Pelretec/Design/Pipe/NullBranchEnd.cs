/*
 * Provides a branch end that holds its own list of connection points and nothing else, along with
 * the operation point strategy it uses. NullBranchEnd fills the point, snap and connect sets from
 * one list that callers add to through PointList. Its coordinate setting, connection and transform
 * calls do nothing. The strategy turns the point at a given index of its context object into a
 * GeKeyPoint, which is where NullBranchEnd's points reach operation point handling.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.Pipe
{
    /// <summary>
    /// 空分支端头的操作点策略
    /// </summary>
    class NullBranchEndContextHandleStrategy : BaseContextHandleStrategy 
    {
        /// <summary>
        /// 得到一个接头信息对象
        /// </summary>
        /// <param name="nIndex">对象的成员序列</param>
        /// <param name="refObj">上层对象</param>
        /// <returns></returns>
        public override GeKeyPoint KeyPointBy(int nIndex,object refObj)
        {
            // Only objects with point sets are accepted; any other object throws with its text in
            // the message.
            if (refObj is IPPointComponent)
            {
                IPPointComponent thePointInfo = refObj as IPPointComponent;
                GmPPoint gmPPoint = thePointInfo.GetPoint(nIndex);

                // The key point copies the point's location, bore, connection type and axis
                // direction.
                GeKeyPoint gmKeyPoint = new GeKeyPoint();
                gmKeyPoint.Pos = gmPPoint.Axis.Location;
                gmKeyPoint.Bore = gmPPoint.Bore;
                gmKeyPoint.Connect = gmPPoint.ConnectionType;
                gmKeyPoint.Direction = gmPPoint.Axis.Direction;
                return gmKeyPoint;
            }
            else
            {
                throw new System.Exception(refObj.ToString() + "对象不是包含有点集的对象");
            }
        } 
        /// <summary>
        /// 根据端头index索引点
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public override GeKeyPoint KeyPointBy(int nIndex)
        {
            // Uses the strategy's current context object as the source of points.
            return KeyPointBy(nIndex, ContextObject);
        }
    }

    /// <summary>
    /// 空分支端头
    /// </summary>
    public class NullBranchEnd : NodeObject, IPPointComponent, ICloneable
    {
        /// <summary>
        /// 获得相关操作点类型
        /// </summary>
        /// <returns>对象</returns>
        protected override BaseContextHandleStrategy CreateContext()
        {
            // Hands NullBranchEndContextHandleStrategy to the base class, so key points for this
            // object come from its own point list.
            return new NullBranchEndContextHandleStrategy();
        }

        #region IPPointComponent 成员
        /// <summary>
        /// 获得关键点集合
        /// </summary>
        /// <returns>集合</returns>
        public IList<GmPPoint> GetConnectPointSet()
        {
            return GetPointSet();
        }
        /// <summary>
        /// The one list behind PointList and every point set; it starts empty.
        /// </summary>
        private List<GmPPoint> m_PointList = new List<GmPPoint>();
        /// <summary>
        /// 获得关键点集合
        /// </summary>
        public List<GmPPoint> PointList
        {
            get { return m_PointList; }
        }
        /// <summary>
        /// 获得快照点集合
        /// </summary>
        /// <returns>集合</returns>
        public IList<GmPPoint> GetSnapPointSet()
        {
            return GetPointSet();
        }
        /// <summary>
        /// 获得所有的关键点
        /// </summary>
        /// <returns>返回点集</returns>
        public IList<GmPPoint> GetPointSet()
        {
            // The list itself is returned, so callers' changes to it reach every point set.
            return m_PointList;
        }
        /// <summary>
        /// 获得指定索引的关键点
        /// </summary>
        /// <param name="nIndex">关键点索引</param>
        /// <returns>返回任意一个点</returns>
        public GmPPoint GetPoint(int nIndex)
        {
            // An index at or past the end of the list gives null instead of an exception.
            if (m_PointList.Count > nIndex)
            {
                return m_PointList[nIndex];
            }
            return null;
        }

        /// <summary>
        /// 设置接头信息上移动,对于管子和管件套空间处理,但是对于容器等对象不进行处理
        /// </summary>
        /// <param name="nIndex">点对象的位置索引</param>
        /// <param name="point">接头的位置点</param>
        /// <param name="dir">向上的方向</param>
        public void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir)
        {
        }
        /// <summary>
        /// 与引用管子或者管件对接
        /// </summary>
        /// <param name="connectedComp">被对接的对象</param>
        /// <param name="oldConnectedComp">以前的对接的对象</param>
        public void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
        }
        /// <summary>
        /// 按照变换矩阵进行变换整体
        /// </summary>
        /// <param name="tr"></param>
        public void TransformBy(GeTransformation3d tr)
        {
        }
        #endregion
    }
}
