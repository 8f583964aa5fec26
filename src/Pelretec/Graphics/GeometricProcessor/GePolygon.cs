/*
 * Stores a polygon as an ordered vertex list that closes from the last vertex back to the first,
 * and tests points and other polygons against it in the XY plane, ignoring Z. The point test casts
 * a ray from the point toward +X and counts how many edges it crosses; an odd count means inside.
 * The polygon test runs the point test on each vertex of the argument.
 */
using System.Collections.Generic;

namespace Pelretec.Graphics.GeometricProcessor
{
    /**////<summary>
    ///多边形
    ///</summary>
    public class GePolygon
    {
        /**////<summary>
        ///点坐标列表
        ///</summary>
        public List<GePoint3d> Points { get { return m_Points; } }
        /// <summary>
        /// Points returns this list itself, so callers that add or remove items through it change
        /// the polygon.
        /// </summary>
        private List<GePoint3d> m_Points = new List<GePoint3d>();

        /**////<summary>
        ///构造函数
        ///</summary>
        public GePolygon(List<GePoint3d> list)
        {
            m_Points.AddRange(list);
        }

        /**////<summary>
        ///构造函数
        ///</summary>
        public GePolygon()
        {
        }

        /**////<summary>
        ///构造函数
        ///</summary>
        public GePolygon(GePolygon polygon)
            : this(polygon.Points)
        {

        }

        /**////<summary>
        ///是否包含指定的多边形
        ///</summary>
        public bool Has(GePolygon polygon)
        {
            foreach (GePoint3d point in polygon.m_Points)
            {
                if (!this.Has(point))
                    return false;
            }
            return true;
        }

        /**////<summary>
        ///是否包含指定点
        ///</summary>
        public bool Has(GePoint3d point)
        {
            double x = point.X;
            double y = point.Y;
            int crossingCount = 0;
            for (int i = 0; i < m_Points.Count; i++)
            {
                GePoint3d p1 = m_Points[i];
                GePoint3d p2 = (i == m_Points.Count - 1) ? m_Points[0] : m_Points[i + 1];
                double y1 = p1.Y - y;
                double x1 = p1.X - x;
                double x2 = p2.X - x;
                double y2 = p2.Y - y;
                // Edges wholly above, wholly below or wholly left of the point cannot meet the +X
                // ray, so they are skipped.
                if (y1 > 0 && y2 > 0 || y1 < 0 && y2 < 0 || x1 < 0 && x2 < 0)
                    continue;

                if (y1 == 0 && y2 == 0)
                {
                    if (x1 >= 0 && x2 <= 0 || x1 <= 0 && x2 >= 0)
                        return true;
                }

                if (y1 == 0) // 检查X射线是否与多边形的边重合
                {
                    if (x1 == 0)
                        return true;
                    // A vertex on the ray counts only when the edge's other end lies above it. A
                    // vertex shared by two edges therefore counts once when the boundary passes
                    // through the ray, and zero or two times when it only touches the ray.
                    if (y2 > 0 && x1 > 0)
                        crossingCount++;
                    continue;
                }

                if (y2 == 0) // 检查X射线是否与多边形的边重合
                {
                    if (x2 == 0)
                        return true;
                    if (y1 > 0 && x2 > 0)
                        crossingCount++;
                    continue;
                }

                // Dividing the bracket by (y2-y1) gives the X where the edge meets the ray's line,
                // relative to the point, so the extra factor makes the sign that of this
                // intercept: positive is a crossing to the right, and zero puts the point on the
                // edge. Example: edge (2,0)-(2,2) with point (1,1) gives x1=1, y1=-1, x2=1, y2=1,
                // so (2+0)*2=4 is counted.
                double crossingSign = (x1 * (y2 - y1) - (x2 - x1) * y1) * (y2 - y1);
                if (crossingSign > 0)
                    crossingCount++;
                else if (crossingSign == 0)
                    return true;
            }

            return (crossingCount % 2) == 1;
        }

    }
 
}
