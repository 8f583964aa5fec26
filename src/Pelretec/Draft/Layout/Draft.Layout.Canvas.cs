/*
 * Places child elements by offsets from the panel's edges. Each static setter stores an offset and
 * ORs in a DependProperty flag naming the edge. MeasureOverride widens the desired size to cover
 * offsets lying outside the panel, and ArrangeOverride turns the flagged offsets into a position
 * relative to the panel's Point. Vertical positions count from the edge that Bottom measures, so a
 * Top offset is converted using the panel's Height.
 */
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Layout
{
    /// <summary>
    /// 布局画布。
    /// </summary>
    public class Canvas : Panel
    {
        public static double GetBottom(Element element)
        {
            return element.Bottom;
        }

        public static double GetTop(Element element)
        {
            return element.Top;
        }
        public static double GetLeft(Element element)
        {
            return element.Left;
        }

        public static double GetRight(Element element)
        {
            return element.Right;
        }


        public static void SetLeft(Element element, double length)
        {
            // Flags are only ever added, never cleared, so an element given both Left and Right
            // keeps both, and ArrangeOverride then uses Left; Bottom likewise wins over Top.
            element.DependProperty |= DependProperty.Left;
            element.Left = length;
        }

        public static void SetRight(Element element, double length)
        {
            element.DependProperty |= DependProperty.Right;
            element.Right = length;
        }

        public static void SetBottom(Element element, double length)
        {
            element.DependProperty |= DependProperty.Bottom;
            element.Bottom = length;
        }

        public static void SetTop(Element element, double length)
        {
            element.DependProperty |= DependProperty.Top;
            element.Top = length;
        }
        /// <summary>
        /// 测量期望大小。
        /// </summary>
        /// <param name="constraint">约束大小。</param>
        /// <returns>期望大小。</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Bounds start at 0..Width and 0..Height, so the result is never smaller than the
            // panel; children can only enlarge it.
            double minx = 0;
            double maxx = Width;
            double miny = 0;
            double maxy = Height;
            double tempValue = 0;
            foreach (Element element in Children)
            {
                // Each child is measured against the panel's Width and Height, not the constraint,
                // and the DesiredSize it gets here is what ArrangeOverride later uses.
                element.Measure(new Size(Width, Height));

                tempValue = GetLeft(element);
                if (tempValue < minx)
                {
                    minx = tempValue;
                }
                // Example: with Width 100, one child with Left -10 and Right 120 gives a desired
                // width of 120 - (-10) = 130.
                tempValue = GetRight(element);
                if (tempValue > maxx)
                {
                    maxx = tempValue;
                }
                tempValue = GetBottom(element);
                if (tempValue < miny)
                {
                    miny = tempValue;
                }
                tempValue = GetTop(element);
                if (tempValue > maxy)
                {
                    maxy = tempValue;
                }
            }
            return new Size(maxx - minx, maxy - miny);
        }
        /// <summary>
        /// 安排区域
        /// </summary>
        /// <param name="arrangeSize">给定的区域大小。</param>
        /// <returns>区域大小。</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (Element element in Children)
            {
                // A child with no edge flag is placed at offset 0,0 from Point.
                double top = 0;
                double left = 0;
                DependProperty dependProperty = element.DependProperty;
                if ((dependProperty & DependProperty.Bottom) == DependProperty.Bottom)
                {
                    top = GetBottom(element);
                }
                else if ((dependProperty & DependProperty.Top) == DependProperty.Top)
                {
                    // Example: Height 297, Top 10 and a desired height of 20 give 297 - 10 - 20 =
                    // 267.
                    top = Height - GetTop(element) - element.DesiredSize.Height;
                }
                if ((dependProperty & DependProperty.Left) == DependProperty.Left)
                {
                    left = GetLeft(element);
                }
                else if ((dependProperty & DependProperty.Right) == DependProperty.Right)
                {
                    // Likewise Width 420, Right 15 and a desired width of 100 give a left offset
                    // of 305.
                    left = Width - GetRight(element) - element.DesiredSize.Width;
                }
                element.Arrange(new Rect(new Point(Point.X + left , Point.Y + top), element.DesiredSize));
            }
            // The given size is returned unchanged, whatever the children occupy.
            return arrangeSize;
        }
    }
}
