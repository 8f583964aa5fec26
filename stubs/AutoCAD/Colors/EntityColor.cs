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
        public bool IsByAci { get { return m_method == ColorMethod.ByAci; } }
        public bool IsByBlock { get { return m_method == ColorMethod.ByBlock; } }
        public bool IsByColor { get { return m_method == ColorMethod.ByColor; } }
        public bool IsByLayer { get { return m_method == ColorMethod.ByLayer; } }
        public bool IsByPen { get { return m_method == ColorMethod.ByPen; } }
        public bool IsForeground { get { return m_method == ColorMethod.Foreground; } }
        public bool IsLayerFrozen { get { return m_method == ColorMethod.LayerFrozen; } }
        public bool IsLayerOff { get { return m_method == ColorMethod.LayerOff; } }
        public bool IsLayerFrozenOrOff { get { return IsLayerFrozen || IsLayerOff; } }
        public bool IsNone { get { return m_method == ColorMethod.None; } }

        /// <summary>The layer's and the pen's index share the index's place, as in the CAD system.</summary>
        public short LayerIndex { get { return m_index; } }
        public short PenIndex { get { return m_index; } }

        /// <summary>The palette index (1-255) whose color is nearest to red, green and blue.</summary>
        public static byte LookUpAci(byte red, byte green, byte blue)
        {
            byte best = 1;
            int bestDistance = int.MaxValue;
            for (int index = 1; index <= 255; index++)
            {
                byte r, g, b;
                Color.AciToRgb(index, out r, out g, out b);
                int distance = (r - red) * (r - red) + (g - green) * (g - green) + (b - blue) * (b - blue);
                if (distance < bestDistance)
                {
                    best = (byte)index;
                    bestDistance = distance;
                }
            }
            return best;
        }

        /// <summary>The palette color of the index as red &lt;&lt; 16 | green &lt;&lt; 8 | blue.</summary>
        public static int LookUpRgb(byte colorIndex)
        {
            byte r, g, b;
            Color.AciToRgb(colorIndex, out r, out g, out b);
            return r << 16 | g << 8 | b;
        }
    }
}
