namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A straight pipe tube: a cylinder of Diameter that starts at the axis location and runs
    /// Length along the axis direction.
    /// </summary>
    public class GmTube : GmAxisBasedBody
    {
        private double m_dLength;
        private bool m_bTopVisibility = true;
        private bool m_bBottomVisibility = true;

        public GmTube()
        {
        }

        public double Length
        {
            get { return m_dLength; }
            set { m_dLength = value; }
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
            GmTube aTube = obj as GmTube;
            if (aTube == null)
                return false;
            if (m_dLength != aTube.m_dLength)
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
