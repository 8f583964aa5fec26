namespace Pelretec.Forms
{
    /// <summary>
    ///元件改变时事件
    /// </summary>
    public delegate void ElementsChangedEventHandler(object sender, ElementsChangedEventArg e);
}
