/*
 * A plane bounded along its own Y axis, between Location and the point Other.
 */
namespace Pelretec.Graphics.GeometricProcessor
{
    public class GeLimitedPlane : GePlane
    {
        public GePoint3d Other
        {
            get => m_ptOther;
            set => m_ptOther = value;
        }

        private GePoint3d m_ptOther = GePoint3d.Origin;

        public GeLimitedPlane() { }

        /// <summary>
        /// The X axis is dirX and the Y axis is normal × dirX, so the base's normal x × y equals
        /// normal when dirX is perpendicular to it.
        /// </summary>
        public GeLimitedPlane(GePoint3d ptA, GePoint3d ptB, GeDirection3d normal, GeDirection3d dirX) : base(ptA, new GeVector3d(dirX), new GeVector3d(normal.Crossed(dirX)))
        {
            m_ptOther = ptB;
        }

        /// <summary>
        /// Only the offset along YAxis is compared. With Other 5 units up the Y axis, a point at 3
        /// passes, while points at −1 or 6 fail.
        /// </summary>
        public override bool Contains(GePoint3d P)
        {
            GeVector3d dirY = new GeVector3d(YAxis.Direction);
            GeVector3d vecL = P - Location;
            double dL = vecL.Dot(dirY);
            if (dL < 0)
            {
                return false;
            }

            double dOther = (Other - Location).Dot(dirY);
            return dL <= dOther;
        }
    }
}
