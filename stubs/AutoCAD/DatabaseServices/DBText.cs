// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DBText): a single-line text: position, height, rotation in its plane. The stand-in has no fonts: a character is taken as wide as the text is high times the width factor.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBText : Entity
    {
        Point3d m_position;
        Point3d m_alignmentPoint;
        Vector3d m_normal = Vector3d.ZAxis;
        string m_textString = "";
        double m_height = 2.5;
        double m_rotation;
        double m_widthFactor = 1.0;
        double m_oblique;
        double m_thickness;
        ObjectId m_textStyleId;
        TextHorizontalMode m_horizontalMode = TextHorizontalMode.TextLeft;
        TextVerticalMode m_verticalMode = TextVerticalMode.TextBase;
        bool m_mirroredInX, m_mirroredInY;

        public DBText() { }

        public Point3d Position { get { return m_position; } set { m_position = value; } }
        public Point3d AlignmentPoint { get { return m_alignmentPoint; } set { m_alignmentPoint = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public string TextString { get { return m_textString; } set { m_textString = value ?? ""; } }
        public double Height { get { return m_height; } set { m_height = value; } }
        public double Rotation { get { return m_rotation; } set { m_rotation = value; } }
        public double WidthFactor { get { return m_widthFactor; } set { m_widthFactor = value; } }
        public double Oblique { get { return m_oblique; } set { m_oblique = value; } }
        public double Thickness { get { return m_thickness; } set { m_thickness = value; } }
        public ObjectId TextStyleId { get { return m_textStyleId; } set { m_textStyleId = value; } }
        public TextHorizontalMode HorizontalMode { get { return m_horizontalMode; } set { m_horizontalMode = value; } }
        public TextVerticalMode VerticalMode { get { return m_verticalMode; } set { m_verticalMode = value; } }
        public bool IsMirroredInX { get { return m_mirroredInX; } set { m_mirroredInX = value; } }
        public bool IsMirroredInY { get { return m_mirroredInY; } set { m_mirroredInY = value; } }
        public bool IsDefaultAlignment { get { return m_horizontalMode == TextHorizontalMode.TextLeft && m_verticalMode == TextVerticalMode.TextBase; } }

        /// <summary>The corners of the text's box in its plane.</summary>
        protected internal override Point3d[] GetBoundaryPoints()
        {
            Matrix3d toWorld = Matrix3d.PlaneToWorld(new Plane(Point3d.Origin, m_normal));
            Vector3d x = Vector3d.XAxis.TransformBy(toWorld).RotateBy(m_rotation, m_normal);
            Vector3d y = m_normal.CrossProduct(x);
            double w = m_height * m_widthFactor * m_textString.Length;
            // The box always runs right and up from Position, whatever the justification, oblique
            // angle or mirroring; the CAD system's extents follow those.
            return new Point3d[] { m_position, m_position + x * w, m_position + x * w + y * m_height, m_position + y * m_height };
        }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(m_position, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Vector3d x = Matrix3d.PlaneToWorld(new Plane(Point3d.Origin, m_normal)).CoordinateSystem3d.Xaxis.RotateBy(m_rotation, m_normal);
            Vector3d scaled = x.TransformBy(transform);
            m_position = m_position.TransformBy(transform);
            m_alignmentPoint = m_alignmentPoint.TransformBy(transform);
            m_normal = m_normal.TransformBy(transform).GetNormal();
            m_height *= scaled.Length;
            Vector3d newX = Matrix3d.PlaneToWorld(new Plane(Point3d.Origin, m_normal)).CoordinateSystem3d.Xaxis;
            m_rotation = newX.GetAngleTo(scaled, m_normal);
        }
    }
}
