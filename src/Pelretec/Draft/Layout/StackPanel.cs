namespace Pelretec.Draft.Layout
{
    /// <summary>
    /// Stacks its children in one column (Orientation.Vertical, top to bottom) or one row
    /// (Orientation.Horizontal, left to right), VerticalOffset / HorizontalOffset apart: the
    /// stacking of WrapPanel, whose directions these names stand for.
    /// </summary>
    public class StackPanel : WrapPanel
    {
    }
}
