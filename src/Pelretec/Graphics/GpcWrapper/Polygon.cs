using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Clipper2Lib;

namespace Pelretec.Graphics.GpcWrapper
{
    /// <summary>
    /// 多边形区域: an area made of outlines (contours). The outlines together cover the area, overlapping
    /// or not; Clip unites two areas into one set of outlines. The clipping is done by Clipper2.
    /// </summary>
    public class Polygon
    {
        private List<Contour> m_contours = new List<Contour>();

        public Polygon()
        {
        }

        public Polygon(Contour contour)
        {
            m_contours.Add(contour);
        }

        /// <summary>
        /// 添加一个轮廓 (appended as it is, not united with the others).
        /// </summary>
        public void AddPolygon(PointF[] points)
        {
            m_contours.Add(new Contour(points));
        }

        /// <summary>
        /// 与另一多边形进行运算, giving a new polygon; this one and the other stay as they are.
        /// </summary>
        public Polygon Clip(GpcOperation operation, Polygon polygon)
        {
            PathsD result = Clipper.Union(ToPaths(), polygon.ToPaths(), FillRule.NonZero, 4);
            Polygon united = new Polygon();
            foreach (PathD path in result)
            {
                PointF[] points = new PointF[path.Count];
                for (int i = 0; i < path.Count; i++)
                {
                    points[i] = new PointF((float)path[i].x, (float)path[i].y);
                }
                united.AddPolygon(points);
            }
            return united;
        }

        /// <summary>
        /// 给定的多边形是否有部分落在区域内 (a touch along an edge is not).
        /// </summary>
        public bool IsVisible(PointF[] points)
        {
            PathsD other = new PathsD();
            other.Add(ToPath(points));
            PathsD common = Clipper.Intersect(ToPaths(), other, FillRule.NonZero, 4);
            foreach (PathD path in common)
            {
                if (Clipper.Area(path) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 点是否在区域内 (on an outline counts as in).
        /// </summary>
        public bool IsVisible(PointF point)
        {
            PointD pt = new PointD(point.X, point.Y);
            foreach (Contour contour in m_contours)
            {
                if (Clipper.PointInPolygon(pt, ToPath(contour.Points)) != PointInPolygonResult.IsOutside)
                {
                    return true;
                }
            }
            return false;
        }

        public GraphicsPath ToGraphicsPath()
        {
            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            foreach (Contour contour in m_contours)
            {
                if (contour.Points.Length > 2)
                {
                    path.AddPolygon(contour.Points);
                }
            }
            return path;
        }

        /// <summary>
        /// The outlines all turned one way, so that under the non-zero rule they add up to their union
        /// whichever way each was given.
        /// </summary>
        private PathsD ToPaths()
        {
            PathsD paths = new PathsD();
            foreach (Contour contour in m_contours)
            {
                paths.Add(ToPath(contour.Points));
            }
            return paths;
        }

        private static PathD ToPath(PointF[] points)
        {
            PathD path = new PathD(points.Length);
            foreach (PointF point in points)
            {
                path.Add(new PointD(point.X, point.Y));
            }
            if (!Clipper.IsPositive(path))
            {
                path.Reverse();
            }
            return path;
        }
    }
}
