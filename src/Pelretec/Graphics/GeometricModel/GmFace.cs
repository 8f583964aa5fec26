/*
 * Stores a flat face as an ordered list of corner points. Equality compares the corners in order
 * and then the base; transforming replaces each corner with its transformed value.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A flat face through three or four corner points, in order.
    /// </summary>
    public class GmFace : GmPrimitive
    {
        /// <summary>
        /// Never replaced, since PointList has no setter; corners are added through the list
        /// itself.
        /// </summary>
        private IList<GePoint3d> m_PointList = new List<GePoint3d>();

        public GmFace()
        {
        }

        public IList<GePoint3d> PointList
        {
            get { return m_PointList; }
        }

        public override bool Equals(object obj)
        {
            GmFace aFace = obj as GmFace;
            if (aFace == null)
                return false;
            int iLen = m_PointList.Count;
            if (iLen != aFace.m_PointList.Count)
                return false;
            for (int i = 0; i < iLen; i++)
            {
                // Corners must match at the same index: a face A-B-C against B-C-A, the same
                // triangle started elsewhere, is unequal.
                if (!m_PointList[i].IsEqualTo(aFace.m_PointList[i]))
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
            for (int i = 0; i < m_PointList.Count; i++)
            {
                m_PointList[i] = m_PointList[i].Transformed(form);
            }
        }
    }
}
