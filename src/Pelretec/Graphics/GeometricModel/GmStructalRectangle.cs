/*
 * Rectangular cross-section. Region rebuilds four corner vertices centred on Location from
 * Pxlength and Pylength each time it is read. Equality compares six dimension values exactly, then
 * the base structal body, and only another GmStructalRectangle can be equal.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public sealed class GmStructalRectangle : GmStructalBody
    {
        #region Equality
        public override bool Equals(object obj)
        {
            GmStructalRectangle structalRectangle2 = obj as GmStructalRectangle;
            if (structalRectangle2 == null)
                return false;

            if (m_dPxlength != structalRectangle2.m_dPxlength)
                return false;
            if (m_dPylength != structalRectangle2.m_dPylength)
                return false;

            if (m_dDxl != structalRectangle2.m_dDxl)
                return false;
            if (m_dDyl != structalRectangle2.m_dDyl)
                return false;

            if (m_dDx != structalRectangle2.m_dDx)
                return false;
            if (m_dDy != structalRectangle2.m_dDy)
                return false;

            return base.Equals(obj);
        }
        #endregion
        #region Properties
        private double m_dPxlength;
        private double m_dPylength;

        private double m_dDxl;
        private double m_dDyl;

        private double m_dDx;
        private double m_dDy;
        public double Pxlength
        {
            get { return m_dPxlength; }
            set { m_dPxlength = value; }
        }
        public double Pylength
        {
            get { return m_dPylength; }
            set { m_dPylength = value; }
        }

        public double Dxl
        {
            get { return m_dDxl; }
            set { m_dDxl = value; }
        }
        public double Dyl
        {
            get { return m_dDyl; }
            set { m_dDyl = value; }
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
        /// <summary>
        /// Returns the vertexs of this rectangle. 
        /// </summary>
        public override GmLoop Region
        {
            get 
            {
                // Corners go top-left, top-right, bottom-right, bottom-left, each with radius 0
                // and Z ignored. With Location (10,20), Pxlength 40 and Pylength 30: (-10,35),
                // (30,35), (30,5), (-10,5). Negative lengths mirror the walk. The loop is the
                // instance's own object, so an earlier result changes on the next read, and a loop
                // set through the setter is cleared here.
                m_Vertexs.Vertexs.Clear();
                double newX, newY;
                newX = Location.X - m_dPxlength / 2;
                newY = Location.Y + m_dPylength / 2;
                m_Vertexs.Append(new GmVertex(newX, newY, 0));
                newX +=  Pxlength;
                m_Vertexs.Append(new GmVertex(newX, newY, 0));
                newY -= Pylength;
                m_Vertexs.Append(new GmVertex(newX, newY, 0));
                newX -= Pxlength;
                m_Vertexs.Append(new GmVertex(newX, newY, 0));
                return m_Vertexs;
            }
            set 
            {
                m_Vertexs = value;
            }
        }
        #endregion
    }
}
