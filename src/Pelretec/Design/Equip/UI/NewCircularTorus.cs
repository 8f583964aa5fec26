using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建圆环体: a circular torus (CTOR) about the chosen origin, swept from its X axis by the angle typed (degrees), under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewCircularTorus : EquipTransBaseForm
    {
        private PelretecTextBox RinsideText;
        private PelretecTextBox RoutsideText;
        private PelretecTextBox AngleText;

        public NewCircularTorus()
        {
            this.Name = "NewCircularTorus";
            this.Text = "NewCircularTorus";
            this.RinsideText = AddSizeBox("内半径:", "RinsideText");
            this.RoutsideText = AddSizeBox("外半径:", "RoutsideText");
            this.AngleText = AddSizeBox("角度:", "AngleText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesCircularTorus();
            }
            return new GTDesCircularTorus();
        }

        protected override bool GetValue()
        {
            try
            {
                GTDesCircularTorus gTDesCircularTorus = this.m_primitive as GTDesCircularTorus;
                gTDesCircularTorus.Rinside = (double)this.RinsideText.GetPelretecText();
                gTDesCircularTorus.Routside = (double)this.RoutsideText.GetPelretecText();
                gTDesCircularTorus.Angle = (double)this.AngleText.GetPelretecText();
                return PlacePrimitive(gTDesCircularTorus, 0.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
