/*
 * Base cross-section body. It holds the profile axis Plaxis, start and end directions that default
 * to DZ and -DZ, a Location whose X and Y are also exposed as Px and Py, a cut center, a Height of
 * 500 unless set, and a vertex loop returned by Region. Subclasses override Region to rebuild that
 * loop from their own dimensions and may override GetYDirection. A transformation moves only
 * Location and Plaxis.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmStructalBody : GmBody
    {
        #region Properties
        /// <summary>
        /// the y plaxis direction can be:
        /// Annulus, y direction is dz crossed Plaxis
        /// </summary>
        protected GeDirection3d m_vPlaxis;
        public GeDirection3d StartDirection
        {
            get { return m_vStartDirection; }
            set { m_vStartDirection = value; }
        }

        public GeDirection3d EndDirection
        {
            get { return m_vEndDirection; }
            set { m_vEndDirection = value; }
        }
        protected GeDirection3d m_vStartDirection = GeDirection3d.DZ;
        protected GeDirection3d m_vEndDirection = -GeDirection3d.DZ;

        protected GePoint3d m_dLocation;

        public GePoint3d CutCenter
        {
            get { return m_ptCutCenter; }
            set { m_ptCutCenter = value; }
        }
        protected GePoint3d m_ptCutCenter;

        public GePoint3d Location
        {
            get { return m_dLocation; }
            set { m_dLocation = value; }
        }
        public double Px
        {
            get { return m_dLocation.X; }
            set { m_dLocation.X = value; }
        }
        public double Py
        {
            get { return m_dLocation.Y; }
            set { m_dLocation.Y = value; }
        }
        /// <summary>
        /// Here Region only returns or replaces the stored loop; the rectangle and annulus
        /// overrides clear and refill it on each get.
        /// </summary>
        public virtual GmLoop Region
        {
            get { return m_Vertexs; }
            set { m_Vertexs = value; }
        }

        /// <summary>
        /// Default height for a new body; the annulus uses Height as the Y extent of RoveRegion.
        /// </summary>
        protected double m_dHeight = 500;
        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }

        protected GmLoop m_Vertexs = new GmLoop();
        public virtual GeDirection3d GetYDirection()
        {
            return Plaxis;
        }

        public GeDirection3d Plaxis
        {
            get { return m_vPlaxis; }
            set { m_vPlaxis = value; }
        }
        #endregion
        #region Equality
        /// <summary>
        /// Height is compared exactly, while directions, points and the loop use their own
        /// comparisons; the base body fields come last.
        /// </summary>
        public override bool Equals(object obj)
        {
            GmStructalBody structalBody2 = obj as GmStructalBody;
            if (structalBody2 == null)
                return false;

            if (!m_vPlaxis.IsEqualTo(structalBody2.m_vPlaxis))
                return false;
            if (!m_vStartDirection.IsEqualTo(structalBody2.m_vStartDirection))
                return false;
            if (!m_vEndDirection.IsEqualTo(structalBody2.m_vEndDirection))
                return false;

            if (!m_dLocation.IsEqualTo(structalBody2.m_dLocation))
                return false;
            if (!m_ptCutCenter.IsEqualTo(structalBody2.m_ptCutCenter))
                return false;

            if (m_dHeight != structalBody2.m_dHeight)
                return false;
            if (!m_Vertexs.Equals(structalBody2.m_Vertexs))
                return false;

            return base.Equals(obj);
        }
        #endregion
        #region Transform
        /// <summary>
        /// A transformation leaves StartDirection, EndDirection and CutCenter untouched.
        /// </summary>
        protected override void TransformBodyBy(GeTransformation3d form)
        {
            m_dLocation.Transform(form);
            m_vPlaxis.Transform(form);
        }
        #endregion
    }
}
