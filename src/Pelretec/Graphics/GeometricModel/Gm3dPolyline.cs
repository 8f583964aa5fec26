/*
 * Holds a 3-D polyline as an ordered point list with a closed flag, a width and a kind. Equality
 * checks the scalar fields, then the points pair by pair, then the base class; transforming moves
 * only the points.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A polyline through PointList in 3-D, open unless IsClosed; Diameter is the drawn width.
    /// </summary>
    public class Gm3dPolyline : GmPrimitive
    {
        /// <summary>
        /// Created with the object and never replaced, as PointList has no setter; callers add and
        /// remove points through the list itself.
        /// </summary>
        private List<GePoint3d> m_PointList = new List<GePoint3d>();
        private bool m_bIsClosed;
        private double m_dDiameter;
        private PolylineType m_PolylineType;

        public Gm3dPolyline()
        {
        }

        public List<GePoint3d> PointList
        {
            get { return m_PointList; }
        }

        public bool IsClosed
        {
            get { return m_bIsClosed; }
            set { m_bIsClosed = value; }
        }

        public double Diameter
        {
            get { return m_dDiameter; }
            set { m_dDiameter = value; }
        }

        public PolylineType PolylineType
        {
            get { return m_PolylineType; }
            set { m_PolylineType = value; }
        }

        /// <summary>
        /// Equal when the kind, closure, diameter and the points in order match.
        /// </summary>
        public override bool Equals(object obj)
        {
            Gm3dPolyline aPolyline = obj as Gm3dPolyline;
            if (aPolyline == null)
                return false;
            if (m_PolylineType != aPolyline.m_PolylineType)
                return false;
            if (m_bIsClosed != aPolyline.m_bIsClosed)
                return false;
            if (m_dDiameter != aPolyline.m_dDiameter)
                return false;
            // A count mismatch ends the check before any indexing, so the loop below never reads
            // past either list.
            int iLen = m_PointList.Count;
            if (iLen != aPolyline.m_PointList.Count)
                return false;
            for (int i = 0; i < iLen; i++)
            {
                // Order matters: the same points reversed, A-B-C against C-B-A, compare unequal.
                if (!m_PointList[i].IsEqualTo(aPolyline.m_PointList[i]))
                    return false;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void TransformBy(GeTransformation3d form)
        {
            // Each point is written back by index with the value Transformed returns. IsClosed,
            // Diameter and PolylineType stay as they are, so a scaling changes the spacing of the
            // points but not the width.
            for (int i = 0; i < m_PointList.Count; i++)
            {
                m_PointList[i] = m_PointList[i].Transformed(form);
            }
        }
    }
}
