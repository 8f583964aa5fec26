/*
 * Represents a straight segment by its two end points; equality checks both ends and the base, and
 * transforming moves each end in place.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A straight segment from StartPoint to EndPoint.
    /// </summary>
    public class GmLine : GmPrimitive
    {
        private GePoint3d m_ptStart;
        private GePoint3d m_ptEnd;

        /// <summary>
        /// Both end points keep the default GePoint3d value until they are set.
        /// </summary>
        public GmLine()
        {
        }

        public GmLine(GePoint3d startPoint, GePoint3d endPoint)
        {
            m_ptStart = startPoint;
            m_ptEnd = endPoint;
        }

        public GePoint3d StartPoint
        {
            get { return m_ptStart; }
            set { m_ptStart = value; }
        }

        public GePoint3d EndPoint
        {
            get { return m_ptEnd; }
            set { m_ptEnd = value; }
        }

        public override bool Equals(object obj)
        {
            GmLine aLine = obj as GmLine;
            if (aLine == null)
                return false;
            // Direction counts: a line from A to B is not equal to one from B to A.
            if (!m_ptStart.IsEqualTo(aLine.m_ptStart))
                return false;
            if (!m_ptEnd.IsEqualTo(aLine.m_ptEnd))
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void TransformBy(GeTransformation3d form)
        {
            // Both ends take the same transformation; nothing else is stored, so no other field
            // needs updating.
            m_ptStart.Transform(form);
            m_ptEnd.Transform(form);
        }
    }
}
