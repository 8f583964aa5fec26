/*
 * Value type pairing a Point with a Size; the constructor stores both as given, with no check on
 * the size.
 */
using Pelretec.FrameWork;
using System.Runtime.InteropServices;

namespace Pelretec.Draft.DraftCommon
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public Rect(Point point,Size size)
        {
            m_Point = point;
            m_Size = size;
        }

        Point m_Point;
        /// <summary>
        /// Returns a copy, so one coordinate is changed by assigning a whole new Point.
        /// </summary>
        public Point Point
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        Size m_Size;
        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
    }
}
