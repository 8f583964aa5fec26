/*
 * Value type holding a width and a height as doubles, with None as (0, 0); nothing checks for
 * negative values.
 */
using Pelretec.FrameWork;
using System.Runtime.InteropServices;

namespace Pelretec.Draft.DraftCommon
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Size
    {
        /// <summary>
        /// Assignable static field, not readonly.
        /// </summary>
        public static Size None = new Size(0, 0);

        /// <summary>
        /// Height is declared first, so under sequential layout it precedes Width in memory; m_dx
        /// holds Width and m_dy holds Height.
        /// </summary>
        double m_dy;

        double m_dx;

        public Size(double dWidth, double dHeight)
        {
            m_dx = dWidth;
            m_dy = dHeight;
        }

        /// <summary>
        /// 获取或设置宽度
        /// </summary>
        public double Width
        {
            get
            {
                return m_dx;
            }
            set
            {
                m_dx = value;
            }
        }

        /// <summary>
        /// 获取或设置高度
        /// </summary>
        public double Height
        {
            get
            {
                return m_dy;
            }
            set
            {
                m_dy = value;
            }
        }
    }
}
