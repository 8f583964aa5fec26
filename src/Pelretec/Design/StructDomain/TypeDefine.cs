namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// The numeric values are not in declaration order. Stored values must keep these numbers, so
    /// they cannot be renumbered.
    /// </summary>
    public enum PaneAlignment
    {
        Top = 2, //布置面，以每层的项面设标高为基准
        /// <summary>
        /// Centre alignment takes the midpoint between zero and the bottom value.
        /// </summary>
        Center = 5, //布置面，主视图暂不处理为(0+bottom)/2
        Bottom = 8, //布置面，按设计标高最底下的为基准
        UTop = 0, //布置面，自定义上边缘为基准
        DTop = 1, //布置面，自定义下边缘为基准
        UCenter = 3, //布置面，自定义中心上为准
        DCenter = 4, //布置面，自定义中心下为准
        UBottom = 6, //布置面，自定义下边缘为基准
        DBottom = 7, //布置面，自定义下边缘为基准


    }

    /// <summary>
    /// Distinguishes solid geometry panes from grid-line block panes.
    /// </summary>
    public enum PaneType
    {
        Normal = 0, //实体图形
        Grid = 1, //轴线图块
    }
}
