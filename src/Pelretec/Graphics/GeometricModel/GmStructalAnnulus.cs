/*
 * Annular sector cross-section. Region rebuilds its outline from Pradius, Pwidth and Pangle on
 * every read and places it at Location; RoveRegion builds a four-point side outline from the
 * radii, the widths and Height. Both getters clear and refill a loop object held by the instance,
 * so a loop returned earlier changes on the next read, and a loop assigned through a setter is
 * overwritten by the following get. The Y direction is DZ crossed with Plaxis, not Plaxis itself.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public sealed class GmStructalAnnulus : GmStructalBody
    {
        #region Equality
        /// <summary>
        /// All seven values are compared exactly, then the base structal body fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            GmStructalAnnulus structalAnnulus2 = obj as GmStructalAnnulus;
            if (structalAnnulus2 == null)
                return false;

            if (m_dPangle != structalAnnulus2.m_dPangle)
                return false;
            if (m_dPradius != structalAnnulus2.m_dPradius)
                return false;
            if (m_dDradius != structalAnnulus2.m_dDradius)
                return false;
            if (m_dPwidth != structalAnnulus2.m_dPwidth)
                return false;
            if (m_dDwidth != structalAnnulus2.m_dDwidth)
                return false;

            if (m_dDx != structalAnnulus2.m_dDx)
                return false;
            if (m_dDy != structalAnnulus2.m_dDy)
                return false;

            return base.Equals(obj);
        }
        #endregion
        #region Properties.
        private double m_dPangle;
        private double m_dPradius;
        private double m_dDradius;
        private double m_dPwidth;
        private double m_dDwidth;
        private double m_dDx;
        private double m_dDy;
        public override GeDirection3d GetYDirection()
        {
            GeDirection3d vDefPlaxis = GeDirection3d.DZ;
            return vDefPlaxis.Crossed(Plaxis);
        }
        public double Pangle
        {
            get { return m_dPangle; }
            set { m_dPangle = value; }
        }
        public double Pradius
        {
            get { return m_dPradius; }
            set { m_dPradius = value; }
        }
        public double Dradius
        {
            get { return m_dDradius; }
            set { m_dDradius = value; }
        }
        public double Pwidth
        {
            get { return m_dPwidth; }
            set { m_dPwidth = value; }
        }
        public double Dwidth
        {
            get { return m_dDwidth; }
            set { m_dDwidth = value; }
        }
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
        public override GmLoop Region
        {
            get
            {
                m_Vertexs.Vertexs.Clear();
                // The comparison is exact, so only 180 or -180 take the half-circle path. At those
                // angles the half-angle cosine used by the general path is almost zero, and its
                // tangent corner would lie very far out.
                if (Pangle == 180 || Pangle == -180)
                    SetRegionForHalfCircle();
                else
                    SetRegionForNormalArc();
                return m_Vertexs;
            }
            set
            {
                m_Vertexs = value;
            }
        }

        /// <summary>
        /// Builds the outer and then the inner outline relative to the origin and shifts it by
        /// Location afterwards. With Pradius 100, Pwidth 20 and Pangle 180 the outer points are
        /// (100,0), (100,100) r100, (0,100), (-100,100) r100, (-100,0). The inner points run back
        /// from (-80,0) through (-80,80) r80, (0,80), (80,80) r80 to (80,0). For -180 every Y is
        /// negated.
        /// </summary>
        private void SetRegionForHalfCircle()
        {
            double newRadius = Pradius - Pwidth;

            double radius = Pradius;

            bool isArcPositive = (Pangle == 180);

            double newY = isArcPositive ? radius : -radius;
            m_Vertexs.Append(new GmVertex(radius, 0, 0));
            m_Vertexs.Append(new GmVertex(radius, newY, radius));
            m_Vertexs.Append(new GmVertex(0, newY, 0));
            m_Vertexs.Append(new GmVertex(-radius, newY, radius));
            m_Vertexs.Append(new GmVertex(-radius, 0, 0));


            newY = isArcPositive ? newRadius : -newRadius;
            m_Vertexs.Append(new GmVertex(-newRadius, 0, 0));
            m_Vertexs.Append(new GmVertex(-newRadius, newY, newRadius));
            m_Vertexs.Append(new GmVertex(0, newY, 0));
            m_Vertexs.Append(new GmVertex(newRadius, newY, newRadius));
            m_Vertexs.Append(new GmVertex(newRadius, 0, 0));
            double originX, originY;
            originX = Location.X;
            originY = Location.Y;
            foreach (GmVertex ver in m_Vertexs.Vertexs)
            {
                ver.X += originX;
                ver.Y += originY;
            }
        }

        /// <summary>
        /// Outlines a sector from angle 0 to Pangle, outer arc first and then the inner arc back.
        /// Each corner vertex sits where the tangents at 0 and at Pangle meet, at distance radius /
        /// cos(Pangle/2), and that distance is passed as its radius. With Pradius 100, Pwidth 20,
        /// Pangle 90 and Location at the origin: (100,0), (100,100) with 141.42, about (0,100),
        /// about (0,80), (80,80) with 113.14, (80,0).
        /// </summary>
        private void SetRegionForNormalArc()
        {
            double newRadius = Pradius - Pwidth;

            // Pangle/360*π is half of Pangle in radians; Pangle/180*π below is the full angle.
            double cosAngle = Math.Cos((Pangle / 360) * Math.PI);
            double sinAngle = Math.Sin((Pangle / 360) * Math.PI);

            double cosOp = Math.Cos((Pangle / 180) * Math.PI);
            double sinOp = Math.Sin((Pangle / 180) * Math.PI);

            double originX, originY, newX, newY, newZ;
            originX = Location.X;
            originY = Location.Y;
            newX = originX + Pradius;
            newY = originY + 0;
            m_Vertexs.Append(new GmVertex(newX, newY, 0));

            newZ = Pradius / cosAngle;
            newX = originX + Pradius;
            newY = originY + newZ * sinAngle;
            m_Vertexs.Append(new GmVertex(newX, newY, newZ));
            newX = originX + Pradius * cosOp;
            newY = originY + Pradius * sinOp;
            m_Vertexs.Append(new GmVertex(newX, newY, 0));

            newX = originX + newRadius * cosOp;
            newY = originY + newRadius * sinOp;
            m_Vertexs.Append(new GmVertex(newX, newY, 0));

            newZ = newRadius / cosAngle;
            newX = originX + newRadius;
            newY = originY + newZ * sinAngle;
            m_Vertexs.Append(new GmVertex(newX, newY, newZ));
            // The closing inner vertex is a plain corner with zero radius.
            newX = originX + newRadius;
            newY = originY;
            m_Vertexs.Append(new GmVertex(newX, newY, 0));
        }

        private GmLoop m_RoveVertexs = new GmLoop();
        public GmLoop RoveRegion
        {
            get 
            {
                // Built relative to the origin, not Location. With Pradius 100, Pwidth 20, Dwidth
                // 10, Dradius 5 and Height 500: (100,0), (80,0), (95,500), (105,500), all with
                // radius 0.
                m_RoveVertexs.Vertexs.Clear();
                double height = Height;
                double newPr = Pradius - Pwidth;
                m_RoveVertexs.Append(new GmVertex(Pradius, 0, 0));
                m_RoveVertexs.Append(new GmVertex(newPr, 0, 0));
                m_RoveVertexs.Append(new GmVertex(newPr+Dwidth+Dradius, height, 0));
                m_RoveVertexs.Append(new GmVertex(Pradius+Dradius, height, 0));
                return m_RoveVertexs; 
            }
            set { m_RoveVertexs = value; }
        }
        #endregion
    }
}
