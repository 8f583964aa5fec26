// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Colors.EntityColor): a color as the
// graphics system keeps it: a method and a palette index or red, green and blue.
namespace Autodesk.AutoCAD.Colors
{
    public struct EntityColor
    {
        ColorMethod m_method;
        short m_index;
        byte m_red, m_green, m_blue;

        public EntityColor(ColorMethod method)
        {
            m_method = method;
            m_index = (short)(method == ColorMethod.ByLayer ? 256 : 0);
            m_red = m_green = m_blue = 0;
        }

        public EntityColor(int value)
        {
            m_method = ColorMethod.ByColor;
            m_index = -1;
            m_red = (byte)(value >> 16);
            m_green = (byte)(value >> 8);
            m_blue = (byte)value;
        }

        public EntityColor(byte red, byte green, byte blue)
        {
            m_method = ColorMethod.ByColor;
            m_index = -1;
            m_red = red;
            m_green = green;
            m_blue = blue;
        }

        public EntityColor(ColorMethod method, short index)
        {
            Color c = Color.FromColorIndex(method, index);
            m_method = c.ColorMethod;
            m_index = c.ColorIndex;
            m_red = c.Red;
            m_green = c.Green;
            m_blue = c.Blue;
        }

        public ColorMethod ColorMethod { get { return m_method; } }
        public short ColorIndex { get { return m_index; } }
        public byte Red { get { return m_red; } }
        public byte Green { get { return m_green; } }
        public byte Blue { get { return m_blue; } }
        public int TrueColor { get { return m_red << 16 | m_green << 8 | m_blue; } }
    }
}
