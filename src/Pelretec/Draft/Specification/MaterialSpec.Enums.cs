/*
 * Defines the option sets of a material specification for drawing and reporting: units,
 * dimensioning styles, CAD layers, end types and plan options. Most members take implicit values
 * from zero upward in declared order. A few enums set explicit numbers that work as bit fields,
 * where members combine by bitwise OR and range members span whole bit groups. Only PlanType
 * carries the Flags attribute.
 */
namespace Pelretec.Draft.Specification
{
    using System;

    public enum AngleUnitType
    {
        Radian,
        AngleWithDecimal,
        AngleWithMinuteSecond
    }

    public enum BoreShowAtReduceAndBranchHead
    {
        EnableShow,
        ForbidShow
    }

    public enum BoreShowForTeeOrCross
    {
        CombinedShow,
        SeparateShow,
        ForbidShow
    }

    public enum BranchEndTagType
    {
        OnlyDimensionElevation,
        DimensionPosition,
        NotDimension
    }

    public enum CadLayer
    {
        Default,
        Backing,
        Pipes,
        Fittings,
        Welds,
        Dim,
        SkewDim,
        Tag,
        Equipment,
        Struct,
        EquipPosDim,
        Gridlines,
        FilterTube,
        LocatePcom,
        PipeN,
        Primary,
        pos
    }

    /// <summary>
    /// Each value except AllCategory is a single bit, and AllCategory 7 equals Fabrication |
    /// Erection | Offshore, that is 1 | 2 | 4.
    /// </summary>
    public enum Category
    {
        AllCategory = 7,
        Erection = 2,
        Fabrication = 1,
        Offshore = 4
    }

    public enum DimensionDirection
    {
        AlongSide,
        OppsiteSide
    }

    public enum DimensionLayer
    {
        InnerLayer,
        MiddleLayer,
        OuterLayer,
        SkewLayer
    }

    /// <summary>
    /// Several names share one value: ExcludeGasket, Off, NotShowAllowance and
    /// MessageOnlyForValveAndInstrument are all 0. Converting such a value back to text may give
    /// any of its names.
    /// </summary>
    public enum DimensionType
    {
        AcrossBranch = 3,
        /// <summary>
        /// AcrossBranchAndToValveCenterline 7 is Overall 3 | ToValveCenterline 4, and
        /// StopAtBranchAndToValveCenterline 5 is StopAtBranch 1 | 4.
        /// </summary>
        AcrossBranchAndToValveCenterline = 7,
        /// <summary>
        /// Range members act as masks over one bit group. MainDimRange 0x7 covers the low three
        /// bits, GasketRange 0x30 covers IncludeGasket 0x10 and SeparateGasket 0x20, and
        /// AllowanceRange 0x40 equals ShowAllowance.
        /// </summary>
        AllowanceRange = 0x40,
        BaseString = 1,
        Composite = 5,
        ExcludeGasket = 0,
        FullString = 3,
        GasketRange = 0x30,
        IncludeGasket = 0x10,
        MainDimRange = 0x7,
        MessageOnlyForValveAndInstrument = 0,
        NormalForValveAndInstrument = 0x1000,
        NotShowAllowance = 0,
        ShowAllowance = 0x40,
        ShowButNotDim = 5,
        SeparateGasket = 0x20,
        StopAtBranch = 1,
        StopAtBranchAndToValveCenterline = 5,
        Off = 0,
        String = 1,
        Overall = 3,
        ToValveCenterline = 4,
        /// <summary>
        /// The one flag that adds the valve and instrument centreline to an overall dimension
        /// (IsoDimensionLayerSpec); Overall with it is AcrossBranchAndToValveCenterline.
        /// </summary>
        DimValveAndInstrumentToCenterlineForOverall = ToValveCenterline,
        /// <summary>
        /// ValveAndInstrumentRange 0x3000 covers NormalForValveAndInstrument 0x1000 and the next
        /// bit, 0x2000, which no member here names.
        /// </summary>
        ValveAndInstrumentRange = 0x3000
    }

    public enum ElbowDimensionType
    {
        CombineTubeWithBend,
        SeparateTubeFromBend,
        NoDimensionBend
    }

    /// <summary>
    /// NormalDimAndNormalElevation is 0, so it is the value of any field of this type that is left
    /// unset.
    /// </summary>
    public enum ElevationDimType
    {
        NoDimAndNormalElevation = 1,
        NormalDimAndNormalElevation = 0,
        NormalDimWithoutElevation = 2
    }

    /// <summary>
    /// Each end type is one bit, so a set of them fits in one value. AllEndType 0xff is all eight
    /// bits, 1 through 0x80 ORed together, and NoEndType 0 is the empty set.
    /// </summary>
    public enum EndType
    {
        AllEndType = 0xff,
        ButtWeld = 1,
        Compression = 4,
        Flange = 2,
        Hygienic = 0x20,
        NoEndType = 0,
        Plain = 8,
        Screwed = 0x10,
        SocketWeld = 0x40,
        WFlange = 0x80
    }

    /// <summary>
    /// Angle, Ratio and Pencentage take 0, 1 and 2, while Metric and SuppressFallingLineIndic jump
    /// to 5 and 6, so 3 and 4 have no name.
    /// </summary>
    public enum FallIndicator
    {
        Angle,
        Ratio,
        Pencentage,
        Metric = 5,
        SuppressFallingLineIndic = 6
    }

    public enum FlangeDimensionType
    {
        CombineTubeWithFlange,
        SeparateTubeFlange,
        NotDimensionFlange
    }

    public enum IsoType
    {
        eCommon,
        ePIPE_Branch
    }

    public enum LengthUnitType
    {
        NotSet,
        mm,
        m,
        inch
    }

    public enum LinearWeightUnit
    {
        kg_m,
        g_mm
    }

    public enum MaterialStatisticType
    {
        ForbidStatistic,
        NotStatistic,
        OnlyTubeStatistic,
        NormalStatic,
        OnlyNozzleBoltNotStatistic
    }

    public enum MaterialTableShowType
    {
        FromBottomToTop,
        FromTopToBottom
    }

    public enum NorthArrowType
    {
        ArrowWithN,
        ArrowWithAxis
    }

    public enum OtherComponentDimensionType
    {
        NormalDimensionType,
        NotDimensionType
    }

    /// <summary>
    /// Neither member is 0, so the default value of this type matches no name.
    /// </summary>
    public enum PlanDimensionType
    {
        eDimenCenterPos = 1,
        eDimenNozzle = 2
    }

    public enum PlanElevationTypes
    {
        eTop,
        eCenterLine,
        eBottom,
        eWP
    }

    /// <summary>
    /// ePipeOverall 6 is ePipeLocation 2 | eOverall 4, so HasFlag(ePipeOverall) is true only when
    /// both of those bits are set.
    /// </summary>
    [Flags]
    public enum PlanType
    {
        eEquipLocation = 1,
        ePipeLocation = 2,
        eOverall = 4,
        ePipeOverall = 6,
        Nuclear = 8
    }

    public enum SkewDimensionShow
    {
        Full3d,
        Fall2d,
        Forbid
    }

    public enum StringOverTableBorder
    {
        NotHandle,
        CompressStringWidthScale,
        OverWidthNewLine
    }

    public enum TeeDimensionType
    {
        SeparateTee,
        DimensionTeeCenter,
        NoDimensionTee
    }

    public enum TubeSegmentTag
    {
        EnableShow,
        ForbidShow
    }

    public enum UnitType
    {
        MetricUnits,
        ImperialUnits
    }

    public enum WeightUnit
    {
        kg,
        g
    }
}
