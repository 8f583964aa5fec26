// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.MText): a multiline text: location, contents, height, width and attachment in its plane. The stand-in has no fonts: a character is taken as wide as the text is high.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MText : Entity
    {
        Point3d m_location;
        Vector3d m_normal = Vector3d.ZAxis;
        string m_contents = "";
        double m_textHeight = 2.5;
        double m_width;
        double m_rotation;
        double m_lineSpacingFactor = 1.0;
        LineSpacingStyle m_lineSpacingStyle = LineSpacingStyle.AtLeast;
        FlowDirection m_flowDirection = FlowDirection.LeftToRight;
        AttachmentPoint m_attachment = AttachmentPoint.TopLeft;
        ObjectId m_textStyleId;

        public MText() { }

        public Point3d Location { get { return m_location; } set { m_location = value; } }
        public Vector3d Normal { get { return m_normal; } set { m_normal = value.GetNormal(); } }
        public string Contents { get { return m_contents; } set { m_contents = value ?? ""; } }
        public double TextHeight { get { return m_textHeight; } set { m_textHeight = value; } }
        public double Width { get { return m_width; } set { m_width = value; } }
        public double Rotation { get { return m_rotation; } set { m_rotation = value; } }
        public double LineSpacingFactor { get { return m_lineSpacingFactor; } set { m_lineSpacingFactor = value; } }
        public LineSpacingStyle LineSpacingStyle { get { return m_lineSpacingStyle; } set { m_lineSpacingStyle = value; } }
        public FlowDirection FlowDirection { get { return m_flowDirection; } set { m_flowDirection = value; } }
        public AttachmentPoint Attachment { get { return m_attachment; } set { m_attachment = value; } }
        public ObjectId TextStyleId { get { return m_textStyleId; } set { m_textStyleId = value; } }

        /// <summary>Changes the attachment, moving the location so the text stays where it is.</summary>
        public void SetAttachmentMovingLocation(AttachmentPoint value)
        {
            Point3dCollection box = GetBoundingPoints();
            Vector3d x = Direction, y = m_normal.CrossProduct(x);
            int a = (int)value - 1;
            m_location = box[0] + x * ((a % 3) * ActualWidth / 2) - y * ((a / 3) * ActualHeight / 2);
            m_attachment = value;
        }

        /// <summary>
        /// Only \P paragraph breaks are recognised; any other formatting code in the contents
        /// counts here as ordinary characters, whereas the real class measures the text as it is
        /// rendered.
        /// </summary>
        string[] Lines { get { return m_contents.Replace("\\P", "\n").Split('\n'); } }

        /// <summary>The widest line's width, or the set width when it is wider.</summary>
        public double ActualWidth
        {
            // The set width acts as a floor here, so the result is never below Width; the real
            // class reports the extent of the text itself, which can be narrower than Width.
            get
            {
                int n = 0;
                foreach (string l in Lines)
                    n = Math.Max(n, l.Length);
                return Math.Max(m_width, n * m_textHeight);
            }
        }

        public double ActualHeight
        {
            get { return Lines.Length * m_textHeight * 5.0 / 3.0 * m_lineSpacingFactor - m_textHeight * 2.0 / 3.0 * m_lineSpacingFactor; }
        }

        public Vector3d Direction
        {
            get { return Matrix3d.PlaneToWorld(new Plane(Point3d.Origin, m_normal)).CoordinateSystem3d.Xaxis.RotateBy(m_rotation, m_normal); }
            set { m_rotation = Matrix3d.PlaneToWorld(new Plane(Point3d.Origin, m_normal)).CoordinateSystem3d.Xaxis.GetAngleTo(value, m_normal); }
        }

        /// <summary>The four corners of the text's box: top left, top right, bottom left, bottom right.</summary>
        public Point3dCollection GetBoundingPoints()
        {
            Vector3d x = Direction, y = m_normal.CrossProduct(x);
            double w = ActualWidth, h = ActualHeight;
            int a = (int)m_attachment - 1;
            double dx = (a % 3) * w / 2, dy = (a / 3) * h / 2;
            Point3d topLeft = m_location - x * dx + y * dy;
            return new Point3dCollection(new Point3d[] { topLeft, topLeft + x * w, topLeft - y * h, topLeft + x * w - y * h });
        }

        protected internal override Point3d[] GetBoundaryPoints()
        {
            return GetBoundingPoints().ToArray();
        }

        protected internal override Plane GetEntityPlane()
        {
            return new Plane(m_location, m_normal);
        }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            Vector3d scaled = Direction.TransformBy(transform);
            m_location = m_location.TransformBy(transform);
            m_normal = m_normal.TransformBy(transform).GetNormal();
            m_textHeight *= scaled.Length;
            m_width *= scaled.Length;
            Direction = scaled.GetNormal();
        }
    }
}
