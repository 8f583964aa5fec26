using Pelretec.Design.DesignTransaction;
using Pelretec.FrameWork;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// Dialog that creates an equipment (EQUI, 设备) under or beside the reference node, with the
    /// name typed in: the site dialog under its own title.
    /// </summary>
    public class NewEquipment : SiteForm
    {
        public NewEquipment(string strType, NodeObject refNode)
            : base(strType, refNode)
        {
            this.Name = "NewEquipment";
            this.Text = "创建设备";
        }
    }
}
