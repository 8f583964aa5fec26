using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Dialog that creates a ZONE (区域) under or beside the reference node, with the name typed in:
    /// the site dialog under its own title.
    /// </summary>
    public class ZoneForm : SiteForm
    {
        public ZoneForm(string strType, NodeObject refNode)
            : base(strType, refNode)
        {
            this.Name = "ZoneForm";
            this.Text = "创建区域";
        }
    }
}
