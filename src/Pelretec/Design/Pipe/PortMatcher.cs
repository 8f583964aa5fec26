/*
 * Decides whether two pipe ports can join by testing nominal bore, facing direction, axial
 * position and, when a persistence accessor is given, connection type. Each test is a static
 * predicate. The combined IsMatch overloads run the tests in a fixed order and stop at the first
 * failure. Direction and position tolerances come from the application's ModelPrecision settings,
 * while the bore tolerance and the coincidence radius are fixed in the code. Connection types are
 * settled by the ConnectionCompatibilityTable objects found directly under the accessor owner's
 * root.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Design.Pipe
{
    //连接点匹配判据：公称直径、类型、坐标、方向四项完全匹配。
    /// <summary>
    /// 管件的连接点匹配算法。
    /// </summary>
    public static class PortMatcher
    {
        #region 公称直径比较
        /// <summary>
        /// 比较两端口的公称直径是否匹配。
        /// </summary>
        /// <param name="point1">端口1</param>
        /// <param name="point2">端口2</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsBoreMatch(GmPPoint point1, GmPPoint point2)
        {
            // A missing port never matches, which also keeps null ports away from the checks that
            // the combined IsMatch runs after this one.
            if (point1 == null || point2 == null)
            {
                return false;
            }
            // Bores must agree to within 1e-7, so 50.0 and 50.00000005 match but 50.0 and 50.001
            // do not.
            if (Math.Abs(point1.Bore - point2.Bore) > 1e-007)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 方向比较
        /// <summary>
        /// 比较两端口的方向是否匹配。
        /// </summary>
        /// <param name="point1">端口1</param>
        /// <param name="point2">端口2</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsDirectionMatch(GmPPoint point1, GmPPoint point2)
        {
            // The configured tolerance is in degrees and is converted to radians; for example, 1
            // degree gives about 0.01745.
            double dCheckWithAxleAngl = FrameWork.Application.Config.ModelPrecision.PipecompDirection * Math.PI / 180.0;
            // Two joined ports face each other, so the directions must be opposite within that
            // angle rather than equal.
            if (!point1.Axis.Direction.IsOppositeTo(point2.Axis.Direction, dCheckWithAxleAngl)) // 考虑方向
            {
                return false;
            }

            return true;
        }
        #endregion
        #region 坐标比较
        /// <summary>
        /// 比较两端口的轴线坐标是否匹配。
        /// </summary>
        /// <param name="point1">端口1</param>
        /// <param name="point2">端口2</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsAxisMatch(GmPPoint point1, GmPPoint point2)
        {
            GePoint3d ptFirst = point1.Axis.Location;
            GeDirection3d dirFirst = point1.Axis.Direction;
            GePoint3d ptSecond = point2.Axis.Location;
            GeVector3d vFirst2Second = ptSecond - ptFirst;

            // Locations closer than 0.01 count as coincident and match at once, without the
            // direction and offset tests below.
            if (vFirst2Second.Magnitude < 0.01)
            {
                return true;
            }
            // The second port must lie ahead of the first along the first port's direction; a zero
            // or negative projection means it is beside or behind it.
            if (vFirst2Second.Dot(new GeVector3d(dirFirst)) <= 0)
            {
                return false;
            }
            // For a unit direction, the cross product's magnitude is the perpendicular offset of
            // the second location from the first port's axis line. Example: first at the origin
            // facing +X, second at (100, 0.5, 0) gives a projection of 100 and an offset of 0.5,
            // which must not exceed PipecompDistance.
            double dLine = vFirst2Second.Crossed(new GeVector3d(dirFirst)).Magnitude;
            if (dLine > FrameWork.Application.Config.ModelPrecision.PipecompDistance)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 连接类型比较
        /// <summary>
        /// 比较两端口的连接类型是否匹配。需要遍历等级库的连接类型定义
        /// </summary>
        /// <param name="point1">端口1</param>
        /// <param name="point2">端口2</param>
        /// <param name="accessor">访问器</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsConnTypeMatch(GmPPoint point1, GmPPoint point2, PersistAccessor accessor)
        {
            // Unlike IsBoreMatch, a missing port here raises an exception instead of returning
            // false.
            if (point1 == null || point2 == null)
            {
                throw new Exception("要匹配的端点不存在，有可能是元件引用为空！");
            }
            return IsMatch(point1.ConnectionType, point2.ConnectionType, accessor);
        }
        #endregion
        #region 综合匹配
        /// <summary>
        /// 比较两端口是否匹配，按：公称直径-连接点类型-轴线坐标评判
        /// </summary>
        /// <param name="point1">端口1</param>
        /// <param name="point2">端口2</param>
        /// <param name="accessor">访问器</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsMatch(GmPPoint point1, GmPPoint point2, PersistAccessor accessor)
        {
            // A bore failure also covers null ports, so the later checks, including the throwing
            // connection type check, only see non-null ports.
            if (!IsBoreMatch(point1, point2))
            {
                return false;
            }
            if (!IsDirectionMatch(point1, point2))
            {
                return false;
            }
            if (!IsAxisMatch(point1, point2))
            {
                return false;
            }
            // The connection type test runs last because it scans the root's children.
            if (!IsConnTypeMatch(point1, point2, accessor))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 比较两端口是否匹配，按：公称直径-方向-轴线坐标评判
        /// </summary>
        /// <param name="point1">端口1</param>
        /// <param name="point2">端口2</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsMatch(GmPPoint point1, GmPPoint point2)
        {
            // Same order as the overload above but without the connection type test, so no
            // accessor is needed.
            if (!IsBoreMatch(point1, point2))
            {
                return false;
            }
            if (!IsDirectionMatch(point1, point2))
            {
                return false;
            }
            if (!IsAxisMatch(point1, point2))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 比较两连接类型是否匹配，遍历等级库根节点下的连接兼容表
        /// </summary>
        /// <param name="strType1">连接类型1</param>
        /// <param name="strType2">连接类型2</param>
        /// <param name="accessor">访问器</param>
        /// <returns>匹配范围内返回true，否则返回false</returns>
        public static bool IsMatch(string strType1, string strType2, PersistAccessor accessor)
        {
            // Without an accessor no table can be reached, and the types are treated as
            // incompatible.
            if (accessor == null)
            {
                return false;
            }
            NodeObject etLog = accessor.Owner.Root;
            // Only direct children of the root are scanned; other node types are skipped, and the
            // first table that accepts the pair decides.
            foreach (NodeObject node in etLog.SubObjects)
            {
                if (node is ConnectionCompatibilityTable)
                {
                    if (((ConnectionCompatibilityTable)node).IsMatch(strType1, strType2))
                        return true;
                }
            }
            // No table, or no table accepting the pair, means no match.
            return false;
        }
        #endregion
    }
}
