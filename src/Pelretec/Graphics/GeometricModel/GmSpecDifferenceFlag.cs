/*
 * Annotation flag that shows a left and a right spec string at a location, drawn along a text
 * direction, with an optional leader and an optional offset distance. TransformBy applies the base
 * normal transform first, then moves the location and turns the text direction, so all three stay
 * consistent.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmSpecDifferenceFlag : GmIllustrateFlag
    {
        /// <summary>
        /// A leader is shown unless it is switched off.
        /// </summary>
        private bool m_IsHasLeader = true;
        /// <summary>
        /// The value stored in m_LeaderWidth is the one exposed as LeaderLength, and it defaults to
        /// 2.
        /// </summary>
        private double m_LeaderWidth = 2;
        private string m_LeftSpec;
        private string m_RightSpec;
        private GePoint3d m_Location = GePoint3d.Origin;
        private GeDirection3d m_TextDirection = GeDirection3d.DX;
        private double m_OffsetDist;
        /// <summary>
        /// The offset is off by default; UseOffsetDist and OffsetDist are stored separately.
        /// </summary>
        private bool m_IsUseOffset = false;

        public bool HasLeader
        {
            get { return m_IsHasLeader; }
            set { m_IsHasLeader = value;}
        }

        public double OffsetDist
        {
            get { return m_OffsetDist; }
            set { m_OffsetDist = value; }
        }

        public GeDirection3d TextDirection
        {
            get { return m_TextDirection; }
            set { m_TextDirection = value; }
        }
        public string LeftSpec
        {
            get { return m_LeftSpec; }
            set { m_LeftSpec = value; }
        }

        public string RightSpec
        {
            get { return m_RightSpec; }
            set { m_RightSpec = value; }
        }

        public double LeaderLength
        {
            get { return m_LeaderWidth; }
            set{m_LeaderWidth = value;}
        }

        public GePoint3d Location
        {
            get { return m_Location; }
            set { m_Location = value;}
        }

        public bool UseOffsetDist
        {
            get { return m_IsUseOffset; }
            set { m_IsUseOffset = value; }
        }

        public override void TransformBy(GeTransformation3d form)
        {
            // TextDirection is transformed as a direction, so it turns with the transform and
            // keeps its length.
            base.TransformBy(form);
            m_Location.Transform(form);
            m_TextDirection.Transform(form);
        }

    }
}
