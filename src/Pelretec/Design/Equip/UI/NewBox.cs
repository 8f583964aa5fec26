/*
 * Dialog that builds a box from three typed lengths. The constructor adds one size box per axis.
 * When the base form asks, NewPrimitive picks the negative or positive box class from IsNegative.
 * GetValue then copies the typed lengths onto the primitive the base form holds in m_primitive and
 * places it.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建盒子体: a box (BOX) centred on the chosen origin, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewBox : EquipTransBaseForm
    {
        private PelretecTextBox XlengthText;
        private PelretecTextBox YlengthText;
        private PelretecTextBox ZlengthText;

        public NewBox()
        {
            this.Name = "NewBox";
            this.Text = "NewBox";
            this.XlengthText = AddSizeBox("X长度:", "XlengthText");
            this.YlengthText = AddSizeBox("Y长度:", "YlengthText");
            this.ZlengthText = AddSizeBox("Z长度:", "ZlengthText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesBox();
            }
            return new GTDesBox();
        }

        protected override bool GetValue()
        {
            try
            {
                GTDesBox gTDesBox = this.m_primitive as GTDesBox;
                gTDesBox.Xlength = (double)this.XlengthText.GetPelretecText();
                gTDesBox.Ylength = (double)this.YlengthText.GetPelretecText();
                gTDesBox.Zlength = (double)this.ZlengthText.GetPelretecText();
                // Offset 0.0 leaves the box unshifted along Z, so its centre stays on the chosen
                // origin rather than its bottom.
                return PlacePrimitive(gTDesBox, 0.0);
            }
            catch (Exception ex)
            {
                // Any exception while reading the three entries or placing the box is shown, and
                // GetValue returns false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
