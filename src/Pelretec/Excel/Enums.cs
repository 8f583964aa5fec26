/*
 * Defines the option sets for spreadsheet cell alignment, borders, data types, fonts, filters,
 * fill patterns and page orientation. Every member takes its implicit value from zero upward in
 * declared order.
 */
namespace Pelretec.Excel
{
    using System;

    /// <summary>
    /// AlignType mixes horizontal and vertical choices in one list, running from Automatic 0 to
    /// JustifyDistributed 10.
    /// </summary>
    public enum AlignType
    {
        Automatic,
        Top,
        Left,
        Center,
        Right,
        Bottom,
        Fill,
        Justify,
        CenterAcrossSelection,
        Distributed,
        JustifyDistributed
    }

    /// <summary>
    /// None is 0, so a default BorderPosition names no edge.
    /// </summary>
    public enum BorderPosition
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        DiagonalLeft,
        DiagonalRight
    }

    public enum DataType
    {
        Number,
        DateTime,
        Boolean,
        String,
        Error
    }

    public enum Family
    {
        Automatic,
        Decorative,
        Modern,
        Roman,
        Script,
        Swiss
    }

    public enum FilterType
    {
        All,
        Blanks,
        NonBlanks,
        Top,
        TopPercent,
        Bottom,
        BottomPercent,
        Custom
    }

    public enum LineStyle
    {
        None,
        Continuous,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        SlantDashDot,
        Double
    }

    /// <summary>
    /// Comparison operators run from Equals 0 to LessThanOrEqual 5 in declared order.
    /// </summary>
    public enum Operator
    {
        Equals,
        DoesNotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }

    /// <summary>
    /// Separate from Pelretec.Draft.DraftCommon.Orientation, which has the same name.
    /// </summary>
    public enum Orientation
    {
        Portrait,
        Landscape
    }

    /// <summary>
    /// None is 0 and Solid is 1, with the gray, stripe and cross fills following in order, so
    /// inserting a member shifts every later value.
    /// </summary>
    public enum Pattern
    {
        None,
        Solid,
        Gray75,
        Gray50,
        Gray25,
        Gray125,
        Gray0625,
        HorzStripe,
        VertStripe,
        ReverseDiagStripe,
        DiagStripe,
        DiagCross,
        ThickDiagCross,
        ThinHorzStripe,
        ThinVertStripe,
        ThinReverseDiagStripe,
        ThinDiagStripe,
        ThinHorzCross,
        ThinDiagCross
    }

    /// <summary>
    /// RightToLeft comes first and so is 0, the value of any field of this type that is left unset.
    /// </summary>
    public enum ReadOrder
    {
        RightToLeft,
        LeftToRight,
        Context
    }

    public enum UnderlineType
    {
        None,
        Single,
        Double,
        SingleAccounting,
        DoubleAccounting
    }

    public enum VerticalAlign
    {
        None,
        Subscript,
        Superscript
    }
}
