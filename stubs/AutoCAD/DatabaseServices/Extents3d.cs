// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Extents3d): an
// axis-aligned box given by its least and greatest corners.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Extents3d
    {
        Point3d m_min, m_max;

        public Extents3d(Point3d min, Point3d max)
        {
            m_min = min;
            m_max = max;
        }

        public Point3d MinPoint { get { return m_min; } }
        public Point3d MaxPoint { get { return m_max; } }

        public void Set(Point3d min, Point3d max)
        {
            m_min = min;
            m_max = max;
        }

        public void AddPoint(Point3d p)
        {
            m_min = new Point3d(Math.Min(m_min.X, p.X), Math.Min(m_min.Y, p.Y), Math.Min(m_min.Z, p.Z));
            m_max = new Point3d(Math.Max(m_max.X, p.X), Math.Max(m_max.Y, p.Y), Math.Max(m_max.Z, p.Z));
        }

        public void AddExtents(Extents3d other)
        {
            AddPoint(other.m_min);
            AddPoint(other.m_max);
        }

        /// <summary>The box around this one's eight corners after the transformation.</summary>
        public void TransformBy(Matrix3d m)
        {
            Point3d a = m_min, b = m_max;
            bool first = true;
            for (int i = 0; i < 8; i++)
            {
                Point3d c = new Point3d((i & 1) == 0 ? a.X : b.X, (i & 2) == 0 ? a.Y : b.Y, (i & 4) == 0 ? a.Z : b.Z).TransformBy(m);
                if (first)
                {
                    m_min = m_max = c;
                    first = false;
                }
                else
                    AddPoint(c);
            }
        }

        public override string ToString() { return "(" + m_min + "," + m_max + ")"; }
    }
}
