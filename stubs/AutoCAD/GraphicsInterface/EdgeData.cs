// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.GraphicsInterface.EdgeData): colors, layers, linetypes and visibility of a shell's or mesh's Edges.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class EdgeData
    {
        short[] m_colors;
        ObjectId[] m_layers;
        EntityColor[] m_trueColors;
        byte[] m_visibility;
        ObjectId[] m_lineTypes;

        public EdgeData() { }

        public short[] GetColors() { return m_colors; }
        public void SetColors(short[] colors) { m_colors = colors; }
        public ObjectId[] GetLayers() { return m_layers; }
        public void SetLayers(ObjectId[] layers) { m_layers = layers; }
        public ObjectId[] GetLineTypes() { return m_lineTypes; }
        public void SetLineTypes(ObjectId[] lineTypes) { m_lineTypes = lineTypes; }
        public EntityColor[] GetTrueColors() { return m_trueColors; }
        public void SetTrueColors(EntityColor[] colors) { m_trueColors = colors; }
        public byte[] GetVisibility() { return m_visibility; }
        public void SetVisibility(byte[] visibility) { m_visibility = visibility; }
    }
}
