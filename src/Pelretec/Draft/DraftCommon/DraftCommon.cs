namespace Pelretec.Draft.DraftCommon
{
    using Pelretec.Draft.Specification;

    /// <summary>
    /// Stretch is the only member with no match in the Excel AlignType enum.
    /// </summary>
    public enum HorizontalAligment
    {
        Left,
        Center,
        Right,
        Stretch
    }

    /// <summary>
    /// This Orientation is separate from Pelretec.Excel.Orientation, so both namespaces together need
    /// the type name qualified.
    /// </summary>
    public enum Orientation
    {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop,
        /// <summary>
        /// StackPanel's names (as the layout files and 021 write them) for the same directions.
        /// </summary>
        Vertical = TopToBottom,
        Horizontal = LeftToRight
    }

    public enum PaperType
    {
        A0,
        A1,
        A2,
        A3,
        A4,
        Other
    }

    public enum VerticalAligment
    {
        Top,
        Middle,
        Bottom,
        Stretch
    }
}
