using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建圆柱体: a cylinder (CYLI) standing on the chosen origin along the chosen Z, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewCylinder : EquipTransBaseForm
    {
        private PelretecTextBox DiameterText;
        private PelretecTextBox HeightText;

        public NewCylinder()
        {
            this.Name = "NewCylinder";
            this.Text = "NewCylinder";
            this.selectWCSControl_PrimiveWCS.OnlyNeedZ = true;
            this.DiameterText = AddSizeBox("直径:", "DiameterText");
            this.HeightText = AddSizeBox("高度:", "HeightText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesCylinder();
            }
            return new GTDesCylinder();
        }

        protected override bool GetValue()
        {
            try
            {
                GTDesCylinder gTDesCylinder = this.m_primitive as GTDesCylinder;
                gTDesCylinder.Diameter = (double)this.DiameterText.GetPelretecText();
                gTDesCylinder.Height = (double)this.HeightText.GetPelretecText();
                // The primitive's origin is its centre: it is moved half its height along Z, so the
                // chosen origin is its bottom (as NewCone).
                return PlacePrimitive(gTDesCylinder, gTDesCylinder.Height / 2.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
