namespace Pelretec.Excel
{
    /// <summary>
    /// 工作表选项中的页面设置（PageSetup节点：Layout、Header、Footer、PageMargins）
    /// </summary>
    public class PageSetup : Tag
    {
    }
}
