/*
 * A ComboBox that never shows its own list. Opening it posts PickColor, which closes the list and
 * shows a ColorDialog instead; an accepted colour is applied through the SelectedItem setter. The
 * control always holds exactly one item, the colour's name, so Text follows the colour. Owner
 * drawing paints that item as a swatch of the current colour instead of its name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorPicker
{
    /// <summary>
    /// 颜色选择下拉框：显示当前颜色的色块，展开时打开颜色对话框选取颜色。
    /// 选取的颜色改变时文字随之改变 (引发 TextChanged)。
    /// </summary>
    public class ColorPickerCombobox : ComboBox
    {
        /// <summary>
        /// Starts as black, a named colour, so the first item's text is "Black".
        /// </summary>
        private Color m_SelectedColor = Color.Black;

        public ColorPickerCombobox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // The single item is added and selected at construction, so Text already holds the
            // colour's name.
            this.Items.Add(GetColorName(m_SelectedColor));
            base.SelectedIndex = 0;
        }

        /// <summary>
        /// 当前选取的颜色
        /// </summary>
        public new Color SelectedItem
        {
            get { return m_SelectedColor; }
            set
            {
                m_SelectedColor = value;
                // The only item is the colour's name, so selecting it updates Text.
                this.Items.Clear();
                this.Items.Add(GetColorName(m_SelectedColor));
                base.SelectedIndex = 0;
                this.Invalidate();
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // BeginInvoke runs PickColor only after the current message has been handled, once the
            // list has opened, so PickColor can close it again.
            this.BeginInvoke(new MethodInvoker(PickColor));
        }

        private void PickColor()
        {
            this.DroppedDown = false;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = m_SelectedColor;
                dialog.FullOpen = true;
                // On Cancel the colour and its item stay as they were.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.SelectedItem = dialog.Color;
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The swatch is inset by 2 pixels on each side. For a 100×16 item, that is a 96×12
            // rectangle at (X+2, Y+2), outlined in black.
            Rectangle rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
            using (SolidBrush brush = new SolidBrush(m_SelectedColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            e.Graphics.DrawRectangle(Pens.Black, rect);
            e.DrawFocusRectangle();
        }

        private static string GetColorName(Color color)
        {
            if (color.IsNamedColor)
            {
                return color.Name;
            }
            // Colours that are not named show their RGB values, and alpha is left out. For
            // example, R=255, G=128, B=0 gives "255,128,0".
            return string.Format("{0},{1},{2}", color.R, color.G, color.B);
        }
    }
}
