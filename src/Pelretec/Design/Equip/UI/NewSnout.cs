using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建偏心圆台: a snout (SNOU) standing on the chosen origin, its top offset by the distances typed, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewSnout : EquipTransBaseForm
    {
        private PelretecTextBox DtopText;
        private PelretecTextBox DbottomText;
        private PelretecTextBox XoffsetText;
        private PelretecTextBox YoffsetText;
        private PelretecTextBox HeightText;

        public NewSnout()
        {
            this.Name = "NewSnout";
            this.Text = "NewSnout";
            this.DtopText = AddSizeBox("上底直径:", "DtopText");
            this.DbottomText = AddSizeBox("下底直径:", "DbottomText");
            this.XoffsetText = AddSizeBox("X偏移:", "XoffsetText");
            this.YoffsetText = AddSizeBox("Y偏移:", "YoffsetText");
            this.HeightText = AddSizeBox("高度:", "HeightText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesSnout();
            }
            return new GTDesSnout();
        }

        protected override bool GetValue()
        {
            try
            {
                GTDesSnout gTDesSnout = this.m_primitive as GTDesSnout;
                gTDesSnout.Dtop = (double)this.DtopText.GetPelretecText();
                gTDesSnout.Dbottom = (double)this.DbottomText.GetPelretecText();
                gTDesSnout.Xoffset = (double)this.XoffsetText.GetPelretecText();
                gTDesSnout.Yoffset = (double)this.YoffsetText.GetPelretecText();
                gTDesSnout.Height = (double)this.HeightText.GetPelretecText();
                // The primitive's origin is its centre: it is moved half its height along Z, so the
                // chosen origin is its bottom (as NewCone).
                return PlacePrimitive(gTDesSnout, gTDesSnout.Height / 2.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
