/*
 * Defines the editor's stage values, the kinds of editable symbol parts, and the interface each
 * editable part implements. Through that interface a part reports its kind and produces a copy of
 * itself as a paint-panel graphic component.
 */
namespace Pelretec.SymbolsEditor
{
    #region 编辑阶段
    /// <summary>
    /// Values run from 0 to 13 without gaps; stages 4 to 10 each name one part being edited, and 11
    /// to 13 a shape type.
    /// </summary>
    internal enum EditorStatus
    {
        // 无符号编辑
        eNone				    = 0,
        // 初始化符号编辑
        eEditorStart	        = 1,
        // 符号文件加载成功
        eSymbolFileLoaded	    = 2,
        // 启动符号编辑
        eSymbolEditingBegin  = 3,
        // 编辑起点
        eSymbolEditingPtStart	= 4,
        // 编辑终点
        eSymbolEditingPtEnd		= 5,
        // 编辑主轴
        eSymbolEditingPtSp		= 6,
        // 编辑辅助点
        eSymbolEditingPtTp		= 7,
        // 编辑边界线
        eSymbolEditingBorder	= 8,
        // 编辑线圈线
        eSymbolEditingInsulation	= 9,
        // 编辑跟踪线
        eSymbolEditingTracing	= 10,
        // 编辑折线类型
        eSymbolEditingTypePloyline = 11,
        // 编辑圆弧类型
        eSymbolEditingTypeArc = 12,
        // 编辑圆类型
        eSymbolEditingTypeCricle = 13,
    }
    #endregion

    #region 符号编辑 - 编辑项判断
    // 编辑项的类型枚举
    public enum ComponentType
    {
        // 未知类型
        eNone = 0,
        // 起点
        eStart = 1,
        // 终点
        eEnd = 2,
        // 定位点
        eSpindle = 3,
        // 辅助点
        eTappingPoints = 4,
        // 边界线
        eBorder = 5,
        // 线圈线
        eInsulation = 6,
        // 跟踪线
        eTracing = 7,
    }

    // 编辑项状态设置接口
    internal interface ISymbolComponent
    {
        // 编辑项类型
        ComponentType Type();
        /// <summary>
        /// Returns the copy as a GraphicComponent rather than as ISymbolComponent, so callers get
        /// an object they can use on the paint panel directly.
        /// </summary>
        Pelretec.PaintPanel.Components.GraphicComponent Clone();
    }
    #endregion
}
