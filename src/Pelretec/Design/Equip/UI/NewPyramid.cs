/*
 * Dialog that reads seven sizes of a pyramid from text boxes, writes them onto the primitive held
 * in m_primitive and places it at the chosen origin. NewPrimitive decides between the negative and
 * positive pyramid classes from IsNegative. GetValue then fills the primitive and hands it to
 * PlacePrimitive. Its result is false when anything in that path throws.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建金字塔体: a pyramid (PYRA) standing on the chosen origin, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewPyramid : EquipTransBaseForm
    {
        private PelretecTextBox XbottomText;
        private PelretecTextBox YbottomText;
        private PelretecTextBox XtopText;
        private PelretecTextBox YtopText;
        private PelretecTextBox XoffsetText;
        private PelretecTextBox YoffsetText;
        private PelretecTextBox HeightText;

        public NewPyramid()
        {
            this.Name = "NewPyramid";
            this.Text = "NewPyramid";
            // Each AddSizeBox call pairs a label with a named box. The seven boxes map one-to-one
            // onto the seven pyramid properties assigned in GetValue.
            this.XbottomText = AddSizeBox("底X长度:", "XbottomText");
            this.YbottomText = AddSizeBox("底Y长度:", "YbottomText");
            this.XtopText = AddSizeBox("顶X长度:", "XtopText");
            this.YtopText = AddSizeBox("顶Y长度:", "YtopText");
            this.XoffsetText = AddSizeBox("X偏移:", "XoffsetText");
            this.YoffsetText = AddSizeBox("Y偏移:", "YoffsetText");
            this.HeightText = AddSizeBox("高度:", "HeightText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesPyramid();
            }
            return new GTDesPyramid();
        }

        protected override bool GetValue()
        {
            try
            {
                // The primitive is reached through an "as" cast to GTDesPyramid, so m_primitive is
                // expected to hold a pyramid by the time this runs.
                GTDesPyramid gTDesPyramid = this.m_primitive as GTDesPyramid;
                gTDesPyramid.Xbottom = (double)this.XbottomText.GetPelretecText();
                gTDesPyramid.Ybottom = (double)this.YbottomText.GetPelretecText();
                gTDesPyramid.Xtop = (double)this.XtopText.GetPelretecText();
                gTDesPyramid.Ytop = (double)this.YtopText.GetPelretecText();
                gTDesPyramid.Xoffset = (double)this.XoffsetText.GetPelretecText();
                gTDesPyramid.Yoffset = (double)this.YoffsetText.GetPelretecText();
                // Height is read back below for the placement offset. Example: a height of 100
                // passes 50 to PlacePrimitive.
                gTDesPyramid.Height = (double)this.HeightText.GetPelretecText();
                // The primitive's origin is its centre: it is moved half its height along Z, so the
                // chosen origin is its bottom (as NewCone).
                return PlacePrimitive(gTDesPyramid, gTDesPyramid.Height / 2.0);
            }
            catch (Exception ex)
            {
                // Any exception from reading, assigning or placing is shown as a message box and
                // turned into a false result, so none escapes GetValue.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
