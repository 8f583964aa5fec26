/*
 * Maps points between CAD space and a local frame, and can move a node into that frame. The
 * three-point constructor builds a plane, transforms the node by the plane's axis transformation
 * and keeps the inverse. The node constructor works from that node's placement. Every conversion
 * method applies m_Trans or its inverse, so each result depends on which constructor ran.
 */
namespace Pelretec.Design.StructureTransaction.PanelsPlates
{
    using Pelretec.CommonTransaction;
    using Pelretec.Design.StructDomain;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;

    /// <summary>
    /// plane的坐标系按plane横平竖直
    /// </summary>
    class Transform
    {
        private GeTransformation3d m_Trans;
        private DesignNodeObject m_node;
        private GePlane m_plane;

        public GeTransformation3d Trans
        {
            get { return m_Trans; }
        }

        /// <summary>
        /// m_plane and m_node stay null here, so PointOnPlane and TransformNodeFromOwner need one
        /// of the other constructors.
        /// </summary>
        public Transform()
        {
            m_Trans = new GeTransformation3d();
        }

        public Transform(DesignNodeObject node, GePoint3d a, GePoint3d b, GePoint3d c)
        {
            m_plane = new GePlane(a, b, c);
            m_Trans = GeTransformation3d.Transformation(m_plane.Axis);
            m_node = node;
            m_node.TransformBy(m_Trans);
            // The node is moved by the plane-axis transformation before the inversion, and the
            // stored field is its inverse.
            m_Trans = m_Trans.Inverted();
        }

        public Transform(DesignNodeObject node)
        {
            GeTransformation3d placement = node.GetTransform(null);
            m_plane = new GePlane(placement * new GePoint3d(0, 0, 0), placement * new GePoint3d(1, 0, 0), placement * new GePoint3d(0, 1, 0));
            // Uses the node's own placement, inverted. m_plane is the node's XY plane in CAD space, so
            // PointOnPlane projects onto that plane.
            m_Trans = placement.Inverted();
            m_node = node;
        }

        public GePoint3d CadPointToPelretec(GePoint3d point)
        {
            return m_Trans * point;
        }

        public GePoint3d CadPointToPelretecZisZero(GePoint3d point)
        {
            GeXYZ xyz = (m_Trans * point).XYZ;
            // Same mapping as CadPointToPelretec with Z dropped: a point that maps to (3, 4, 5)
            // returns (3, 4, 0).
            return new GePoint3d(xyz.X, xyz.Y, 0);
        }

        public GePoint3d PelretecPointToCad(GePoint3d point)
        {
            // The inverse of CadPointToPelretec, so the two round-trip a point.
            return m_Trans.Inverted() * point;
        }

        public GePoint3d PointOnPlane(GePoint3d point)
        {
            // Projects onto the plane in CAD space first, then maps the foot of that projection
            // through m_Trans.
            return m_Trans * m_plane.GetOrthogonalProjection(point);
        }

        public void TransformNodeFromOwner(DesignNodeObject owner)
        {
            // Applies the inverse of the owner's transform, which expresses the node relative to
            // that owner.
            GeTransformation3d trans = owner.GetTransform(null).Inverted();
            m_node.TransformBy(trans);
        }
        public GeCoordinateSystem3d UCS
        {
            get { return m_Trans.ToCoordinateSystem(); }
        }
    }
}
