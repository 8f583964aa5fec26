// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.FaceData): colors, layers, linetypes and visibility of a shell's or mesh's Faces.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class FaceData
    {
        short[] m_colors;
        ObjectId[] m_layers;
        EntityColor[] m_trueColors;
        byte[] m_visibility;
        Vector3d[] m_normals;

        public FaceData() { }

        public short[] GetColors() { return m_colors; }
        public void SetColors(short[] colors) { m_colors = colors; }
        public ObjectId[] GetLayers() { return m_layers; }
        public void SetLayers(ObjectId[] layers) { m_layers = layers; }
        public EntityColor[] GetTrueColors() { return m_trueColors; }
        public void SetTrueColors(EntityColor[] colors) { m_trueColors = colors; }
        public Vector3d[] GetNormalVectors() { return m_normals; }
        public void SetNormalVectors(Vector3d[] normals) { m_normals = normals; }
        public byte[] GetVisibility() { return m_visibility; }
        public void SetVisibility(byte[] visibility) { m_visibility = visibility; }
    }
}
