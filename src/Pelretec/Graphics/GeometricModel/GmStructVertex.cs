/*
 * Vertex that carries three extra values, Dx, Dy and DRadius, on top of the base GmVertex
 * coordinates and radius.
 */
using System;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmStructVertex : GmVertex
    {
        private double m_dDx;
        private double m_dDy;
        private double m_dDradius;

        #region Equality
        /// <summary>
        /// Only another GmStructVertex can be equal; its three extra values must match exactly
        /// before the base coordinates and radius are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            GmStructVertex vertex2 = obj as GmStructVertex;
            if (vertex2 == null)
                return false;

            if (m_dDx != vertex2.m_dDx)
                return false;
            if (m_dDy != vertex2.m_dDy)
                return false;
            if (m_dDradius != vertex2.m_dDradius)
                return false;

            return base.Equals(obj);
        }
        #endregion
        public GmStructVertex()
        {
        }
        #region Properties
        public double Dx
        {
            get { return m_dDx; }
            set { m_dDx = value; }
        }
        public double Dy
        {
            get { return m_dDy; }
            set { m_dDy = value; }
        }
        public double DRadius
        {
            get { return m_dDradius; }
            set { m_dDradius = value; }
        }
        #endregion
    }
}
