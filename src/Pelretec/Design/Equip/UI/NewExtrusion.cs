using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建拉伸体: an extrusion (EXTR) of the height typed at the chosen origin; its profile is the loops and vertices made under it afterwards, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// The kind made is the handler's "Child" (the negative handler hands a negative extrusion).
    /// </summary>
    public class NewExtrusion : EquipTransBaseForm
    {
        private PelretecTextBox HeightText;

        public NewExtrusion()
        {
            this.Name = "NewExtrusion";
            this.Text = "NewExtrusion";
            this.HeightText = AddSizeBox("高度:", "HeightText");
        }

        protected override bool GetValue()
        {
            try
            {
                DesExtrusion desExtrusion = this.m_primitive as DesExtrusion;
                desExtrusion.Height = (double)this.HeightText.GetPelretecText();
                return PlacePrimitive(desExtrusion, 0.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
