using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 属性编辑器发出的消息的模块标识
    /// </summary>
    public static class EditorMsgId
    {
        /// <summary>
        /// 属性编辑器中的属性已改变
        /// </summary>
        public const PelretecEnum PROPERTY_CHANGED = PelretecEnum.ModelEditor;
    }
}
