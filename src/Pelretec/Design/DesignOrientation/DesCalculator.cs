/*
 * Static geometry helpers used for positioning: they move a point along a direction, project a
 * point onto a line and a vector onto a plane, intersect a line with a plane, and choose a
 * reference point on a port or on an entity's bounds from a PelretecPosStyle. CrossOfLineToPlane
 * and GetPortReferencePoint are built from PointProject and MoveDistance. PointProject,
 * DirectionProject and CrossOfLineToPlane catch their own exceptions, report them through
 * ErrorManager without logging, and return a fallback value. GetPortReferencePoint instead throws
 * on a style it does not handle. GetEntityReferencePoint gets an entity's bounding planes through
 * a "GetBoundClipPlanes" message and intersects the axis line with them.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// DesCalculator 定位的方向计算类
    /// </summary>
    public class DesCalculator
    {
        /// <summary>
        /// 移动点位置,根据指定方向和距离
        /// </summary>
        /// <param name="ptOld">旧点</param>
        /// <param name="vtVar">移动方向</param>
        /// <param name="dDis">移动距离(OPM模型单位)</param>
        /// <returns>返回移动到的点</returns>
        public static GePoint3d MoveDistance(GePoint3d ptOld, GeVector3d vtVar, double dDis)
        {
            // Normalizing first makes dDis a true distance whatever the length of vtVar. For
            // example, vtVar (0,0,5) with dDis 2 moves the point 2 along Z, not 10. A negative
            // dDis moves the point the opposite way, and GetPortReferencePoint relies on this.
            vtVar.Normalize();
            return ptOld + vtVar * dDis;
        }

        /// <summary>
        /// 点到线的投影
        /// </summary>
        /// <param name="ptPrimePosition">初始的点位置</param>
        /// <param name="ptAxesBase">初始点</param>
        /// <param name="vtAxesDirection">指定线的方向</param>
        /// <returns>投影点</returns>
        public static GePoint3d PointProject(GePoint3d ptPrimePosition, GePoint3d ptAxesBase, GeVector3d vtAxesDirection)
        {
            try
            {
                // A zero-length axis throws into the catch below, so the caller gets the origin.
                if (vtAxesDirection.Magnitude <= 0)
                {
                    throw new Exception("ERROR: The direction of the projection can not be a zero_length vector!");
                }
                GeVector3d vtOne = ptPrimePosition - ptAxesBase;
                // A point that coincides with the base already lies on the line, so it is returned
                // unchanged.
                if (vtOne.Magnitude <= 0)
                {
                    return ptPrimePosition;
                }
                GeVector3d vtUnitX = vtAxesDirection.Normalized();
                // Base plus the component of the offset along the unit axis. Example: base
                // (0,0,0), axis (0,0,2) and point (3,4,5) give unit (0,0,1) and dot 5, so the
                // result is (0,0,5).
                return ptAxesBase + (vtOne.Dot(vtUnitX) * vtUnitX);
            }
            catch (Exception err)
            {
                ErrorManager.Error(err, ErrorManager.eNoLog);
                // The origin is returned on failure, so the return value alone does not show that
                // an error occurred.
                return new GePoint3d(0, 0, 0);
            }
        }

        /// <summary>
        /// 方向相对于平面的投影
        /// </summary>
        /// <param name="vtPrimeDirection">初始方向</param>
        /// <param name="vtFaceNormal">平面法方向</param>
        /// <returns>方向投影</returns>
        public static GeVector3d DirectionProject(GeVector3d vtPrimeDirection, GeVector3d vtFaceNormal)
        {
            try
            {
                if (vtPrimeDirection.Magnitude <= 0)
                {
                    throw new Exception("ERROR: 待做投影的方向不能为0向量！");
                }
                if (vtFaceNormal.Magnitude <= 0)
                {
                    throw new Exception("ERROR: 投影到的平面法方向不能为0向量！");
                }
                GeVector3d vtUnitY = vtFaceNormal.Normalized();
                // Subtracts the part along the unit normal. Example: (1,1,1) with normal (0,0,3)
                // gives dot 1, so the result is (1,1,0). A direction parallel to the normal yields
                // a zero vector here and does not take the error path.
                return vtPrimeDirection - (vtPrimeDirection.Dot(vtUnitY) * vtUnitY);
            }
            catch (Exception err)
            {
                ErrorManager.Error(err, ErrorManager.eNoLog);
                // On error the fallback result is the X axis.
                return new GeVector3d(1, 0, 0);
            }
        }

        /// <summary>
        /// 线与面的交点
        /// </summary>
        /// <param name="ptPlane">平面上的点</param>
        /// <param name="vtPlane">平面的方向</param>
        /// <param name="ptLine">线上的点</param>
        /// <param name="vtLine">线的方向</param>
        /// <param name="ptResult">返回的交点值</param>
        /// <returns>线与面是否相交</returns>
        public static bool CrossOfLineToPlane(GePoint3d ptPlane, GeVector3d vtPlane, GePoint3d ptLine, GeVector3d vtLine, ref GePoint3d ptResult)
        {
            try
            {
                double dOne = vtPlane.AngleTo(vtLine);
                // If the angle between the plane normal and the line is within 1e-4 rad of 90°,
                // the line is treated as parallel to the plane and no intersection is reported.
                // This also holds when the line lies in the plane.
                if (Math.Abs(dOne - Math.PI / 2) < 1e-4)
                {
                    return false;
                }
                // Projecting ptLine onto the normal line through ptPlane makes the distance from
                // ptProject to ptPlane the perpendicular distance from ptLine to the plane.
                GePoint3d ptProject = DesCalculator.PointProject(ptLine, ptPlane, vtPlane);
                double distant = ptProject.DistanceTo(ptPlane);
                if (distant < 1e-4)
                {
                    ptResult = ptLine;
                    return true;
                }
                // Dividing by cos of the normal-to-line angle converts the perpendicular distance
                // into a distance along the line. Abs covers angles above 90°. Example: a
                // perpendicular distance of 2 at 60° gives 4.
                distant = Math.Abs(distant / Math.Cos(dOne));
                GeVector3d move = ptPlane - ptProject;
                // move points from ptLine's level toward the plane. If vtLine makes an obtuse
                // angle with it, the line runs away from the plane, so the step is taken along
                // -vtLine.
                if (move.AngleTo(vtLine) > Math.PI / 2)
                {
                    ptResult = DesCalculator.MoveDistance(ptLine, -vtLine, distant);
                }
                else
                {
                    ptResult = DesCalculator.MoveDistance(ptLine, vtLine, distant);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception is replaced by a generic message, and false is returned with
                // ptResult left at its incoming value.
                ErrorManager.Error(new Exception("有错误的位置数据导致无法计算"), ErrorManager.eNoLog);
                return false;
            }
        }

        /// <summary>
        /// 得到管件的参考点
        /// </summary>
        /// <param name="ptResult">参考点</param>
        /// <param name="vtAxes">参考方向矢量</param>
        /// <param name="flag">定位方式</param>
        /// <param name="port">管口</param>
        public static void GetPortReferencePoint(ref GePoint3d ptResult, GeAxis3d vtAxes, PelretecPosStyle flag, GmPPoint port)
        {
            GePoint3d ptFrom;
            // The radius is used as the half-width of the port when offsetting along the axis.
            double dHalf = port.Bore / 2;
            // None and Only ignore the axis and take the port's own location.
            if (flag == PelretecPosStyle.None || flag == PelretecPosStyle.Only)
            {
                ptResult = port.Axis.Location;
                return;
            }
            GePoint3d ptInFront;
            GePoint3d ptBehind;
            // When the axis is parallel to the port direction within 1e-6, the front, behind and
            // from points all collapse to the port location.
            if (vtAxes.Direction.IsParallelTo(port.Axis.Direction, 1e-06))
            {
                ptInFront = ptFrom = ptBehind = port.Axis.Location;
            }
            else
            {
                double dAngle = vtAxes.Direction.AngleTo(port.Axis.Direction);
                ptFrom = PointProject(port.Axis.Location, vtAxes.Location, vtAxes.Direction);
                ptInFront = MoveDistance(ptFrom, new GeVector3d(vtAxes.Direction), -dHalf * Math.Sin(dAngle));
                // The port location is projected onto the axis, then offset backward and forward
                // by radius times the sine of the angle between the directions. Example: a bore of
                // 100 at 90° gives ±50, and at 30° gives ±25.
                ptBehind = MoveDistance(ptFrom, new GeVector3d(vtAxes.Direction), dHalf * Math.Sin(dAngle));
            }
            if (flag == PelretecPosStyle.Infront || flag == PelretecPosStyle.Under)
            {
                ptResult = ptInFront;
            }
            else if (flag == PelretecPosStyle.Behind || flag == PelretecPosStyle.Onto)
            {
                ptResult = ptBehind;
            }
            else if (flag == PelretecPosStyle.From || flag == PelretecPosStyle.To)
            {
                ptResult = ptFrom;
            }
            else
            {
                ptResult = GePoint3d.Origin;
                // Any other style sets the origin and then throws. This method has no catch, so
                // the exception reaches the caller.
                throw new Exception("使用了不合法的定位方式！");
            }
        }

        /// <summary>
        /// 得到普通物体的参考点
        /// </summary>
        /// <param name="ptResult">结果点</param>
        /// <param name="vtAxes">方向</param>
        /// <param name="flag">定位方式</param>
        /// <param name="node">节点</param>
        /// <returns>是否计算成功</returns>
        public static bool GetEntityReferencePoint(ref GePoint3d ptResult, GeAxis3d vtAxes, PelretecPosStyle flag, NodeObject node)
        {
            // Only these four styles are handled. Any other style returns false and leaves
            // ptResult untouched.
            if (flag == PelretecPosStyle.Infront || flag == PelretecPosStyle.Behind || flag == PelretecPosStyle.Onto || flag == PelretecPosStyle.Under)
            {
                Pelretec.Msg.Message msg = new Pelretec.Msg.Message("GetBoundClipPlanes");
                msg.AddParam(node);
                msg.AddParam(vtAxes.Direction);
                msg.Invoke();
                // Exactly three returned values are required, but only the first two are read as
                // planes.
                if (msg.Returns.Count != 3)
                    return false;
                GePlane planeBase = msg.Returns[0] as GePlane;
                GePlane planeDown = msg.Returns[1] as GePlane;
                // The first intersection of the axis line with the lower plane gives the below
                // point, and the first intersection with the base plane gives the above point.
                GePoint3d ptBelow = planeDown.IntersectWith(new GeLine3d(vtAxes))[0];
                GePoint3d ptAbove = planeBase.IntersectWith(new GeLine3d(vtAxes))[0];

                // Infront and Under take the lower plane's point; Behind and Onto take the base
                // plane's point.
                if (flag == PelretecPosStyle.Infront || flag == PelretecPosStyle.Under)
                {
                    ptResult = ptBelow;
                }
                else if (flag == PelretecPosStyle.Behind || flag == PelretecPosStyle.Onto)
                {
                    ptResult = ptAbove;
                }
                return true;
            }
            return false;
        }
    }
}
