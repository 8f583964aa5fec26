// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Leader): a leader
// line through its vertices, optionally with an arrowhead and an annotation (text, block) at its
// end; its parameter at vertex i is i.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Leader : Curve
    {
        double m_dimasz = 0.18;
        Color m_dimclrd = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        double m_dimgap = 0.09;
        ObjectId m_dimldrblk;
        LineWeight m_dimlwd = LineWeight.ByBlock;
        bool m_dimsah = false;
        double m_dimscale = 1;
        int m_dimtad = 0;
        double m_dimtxt = 0.18;
        List<Point3d> m_vertices = new List<Point3d>();
        Vector3d m_normal = Vector3d.ZAxis;
        ObjectId m_annotation;
        ObjectId m_dimensionStyle;
        bool m_hasArrowHead = true;

        public Leader() { }

        public Vector3d Normal { get { return m_normal; } }
        public int NumVertices { get { return m_vertices.Count; } }
        public Point3d FirstVertex { get { return VertexAt(0); } }
        public Point3d LastVertex { get { return VertexAt(m_vertices.Count - 1); } }
        public bool HasArrowHead { get { return m_hasArrowHead; } set { m_hasArrowHead = value; } }
        /// <summary>
        /// Only a flag in this stub: points, derivatives and extents always follow straight
        /// segments between the vertices, whereas AutoCAD evaluates a splined leader as a curve
        /// through them.
        /// </summary>
        public bool IsSplined { get; set; }
        public Vector3d AnnotationOffset { get; set; }
        public ObjectId TextStyleId { get; set; }

        /// <summary>A hook line is drawn when the leader ends at a text annotation.</summary>
        public bool HasHookLine { get { return AnnoType == AnnotationType.MText && m_vertices.Count > 1; } }

        public ObjectId DimensionStyle
        {
            get { return m_dimensionStyle; }
            set
            {
                m_dimensionStyle = value;
                DimStyleTableRecord style = value.Object as DimStyleTableRecord;
                if (style != null)
                    DimStyleTableRecord.CopyVariables(style, this);
            }
        }

        /// <summary>The annotation at the leader's end: its kind follows the object.</summary>
        public ObjectId Annotation
        {
            get { return m_annotation; }
            set { m_annotation = value; }
        }

        public AnnotationType AnnoType
        {
            get
            {
                DBObject o = m_annotation.Object;
                if (o is MText)
                    return AnnotationType.MText;
                if (o is BlockReference)
                    return AnnotationType.BlockReference;
                return AnnotationType.NoAnnotation;
            }
        }

        public double AnnoHeight { get { MText t = m_annotation.Object as MText; return t == null ? 0 : t.ActualHeight; } }
        public double AnnoWidth { get { MText t = m_annotation.Object as MText; return t == null ? 0 : t.ActualWidth; } }

        public double Dimasz { get { return m_dimasz; } set { m_dimasz = value; } }
        public Color Dimclrd { get { return m_dimclrd; } set { m_dimclrd = value; } }
        public double Dimgap { get { return m_dimgap; } set { m_dimgap = value; } }
        public ObjectId Dimldrblk { get { return m_dimldrblk; } set { m_dimldrblk = value; } }
        public LineWeight Dimlwd { get { return m_dimlwd; } set { m_dimlwd = value; } }
        public bool Dimsah { get { return m_dimsah; } set { m_dimsah = value; } }
        public double Dimscale { get { return m_dimscale; } set { m_dimscale = value; } }
        public int Dimtad { get { return m_dimtad; } set { m_dimtad = value; } }
        public double Dimtxt { get { return m_dimtxt; } set { m_dimtxt = value; } }

        public DimStyleTableRecord GetDimstyleData()
        {
            DimStyleTableRecord data = new DimStyleTableRecord();
            DimStyleTableRecord.CopyVariables(this, data);
            return data;
        }

        public void SetDimstyleData(DimStyleTableRecord value)
        {
            DimStyleTableRecord.CopyVariables(value, this);
        }

        /// <summary>Puts the leader in the plane (its vertices projected onto it).</summary>
        public void SetPlane(Plane plane)
        {
            m_normal = plane.Normal;
            for (int i = 0; i < m_vertices.Count; i++)
                m_vertices[i] = m_vertices[i].OrthoProject(plane);
        }

        public bool AppendVertex(Point3d vertex)
        {
            m_vertices.Add(vertex);
            return true;
        }

        public void RemoveLastVertex()
        {
            if (m_vertices.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex, "no vertex");
            m_vertices.RemoveAt(m_vertices.Count - 1);
        }

        public bool SetVertexAt(int index, Point3d vertex)
        {
            if (index < 0 || index >= m_vertices.Count)
                return false;
            m_vertices[index] = vertex;
            return true;
        }

        public Point3d VertexAt(int index)
        {
            if (index < 0 || index >= m_vertices.Count)
                throw new Runtime.Exception(ErrorStatus.InvalidIndex, "vertex " + index);
            return m_vertices[index];
        }

        /// <summary>Moves the annotation to the leader's end (by the annotation offset).</summary>
        public void EvaluateLeader()
        {
            MText t = m_annotation.Object as MText;
            if (t != null && m_vertices.Count > 0)
                t.Location = LastVertex + AnnotationOffset;
        }

        int Segments { get { return Math.Max(0, m_vertices.Count - 1); } }
        public override double StartParam { get { return 0; } }
        public override double EndParam { get { return Segments; } }

        /// <summary>
        /// Parameters outside 0..EndParam are not rejected with eInvalidInput as in AutoCAD: with
        /// three vertices, 3.5 gives i = 1 and extrapolates 2.5 times along the last segment, while
        /// -0.5 gives i = -1 and the list throws ArgumentOutOfRangeException.
        /// </summary>
        public override Point3d GetPointAtParameter(double value)
        {
            if (m_vertices.Count == 0)
                throw new Runtime.Exception(ErrorStatus.InvalidInput, "leader has no vertices");
            if (Segments == 0)
                return m_vertices[0];
            int i = Math.Min((int)Math.Floor(value), Segments - 1);
            return m_vertices[i] + (m_vertices[i + 1] - m_vertices[i]) * (value - i);
        }

        public override Vector3d GetFirstDerivative(double value)
        {
            int i = Math.Min((int)Math.Floor(value), Math.Max(0, Segments - 1));
            return Segments == 0 ? new Vector3d() : m_vertices[i + 1] - m_vertices[i];
        }

        public override Vector3d GetSecondDerivative(double value) { return new Vector3d(); }

        protected internal override Point3d[] GetBoundaryPoints() { return m_vertices.ToArray(); }

        protected internal override void TransformGeometry(Matrix3d transform)
        {
            m_vertices = m_vertices.ConvertAll(p => p.TransformBy(transform));
            m_normal = m_normal.TransformBy(transform).GetNormal();
        }
    }
}
