using System.Drawing;

namespace Pelretec.CommonModule.UserControls
{
    /// <summary>
    /// 颜色
    /// </summary>
    public class PenColor
    {
        /// <summary>
        /// 颜色名称
        /// </summary>
        private string m_Name;

        /// <summary>
        /// 颜色
        /// </summary>
        private Color m_Color;
        /// <summary>
        /// 实例化颜色类
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="R">R参数</param>
        /// <param name="G">G参数</param>
        /// <param name="B">B参数</param>
        public PenColor(string name, int R, int G, int B)
        {
            // The RGB values are appended to the given name, so ("Red", 255, 0, 0) becomes
            // "Red(255,0,0)". Color.FromArgb throws if any component is outside 0–255, and alpha
            // is always 255.
            m_Name = name + "(" + R + "," + G + "," + B + ")";
            m_Color = Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// 实例化颜色类
        /// </summary>
        /// <param name="R">R参数</param>
        /// <param name="G">G参数</param>
        /// <param name="B">B参数</param>
        public PenColor(int R, int G, int B)
        {
            m_Name = "RGB(" + R + "," + G + "," + B + ")";
            m_Color = Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// 实例化颜色类
        /// </summary>
        /// <param name="color">颜色类</param>
        public PenColor(Color color)
        {
            // The name shows only R, G and B, but the colour keeps the alpha of the argument.
            m_Name = "RGB(" + color.R + "," + color.G + "," + color.B + ")";
            m_Color = color;
        }

        /// <summary>
        /// 颜色名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            // Setting Name does not change Color, and setting Color does not change Name.
            set { m_Name = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
