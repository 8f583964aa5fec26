// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Colors.Color): a color given by
// layer, by block, by index of the CAD system's 256-color palette or by red, green and blue.
using System;

namespace Autodesk.AutoCAD.Colors
{
    public sealed class Color
    {
        readonly ColorMethod m_method;
        readonly short m_index;
        readonly byte m_red, m_green, m_blue;

        Color(ColorMethod method, short index, byte red, byte green, byte blue)
        {
            m_method = method;
            m_index = index;
            m_red = red;
            m_green = green;
            m_blue = blue;
        }

        public static Color FromRgb(byte red, byte green, byte blue)
        {
            // ColorIndex is the palette index nearest to the color, as in the CAD system
            return new Color(ColorMethod.ByColor, EntityColor.LookUpAci(red, green, blue), red, green, blue);
        }

        public static Color FromColor(System.Drawing.Color color)
        {
            return FromRgb(color.R, color.G, color.B);
        }

        /// <summary>ByAci with index 0 is by block, 256 by layer; the palette's colors give red, green and blue.</summary>
        public static Color FromColorIndex(ColorMethod method, short index)
        {
            if (method == ColorMethod.ByAci && index == 0)
                method = ColorMethod.ByBlock;
            else if (method == ColorMethod.ByAci && index == 256)
                method = ColorMethod.ByLayer;
            if (method == ColorMethod.ByLayer)
                index = 256;
            else if (method == ColorMethod.ByBlock)
                index = 0;
            byte r, g, b;
            AciToRgb(index, out r, out g, out b);
            return new Color(method, index, r, g, b);
        }

        public ColorMethod ColorMethod { get { return m_method; } }
        public short ColorIndex { get { return m_index; } }
        public byte Red { get { return m_red; } }
        public byte Green { get { return m_green; } }
        public byte Blue { get { return m_blue; } }
        public bool IsByLayer { get { return m_method == ColorMethod.ByLayer; } }
        public bool IsByBlock { get { return m_method == ColorMethod.ByBlock; } }
        public bool IsByAci { get { return m_method == ColorMethod.ByAci; } }
        public System.Drawing.Color ColorValue { get { return System.Drawing.Color.FromArgb(m_red, m_green, m_blue); } }

        /// <summary>The palette: 1-9 the basic colors, 10-249 hues in 15-degree steps with five
        /// shades and a full and a half saturation, 250-255 grays.</summary>
        internal static void AciToRgb(int index, out byte r, out byte g, out byte b)
        {
            int[][] basic = {
                new[] { 0, 0, 0 }, new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 },
                new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 }, new[] { 128, 128, 128 }, new[] { 192, 192, 192 } };
            if (index >= 0 && index <= 9)
            {
                r = (byte)basic[index][0]; g = (byte)basic[index][1]; b = (byte)basic[index][2];
                return;
            }
            if (index >= 250 && index <= 255)
            {
                byte v = (byte)(51 + (index - 250) * 41);
                r = g = b = v;
                return;
            }
            if (index < 10 || index > 255)
            {
                r = g = b = 255;
                return;
            }
            // Unlike the CAD system, whose palette is a fixed table, this stub computes the colors
            // from hue, value and saturation, so some entries differ slightly. For example, index
            // 11 gives hue 0, value 1.0 and saturation 0.5, so c = m = 0.5, and green and blue
            // both come to Math.Round(127.5) = 128 (rounding to even), where the CAD system's
            // palette has 255,127,127.
            double hue = (index / 10 - 1) * 15.0;
            int shade = (index % 10) / 2;
            bool half = (index % 2) == 1;
            double value = new[] { 1.0, 0.8, 0.6, 0.5, 0.3 }[shade];
            double sat = half ? 0.5 : 1.0;
            double c = value * sat, x = c * (1 - Math.Abs((hue / 60) % 2 - 1)), m = value - c;
            double rr, gg, bb;
            if (hue < 60) { rr = c; gg = x; bb = 0; }
            else if (hue < 120) { rr = x; gg = c; bb = 0; }
            else if (hue < 180) { rr = 0; gg = c; bb = x; }
            else if (hue < 240) { rr = 0; gg = x; bb = c; }
            else if (hue < 300) { rr = x; gg = 0; bb = c; }
            else { rr = c; gg = 0; bb = x; }
            r = (byte)Math.Round((rr + m) * 255);
            g = (byte)Math.Round((gg + m) * 255);
            b = (byte)Math.Round((bb + m) * 255);
        }

        public override bool Equals(object obj)
        {
            Color o = obj as Color;
            return o != null && o.m_method == m_method && o.m_index == m_index && o.m_red == m_red && o.m_green == m_green && o.m_blue == m_blue;
        }

        public override int GetHashCode() { return (int)m_method << 24 ^ m_red << 16 ^ m_green << 8 ^ m_blue ^ m_index; }
        public override string ToString() { return m_method == ColorMethod.ByColor ? m_red + "," + m_green + "," + m_blue : m_index.ToString(); }
    }
}
