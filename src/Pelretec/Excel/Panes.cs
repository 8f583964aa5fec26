namespace Pelretec.Excel
{
    /// <summary>
    /// 工作表选项中的窗格（Panes节点，含各Pane）
    /// </summary>
    public class Panes : Tag
    {
    }
}
