/*
 * Lets the standard Windows Forms colour picker edit and preview the model Color. EditValue and
 * PaintValue build a System.Drawing.Color from the red, green and blue bytes and hand it to
 * ColorEditor. EditValue then turns the picked colour back into a model Color, and values that are
 * not a model Color go to the base editor unchanged.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using Pelretec.Graphics.GeometricModel;
using drawing = System.Drawing;

namespace Pelretec.Converters
{
    public class ColorEditer : System.Drawing.Design.ColorEditor
    {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Color color = value as Color;

            if (color == null)
            {
                return base.EditValue(context, provider, value);
            }

            drawing.Color drawColor = drawing.Color.FromArgb(color.Red, color.Green, color.Blue);

            drawColor = (drawing.Color)base.EditValue(context, provider, drawColor);

           
            // The picker's alpha is dropped and the original ColorMethod is kept, so editing
            // changes only the three channels.
            return new Color(drawColor.R, drawColor.G, drawColor.B, color.ColorMethod);
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            Color color = e.Value as Color;

            if (color != null)
            {
                drawing.Color drawColor = drawing.Color.FromArgb(color.Red, color.Green, color.Blue);

                PaintValueEventArgs newArge = new PaintValueEventArgs(e.Context, drawColor, e.Graphics, e.Bounds);

                base.PaintValue(newArge);
            }
            else
            {
                base.PaintValue(e);
            }
        }
    }
}
