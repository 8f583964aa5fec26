namespace Pelretec.PaintPanel
{
    /// <summary>
    /// 显示面板中的内容绘制回调
    /// </summary>
    /// <param name="g">绘制工具集合</param>
    public delegate void dDrawContent(PanelPaintGraphics g);

    /// <summary>
    /// 提交图形组件时的回调
    /// </summary>
    /// <param name="obj">提交入库的组件</param>
    public delegate void dDrawingCommitted(Pelretec.PaintPanel.Components.GraphicComponent obj );

    /// <summary>
    /// 鼠标移动时的回调，回调返回鼠标当前所在位置
    /// </summary>
    public delegate void dPosChanged(float x, float y);

    /// <summary>
    /// 消息传递接口，如鼠标在坐标像素管理器上移动，会将当前所在位置
    /// 以字符串形式回给用户
    /// </summary>
    public delegate void dStringMessage(string strInformation);
}
