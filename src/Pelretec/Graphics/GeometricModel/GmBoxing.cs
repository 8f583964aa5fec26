/*
 * Describes a rectangular duct body by an axis, a cross direction and three edge lengths, plus
 * flags for showing its top and bottom. Equality compares the placement and lengths before
 * deferring to the base body; transforming moves the placement only.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A rectangular duct piece placed on an axis: XLength across along XDirection, YLength along
    /// the axis direction, ZLength across the other way.
    /// </summary>
    public class GmBoxing : GmBody
    {
        /// <summary>
        /// Left at the default GeAxis3d value until Axis is set.
        /// </summary>
        private GeAxis3d m_Paxis;
        /// <summary>
        /// Defaults to the world X direction; together with the axis direction it fixes how XLength
        /// and ZLength lie across the duct.
        /// </summary>
        private GeDirection3d m_vXDirection = GeDirection3d.DX;
        private double m_dXLength;
        private double m_dYLength;
        private double m_dZLength;
        /// <summary>
        /// Both ends are shown unless a caller clears these flags; the flags take no part in
        /// Equals.
        /// </summary>
        private bool m_bTopVisibility = true;
        private bool m_bBottomVisibility = true;

        public GmBoxing()
        {
        }

        public GeAxis3d Axis
        {
            get { return m_Paxis; }
            set { m_Paxis = value; }
        }

        public GeDirection3d XDirection
        {
            get { return m_vXDirection; }
            set { m_vXDirection = value; }
        }

        public double XLength
        {
            get { return m_dXLength; }
            set { m_dXLength = value; }
        }

        public double YLength
        {
            get { return m_dYLength; }
            set { m_dYLength = value; }
        }

        public double ZLength
        {
            get { return m_dZLength; }
            set { m_dZLength = value; }
        }

        public bool TopVisibility
        {
            get { return m_bTopVisibility; }
            set { m_bTopVisibility = value; }
        }

        public bool BottomVisibility
        {
            get { return m_bBottomVisibility; }
            set { m_bBottomVisibility = value; }
        }

        public override bool Equals(object obj)
        {
            GmBoxing aBoxing = obj as GmBoxing;
            if (aBoxing == null)
                return false;
            if (!m_Paxis.IsEqualTo(aBoxing.m_Paxis))
                return false;
            if (!m_vXDirection.IsEqualTo(aBoxing.m_vXDirection))
                return false;
            // Lengths are compared exactly, with no tolerance.
            if (m_dXLength != aBoxing.m_dXLength)
                return false;
            if (m_dYLength != aBoxing.m_dYLength)
                return false;
            if (m_dZLength != aBoxing.m_dZLength)
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the axis and the X direction are carried by the transformation; the three lengths
        /// stay as stored, so a scale factor does not resize the duct.
        /// </summary>
        protected override void TransformBodyBy(GeTransformation3d form)
        {
            m_Paxis.Transform(form);
            m_vXDirection.Transform(form);
        }
    }
}
