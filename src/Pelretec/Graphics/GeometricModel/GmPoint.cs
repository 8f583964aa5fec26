/*
 * Wraps one 3-D location as a drawable primitive. It is equal to another when the locations match
 * and the base agrees, and a transformation moves it in place.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A single drawn point.
    /// </summary>
    public class GmPoint : GmPrimitive
    {
        /// <summary>
        /// Holds the default GePoint3d value until Location is set.
        /// </summary>
        private GePoint3d m_ptLocation;

        public GmPoint()
        {
        }

        public GePoint3d Location
        {
            get { return m_ptLocation; }
            set { m_ptLocation = value; }
        }

        public override bool Equals(object obj)
        {
            GmPoint aPoint = obj as GmPoint;
            if (aPoint == null)
                return false;
            // The location is checked first; base.Equals runs only when it matches.
            if (!m_ptLocation.IsEqualTo(aPoint.m_ptLocation))
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void TransformBy(GeTransformation3d form)
        {
            m_ptLocation.Transform(form);
        }
    }
}
