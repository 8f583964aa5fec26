namespace Pelretec.PaintPanel.Components
{
    /// <summary>
    /// 绘图事件
    /// </summary>
    public enum DrawingOperation
    {
        /// <summary>
        /// 空事件
        /// </summary>
        eNone = 0x00,

        /// <summary>
        /// 鼠标左键单击
        /// </summary>
        eMouseLeftClick = 0x01,

        /// <summary>
        /// 鼠标右键单击
        /// </summary>
        eMouseRightClick = 0x02,                 //0000 0010

        /// <summary>
        /// 回车键按下
        /// </summary>
        eEnter = 0x04,

        /// <summary>
        /// ESC键按下
        /// </summary>
        eEsc = 0x08,

        /// <summary>
        /// 鼠标左键抬起
        /// </summary>
        LButtonUp = 0x10,

        /// <summary>
        /// 鼠标左键双击
        /// </summary>
        LButtonDbClick = 0x20,
    }
}
