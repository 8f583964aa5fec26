/*
 * Builds a dish primitive from three size boxes. NewPrimitive picks the negative or positive dish
 * by IsNegative. GetValue copies the boxes into that primitive and places it at the chosen
 * coordinate system with no shift along Z.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建圆盘: a dish (DISH) whose base lies on the chosen origin, rising along the chosen Z, under or beside the selected node (EquipTransBaseForm, as NewCone).
    /// IsNegative makes the negative kind.
    /// </summary>
    public class NewDish : EquipTransBaseForm
    {
        private PelretecTextBox DiameterText;
        private PelretecTextBox HeightText;
        private PelretecTextBox RadiusText;

        public NewDish()
        {
            this.Name = "NewDish";
            this.Text = "NewDish";
            this.selectWCSControl_PrimiveWCS.OnlyNeedZ = true;
            // AddSizeBox stacks each box 24 pixels below the one before, so this call order gives
            // the rows from top to bottom: diameter, height, radius.
            this.DiameterText = AddSizeBox("直径:", "DiameterText");
            this.HeightText = AddSizeBox("高度:", "HeightText");
            this.RadiusText = AddSizeBox("圆角半径:", "RadiusText");
        }

        protected override NodeObject NewPrimitive()
        {
            if (base.IsNegative)
            {
                return new GTNDesDish();
            }
            return new GTDesDish();
        }

        protected override bool GetValue()
        {
            try
            {
                GTDesDish gTDesDish = this.m_primitive as GTDesDish;
                gTDesDish.Diameter = (double)this.DiameterText.GetPelretecText();
                gTDesDish.Height = (double)this.HeightText.GetPelretecText();
                gTDesDish.Radius = (double)this.RadiusText.GetPelretecText();
                // A shift of 0 keeps the chosen origin, unlike NewCylinder's half-height shift.
                return PlacePrimitive(gTDesDish, 0.0);
            }
            catch (Exception ex)
            {
                // Any failure reading or placing is shown here; false stops Apply creating the
                // dish.
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
