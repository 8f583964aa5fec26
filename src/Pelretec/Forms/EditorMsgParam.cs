using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 属性编辑器发出的消息的名称
    /// </summary>
    public static class EditorMsgParam
    {
        /// <summary>
        /// 按编辑中的节点重画图形
        /// </summary>
        public const PelretecEnum PROPERTY_CHANGED_REDRAW = PelretecEnum.RedrawNode;

        /// <summary>
        /// 在导航树中定位编辑中的节点
        /// </summary>
        public const PelretecEnum PROPERTY_CHANGED_GOTO_NAVIGATION = PelretecEnum.Navigator;
    }
}
