// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.VertexData): normals, colors and orientation of a shell's or mesh's vertices.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class VertexData
    {
        Vector3d[] m_normals;
        EntityColor[] m_trueColors;

        public VertexData() { }

        public OrientationType OrientationFlag { get; set; }
        public Vector3d[] GetNormalVectors() { return m_normals; }
        public void SetNormalVectors(Vector3d[] normals) { m_normals = normals; }
        public EntityColor[] GetTrueColors() { return m_trueColors; }
        public void SetTrueColors(EntityColor[] colors) { m_trueColors = colors; }
    }
}
