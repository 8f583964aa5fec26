/*
 * Dialog that builds a rectangular torus from four typed values: inner radius, outer radius,
 * height and angle. NewPrimitive chooses the negative or positive torus class from IsNegative.
 * GetValue reads the four entries onto the primitive held in m_primitive and places it without a Z
 * shift.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建方形环体: a rectangular torus (RTOR) about the chosen origin, swept from its X axis by the angle typed (degrees), under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewRectanglarTorus : EquipTransBaseForm
    {
        private PelretecTextBox RinsideText;
        private PelretecTextBox RoutsideText;
        private PelretecTextBox HeightText;
        private PelretecTextBox AngleText;

        public NewRectanglarTorus()
        {
            this.Name = "NewRectanglarTorus";
            this.Text = "NewRectanglarTorus";
            this.RinsideText = AddSizeBox("内半径:", "RinsideText");
            this.RoutsideText = AddSizeBox("外半径:", "RoutsideText");
            this.HeightText = AddSizeBox("高度:", "HeightText");
            this.AngleText = AddSizeBox("角度:", "AngleText");
        }

        /// <summary>
        /// Called by the base form to create the object whose fields GetValue later fills.
        /// </summary>
        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesRectangularTorus();
            }
            return new GTDesRectangularTorus();
        }

        protected override bool GetValue()
        {
            try
            {
                // The primitive comes from NewPrimitive, so it is one of the two torus classes
                // chosen there.
                GTDesRectangularTorus gTDesRectangularTorus = this.m_primitive as GTDesRectangularTorus;
                gTDesRectangularTorus.Rinside = (double)this.RinsideText.GetPelretecText();
                gTDesRectangularTorus.Routside = (double)this.RoutsideText.GetPelretecText();
                gTDesRectangularTorus.Height = (double)this.HeightText.GetPelretecText();
                gTDesRectangularTorus.Angle = (double)this.AngleText.GetPelretecText();
                // Offset 0.0 keeps the torus origin on the chosen origin.
                return PlacePrimitive(gTDesRectangularTorus, 0.0);
            }
            catch (Exception ex)
            {
                // Any exception while reading the four entries or placing the torus is shown, and
                // GetValue returns false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
