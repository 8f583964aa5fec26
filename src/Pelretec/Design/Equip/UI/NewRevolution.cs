using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建旋转体: a revolution (REVO) at the chosen origin swept by the angle typed (degrees); its profile is the loops and vertices made under it afterwards, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// The kind made is the handler's "Child" (the negative handler hands a negative revolution).
    /// </summary>
    public class NewRevolution : EquipTransBaseForm
    {
        private PelretecTextBox AngleText;

        public NewRevolution()
        {
            this.Name = "NewRevolution";
            this.Text = "NewRevolution";
            this.AngleText = AddSizeBox("角度:", "AngleText");
        }

        protected override bool GetValue()
        {
            try
            {
                DesRevolution desRevolution = this.m_primitive as DesRevolution;
                desRevolution.Angle = (double)this.AngleText.GetPelretecText();
                return PlacePrimitive(desRevolution, 0.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
