/*
 * Stacks its children in a single row or column chosen by Orientation, with HorizontalOffset or
 * VerticalOffset as the gap between neighbours. Measuring walks the children forward or in
 * reverse, offers each the space still left along the stacking axis, keeps the largest cross-axis
 * size and sums the stacking-axis sizes plus gaps. Arranging starts from this panel's Point and
 * gives each child its DesiredSize along the axis and the full final size across it, so Measure
 * has to run first.
 */
using Pelretec.Graphics.GeometricModel;

using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Layout
{
    public class WrapPanel : Panel
    {
        private double m_dHorizontalOffset = 0;
        private double m_dVerticalOffset = 0;
        private Orientation m_Orientation;

        public Orientation Orientation
        {
            get
            {
                return m_Orientation;
            }
            set
            {
                m_Orientation = value;
            }
        }
        /// <summary>
        /// Gap between vertically stacked children, used both when summing heights in measure and
        /// when stepping the position in arrange; HorizontalOffset plays the same role for rows.
        /// </summary>
        public double VerticalOffset
        {
            get
            {
                return m_dVerticalOffset;
            }
            set
            {
                m_dVerticalOffset = value;
            }
        }
        public double HorizontalOffset
        {
            get
            {
                return m_dHorizontalOffset;
            }
            set
            {
                m_dHorizontalOffset = value;
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Size measure = new Size(0, 0);
            switch (Orientation)
            {
                case Orientation.TopToBottom:
                    foreach (Element child in Children)
                    {
                        // The remaining height also subtracts gaps already counted. Example:
                        // constraint 100 x 200, gap 10, children 40 x 30 then 60 x 50. The first
                        // child gets 100 x 200 and brings the height to 40, the second gets 100 x
                        // 160, and the result is 60 x 90 once the trailing gap is removed.
                        child.Measure(new Size(constraint.Width, constraint.Height - measure.Height));
                        if (measure.Width < child.DesiredSize.Width)
                        {
                            measure.Width = child.DesiredSize.Width;
                        }
                        measure.Height += (child.DesiredSize.Height + VerticalOffset);
                    }
                    // The loop adds a gap after every child, so one gap is taken back; with no
                    // children the size stays 0 x 0.
                    if (Children.Count > 0)
                    {
                        measure.Height -= VerticalOffset;
                    }
                    break;
                case Orientation.BottomToTop:
                    // Gives the same totals as TopToBottom, but the last child is measured first
                    // and so gets the most remaining height.
                    for (int i = this.Children.Count - 1; i > -1; i--)
                    {
                        Element child = Children[i];
                        child.Measure(new Size(constraint.Width, constraint.Height - measure.Height));
                        if (measure.Width < child.DesiredSize.Width)
                        {
                            measure.Width = child.DesiredSize.Width;
                        }
                        measure.Height += (child.DesiredSize.Height + VerticalOffset);
                    }
                    if (Children.Count > 0)
                    {
                        measure.Height -= VerticalOffset;
                    }
                    break;
                case Orientation.LeftToRight:
                    foreach (Element child in Children)
                    {
                        child.Measure(new Size(constraint.Width - measure.Width, constraint.Height));
                        if (measure.Height < child.DesiredSize.Height)
                        {
                            measure.Height = child.DesiredSize.Height;
                        }
                        measure.Width += (child.DesiredSize.Width + HorizontalOffset);
                    }
                    if (Children.Count > 0)
                    {
                        measure.Width -= HorizontalOffset;
                    }
                    break;
                case Orientation.RightToLeft:
                    for (int i = this.Children.Count - 1; i > -1; i--)
                    {
                        Element child = Children[i];
                        child.Measure(new Size(constraint.Width - measure.Width, constraint.Height));
                        if (measure.Height < child.DesiredSize.Height)
                        {
                            measure.Height = child.DesiredSize.Height;
                        }
                        measure.Width += (child.DesiredSize.Width + HorizontalOffset);
                    }
                    if (Children.Count > 0)
                    {
                        measure.Width -= HorizontalOffset;
                    }
                    break;
                default:
                    // An Orientation that matches no case skips the children and reports the whole
                    // constraint.
                    return constraint;
            }

            return measure;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            switch (Orientation)
            {
                case Orientation.LeftToRight:
                    Point point = Point;
                    foreach (Element child in Children)
                    {
                        child.Arrange(new Rect(point, new Size(child.DesiredSize.Width, finalSize.Height)));
                        point.X += (child.RenderSize.Width + HorizontalOffset);
                    }
                    break;
                case Orientation.RightToLeft:
                    {
                        Point endPoint = this.Point;
                        // point is the variable declared in the LeftToRight section; a switch
                        // block shares one scope, so this section assigns it before use, here at
                        // the right edge.
                        point = new Point(endPoint.X + finalSize.Width, Point.Y);
                        int iCount = this.Children.Count;
                        for (int i = iCount - 1; i > -1; i--)
                        {
                            Element child = Children[i];
                            child.Arrange(new Rect(point, new Size(child.DesiredSize.Width, finalSize.Height)));
                            // Each child is arranged with its left edge at point and then shifted
                            // left by its rendered width, so its right edge lands on point.
                            // Example: Point.X 0, width 100, last child 30 wide: the child is
                            // placed at 100, moved to 70, and point steps to 70 minus the gap.
                            child.Translation(new Vector(-child.RenderSize.Width, 0));
                            point.X -= (child.RenderSize.Width + HorizontalOffset);
                        }
                    }
                    break;
                case Orientation.TopToBottom:
                    {
                        Point startPoint = this.Point;
                        // Starts at the top edge, Point.Y plus the final height, because y grows
                        // upward from the lower-left Point.
                        point = new Point(startPoint.X, Point.Y + finalSize.Height);
                        foreach (Element child in Children)
                        {
                            child.Arrange(new Rect(point, new Size(finalSize.Width, child.DesiredSize.Height)));
                            // Shifting the child down by its own height puts its top edge on
                            // point, so the first child sits at the top.
                            child.Translation(new Vector(0, -child.RenderSize.Height));
                            point.Y -= (child.RenderSize.Height + VerticalOffset);
                        }
                    }
                    break;
                case Orientation.BottomToTop:
                    // Starts at the bottom with the last child and moves up, so the first child
                    // again ends up on top.
                    point = Point;
                    int count = Children.Count;
                    for (int i = count - 1; i > -1; i--)
                    {
                        Element child = Children[i];
                        child.Arrange(new Rect(point, new Size(finalSize.Width, child.DesiredSize.Height)));
                        point.Y += (child.RenderSize.Height + VerticalOffset);
                    }
                    break;
                default:
                    break;
            }
            // Reports the size it was given, whatever space the children used.
            return finalSize;
        }
    }
}
