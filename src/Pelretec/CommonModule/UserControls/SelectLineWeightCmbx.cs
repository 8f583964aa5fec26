/*
 * Draws a combo box whose LineWeight items each show their text label followed by a horizontal
 * black line whose pen thickness comes from the item's value. Both constructors turn on owner
 * drawing, so the framework calls OnDrawItem for each item, and the LSToLeft property sets where
 * the sample line begins.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.CommonModule.UserControls
{
    public class SelectLineWeightCmbx : ComboBox
    {
        /// <summary>
        /// Pixel offset from the item's left edge to the start of the sample line, which leaves
        /// room for the label; it is read on every draw.
        /// </summary>
        private int m_LSToLeft = 60;

        public SelectLineWeightCmbx()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.Sorted = false;
            InitializeComponent();
        }

        public SelectLineWeightCmbx(IContainer container)
        {
            // Registering with the container lets the container dispose this control along with
            // its other components.
            container.Add(this);
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.Sorted = false;
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 can arrive, for example when no item is selected, so out-of-range
            // indexes draw nothing.
            if (e.Index < 0 || e.Index >= this.Items.Count)
            {
                return;
            }

            LineWeight lw;
            if (this.Items[e.Index] is LineWeight)
            {
                lw = (LineWeight)this.Items[e.Index];
            }
            else
            {
                // Items that are not LineWeight values get no background, text or line.
                return;
            }

            // The division is on integers before the result becomes a float, so a value of 25
            // gives width 2 and any value from 0 to 9 gives 0.
            float width = (int)lw / 10;

            int whalf = (e.Bounds.Top + e.Bounds.Bottom) / 2;

            Point ptText = new Point(e.Bounds.Left, e.Bounds.Top + 2);

            // The line runs at the vertical middle of the item, from LSToLeft pixels in to 5
            // pixels before the right edge.
            Point pt0 = new Point(e.Bounds.Left + m_LSToLeft, whalf);
            Point pt1 = new Point(e.Bounds.Right - 5, whalf);

            Font f = new Font("宋体", 9);

            // The background, including the selection highlight, is painted first so the text and
            // line stay on top of it.
            e.DrawBackground();
            e.Graphics.DrawString(lw.ToString(), f, Brushes.Black, ptText);
            e.Graphics.DrawLine(new Pen(Color.Black, width), pt0, pt1);
        }

        public int LSToLeft
        {
            get { return m_LSToLeft; }
            set { m_LSToLeft = value; }
        }
    }
}
