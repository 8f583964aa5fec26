using Pelretec.FrameWork;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建子设备: a sub-equipment (SUBE) with the name typed in, at the chosen coordinate system,
    /// under or beside the selected node (EquipTransBaseForm).
    /// </summary>
    public class NewSubEquipment : EquipTransBaseForm
    {
        public NewSubEquipment()
        {
            this.Name = "NewSubEquipment";
            this.Text = "创建子设备";
            this.button_ok.Location = new System.Drawing.Point(12, 160);
            this.button_quit.Location = new System.Drawing.Point(80, 160);
            this.button_apply.Location = new System.Drawing.Point(148, 160);
            this.ClientSize = new System.Drawing.Size(this.selectWCSControl_PrimiveWCS.Right + 12, 195);
        }

        protected override NodeObject NewPrimitive()
        {
            return new SubEquipment();
        }

        protected override bool GetValue()
        {
            return PlacePrimitive(this.m_primitive as SubEquipment, 0.0);
        }
    }
}
