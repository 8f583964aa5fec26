/*
 * Outline vertex holding X, Y, Z and a radius. The (x, y, radius) constructor leaves Z at 0,
 * Location packs the coordinates into a new GePoint3d on each read, and equality compares the four
 * values exactly.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmVertex
    {
        private double m_Px;
        private double m_Py;
        private double m_Pz;
        private double m_Pradius;

        #region Equality
        public override bool Equals(object obj)
        {
            // Any GmVertex, subclasses included, can compare equal here, since only these four
            // fields are checked.
            GmVertex gmVertex2 = obj as GmVertex;
            if (gmVertex2 == null)
                return false;

            if (m_Px != gmVertex2.m_Px)
                return false;

            if (m_Py != gmVertex2.m_Py)
                return false;

            if (m_Pz != gmVertex2.m_Pz)
                return false;

            if (m_Pradius != gmVertex2.m_Pradius)
                return false;

            return true;
        }

        #endregion
        public GmVertex()
        {
        }

        /// <summary>
        /// The third argument is the radius, not Z; Z stays 0.
        /// </summary>
        public GmVertex(double x, double y, double radius)
        {
            m_Px = x;
            m_Py = y;
            m_Pradius = radius;
        }

        public GmVertex(GePoint3d loc, double radius)
        {
            m_Px = loc.X;
            m_Py = loc.Y;
            m_Pz = loc.Z;
            m_Pradius = radius;
        }

        public double X
        {
            get { return m_Px; }
            set { m_Px = value; }
        }
        public double Y
        {
            get { return m_Py; }
            set { m_Py = value; }
        }
        public double Z
        {
            get { return m_Pz; }
            set { m_Pz = value; }
        }
        public double Radius
        {
            get { return m_Pradius; }
            set { m_Pradius = value; }
        }
        public GePoint3d Location
        {
            get { return new GePoint3d(m_Px, m_Py, m_Pz); }
            // Setting Location copies X, Y and Z and leaves the radius as it was.
            set
            {
                m_Px = value.X;
                m_Py = value.Y;
                m_Pz = value.Z;
            }
        }
    }
}
