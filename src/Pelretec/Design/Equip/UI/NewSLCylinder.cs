using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建斜面圆柱(Sloped Cylinder): a sloped cylinder (SLCY) standing on the chosen origin, its top and bottom sheared by the angles typed (degrees), under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewSLCylinder : EquipTransBaseForm
    {
        private PelretecTextBox DiameterText;
        private PelretecTextBox HeightText;
        private PelretecTextBox XtshearText;
        private PelretecTextBox YtshearText;
        private PelretecTextBox XbshearText;
        private PelretecTextBox YbshearText;

        public NewSLCylinder()
        {
            this.Name = "NewSLCylinder";
            this.Text = "NewSLCylinder";
            this.DiameterText = AddSizeBox("直径:", "DiameterText");
            this.HeightText = AddSizeBox("高度:", "HeightText");
            this.XtshearText = AddSizeBox("顶X倾角:", "XtshearText");
            this.YtshearText = AddSizeBox("顶Y倾角:", "YtshearText");
            this.XbshearText = AddSizeBox("底X倾角:", "XbshearText");
            this.YbshearText = AddSizeBox("底Y倾角:", "YbshearText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesSLCylinder();
            }
            return new GTDesSLCylinder();
        }

        protected override bool GetValue()
        {
            try
            {
                GTDesSLCylinder gTDesSLCylinder = this.m_primitive as GTDesSLCylinder;
                gTDesSLCylinder.Diameter = (double)this.DiameterText.GetPelretecText();
                gTDesSLCylinder.Height = (double)this.HeightText.GetPelretecText();
                gTDesSLCylinder.Xtshear = (double)this.XtshearText.GetPelretecText();
                gTDesSLCylinder.Ytshear = (double)this.YtshearText.GetPelretecText();
                gTDesSLCylinder.Xbshear = (double)this.XbshearText.GetPelretecText();
                gTDesSLCylinder.Ybshear = (double)this.YbshearText.GetPelretecText();
                // The primitive's origin is its centre: it is moved half its height along Z, so the
                // chosen origin is its bottom (as NewCone).
                return PlacePrimitive(gTDesSLCylinder, gTDesSLCylinder.Height / 2.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
