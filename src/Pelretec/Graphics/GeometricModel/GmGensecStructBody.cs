/*
 * Describes a body built from a structal cross-section and a set of path loops. It also carries a
 * Y direction that defaults to DY, a rotation angle, and the Plinex and Pliney values. Equality
 * compares all of these and then the base body; a transformation moves only the path loops.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public sealed class GmGensecStructBody : GmBody
    {
        #region properties
        private GmStructalBody m_StructalBody;
        public GmStructalBody StructalBody
        {
            get { return m_StructalBody; }
            set { m_StructalBody = value; }
        }
        private GmSet m_PathLoops;
        public GmSet PathLoops
        {
            get { return m_PathLoops; }
            set { m_PathLoops = value; }
        }
        #endregion
        #region Equality
        /// <summary>
        /// Doubles are compared exactly; StructalBody and PathLoops must be non-null on this
        /// instance because their Equals is called directly.
        /// </summary>
        public override bool Equals(object obj)
        {
            GmGensecStructBody gensecBody2 = obj as GmGensecStructBody;
            if (gensecBody2 == null)
                return false;

            if (m_dRotateAngle != gensecBody2.m_dRotateAngle)
                return false;
            if (m_dPlinex != gensecBody2.m_dPlinex)
                return false;
            if (m_dPliney != gensecBody2.m_dPliney)
                return false;

            if (!m_StructalBody.Equals(gensecBody2.m_StructalBody))
                return false;
            if (!m_PathLoops.Equals(gensecBody2.m_PathLoops))
                return false;
            if (!m_YDirection.IsEqualTo(gensecBody2.m_YDirection))
                return false;

            return base.Equals(obj);
        }
        #endregion
        /// <summary>
        /// A new body points its Y direction along DY until it is set.
        /// </summary>
        private GeDirection3d m_YDirection = GeDirection3d.DY;

        public GeDirection3d YDirection
        {
            get { return m_YDirection; }
            set { m_YDirection = value; }
        }
        private double m_dRotateAngle;
        public double RotateAngle
        {
            get { return m_dRotateAngle; }
            set { m_dRotateAngle = value; }
        }
        private double m_dPlinex;
        public double Plinex
        {
            get { return m_dPlinex; }
            set { m_dPlinex = value; }
        }
        private double m_dPliney;
        public double Pliney
        {
            get { return m_dPliney; }
            set { m_dPliney = value; }
        }

        #region Transform
        /// <summary>
        /// Only PathLoops is transformed, and it is skipped when null; StructalBody, YDirection and
        /// the scalar values stay as they are.
        /// </summary>
        protected override void TransformBodyBy(GeTransformation3d form)
        {
            if (PathLoops != null)
                PathLoops.TransformBy(form);
        }
        #endregion
    }
}
