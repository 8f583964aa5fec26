/*
 * Provides an owner-drawn combo box for picking a line weight. The constructor turns on fixed
 * owner drawing and fills the list. InitializeLineWeightItems rebuilds the items from the
 * ShowByLayer flag, and OnDrawItem paints each item as a sample line with its millimetre label.
 * SelectedLineWeight reads and writes the choice as a LineWeight value. Changing ShowByLayer does
 * not refill the list, so the change shows only after the items are rebuilt.
 */
using System;
using System.Windows.Forms;
using Pelretec.Graphics.Interface.DatabaseServices;
using System.Drawing;

namespace Pelretec
{
    public class LineWeightSelectionComboBox : ComboBox
    {
        /// <summary>
        /// Read only by InitializeLineWeightItems. The constructor fills the list while this is
        /// still false, so ByLayer appears only after the flag is set and the items are rebuilt.
        /// </summary>
        private bool m_bShowByLayer = false;
        public bool ShowByLayer
        {
            get
            {
                return m_bShowByLayer;
            }
            set
            {
                m_bShowByLayer = value;
            }
        }

        public LineWeightSelectionComboBox() : base()
        {
            // Set the DrawMode to DrawMode.OwnerDrawFixed. 
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Sorting stays off so the items keep the order in which they are added, thinnest
            // first with Custom last.
            this.Sorted = false;
            InitializeLineWeightItems();
        }

        public void InitializeLineWeightItems()
        {
            // Clearing first lets the method be called again without duplicating items, for
            // example after ShowByLayer changes.
            this.Items.Clear();
            if (m_bShowByLayer)
            {
                this.Items.Add(LineWeight.ByLayer);
            }
            this.Items.Add(LineWeight.LineWeight005);
            this.Items.Add(LineWeight.LineWeight009);
            this.Items.Add(LineWeight.LineWeight013);
            this.Items.Add(LineWeight.LineWeight015);
            this.Items.Add(LineWeight.LineWeight018);
            this.Items.Add(LineWeight.LineWeight020);
            this.Items.Add(LineWeight.LineWeight025);
            this.Items.Add(LineWeight.LineWeight030);
            this.Items.Add(LineWeight.LineWeight035);
            this.Items.Add(LineWeight.LineWeight040);
            this.Items.Add(LineWeight.LineWeight050);
            this.Items.Add(LineWeight.LineWeight053);
            this.Items.Add(LineWeight.LineWeight060);
            this.Items.Add(LineWeight.LineWeight070);
            this.Items.Add(LineWeight.LineWeight080);
            this.Items.Add(LineWeight.LineWeight090);
            this.Items.Add(LineWeight.LineWeight100);
            this.Items.Add(LineWeight.LineWeight106);
            this.Items.Add(LineWeight.LineWeight120);
            this.Items.Add(LineWeight.LineWeight140);
            this.Items.Add(LineWeight.LineWeight158);
            this.Items.Add(LineWeight.LineWeight200);
            this.Items.Add(LineWeight.LineWeight200);
            this.Items.Add(LineWeight.Custom);
        }

        
        /// <summary>
        /// The getter returns Undefined when nothing is selected. The setter selects a value that
        /// is in the list. Any other value maps to the Custom item, except ByBlock, ByLayer and
        /// Undefined, which leave the selection unchanged when they are not in the list.
        /// </summary>
        public LineWeight  SelectedLineWeight
        {
            get
            {
                if (this.SelectedItem != null)
                {
                    // The cast relies on every item being a LineWeight, which
                    // InitializeLineWeightItems ensures.
                    return (LineWeight)this.SelectedItem;
                }

                return LineWeight.Undefined;

            }
            set
            {
                if (Items.Contains(value))
                {
                    this.SelectedItem = value;

                }
                else
                {

                    if (value != LineWeight.ByBlock)
                    {
                        if ( value != LineWeight.ByLayer )
                        {
                            if (value != LineWeight.Undefined)
                            {
                                this.SelectedItem = LineWeight.Custom;
                            }
                        }
                    }

                 
                }

             
            }
        }

        

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            
            // Skips index -1, which WinForms can pass when no item is selected.
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                // ByLayer and Custom keep this default, so they are drawn with a 0.6-pixel pen
                // (0.1 times 6).
                double fLineWeight = 0.1;

                LineWeight LW = (LineWeight)this.Items[e.Index];
                System.Drawing.Rectangle rectLineWeight = new Rectangle();
                string str = string.Empty;
                if (LW == LineWeight.ByLayer )
                {
                    str = "ByLayer";
                }
                else if (LW == LineWeight.Custom)
                {
                    str = "自定义线宽";
                }
                else
                {
                     // The value is the weight in hundredths of a millimetre (the enum gives a
                     // weight more than one name, so its name is not read), e.g. 25 gives "025",
                     // which divides to 0.25.
                     str = ((int)LW).ToString("000");

                    fLineWeight = (double.Parse(str) / 100);
                    // Left-aligned in four characters with two decimals, so 0.25 gives "0.25 mm"
                    // and 0.05 gives "0.05 mm".
                    str = string.Format("{0, -4:0.00}", fLineWeight) + " mm";
                }

                int nTextWidth = 50;
                int nEdge = 8;
                //背景
                e.DrawBackground();
 
                //文字
                StringFormat drawFormat = new StringFormat();
                drawFormat.LineAlignment = System.Drawing.StringAlignment.Center;

                // The label takes the rightmost 50 pixels of the item and is centred vertically.
                rectLineWeight = new Rectangle(e.Bounds.Right - nTextWidth, e.Bounds.Y, nTextWidth, e.Bounds.Height);
                e.Graphics.DrawString(str, this.Font, Brushes.Black, rectLineWeight, drawFormat);
                drawFormat.Dispose();

               
 
                //线条
                rectLineWeight = new Rectangle(e.Bounds.Left + nEdge, e.Bounds.Y, e.Bounds.Width - nEdge*2 - nTextWidth, e.Bounds.Height);
                // The line runs from 8 pixels in from the left edge to 8 pixels before the label.
                // The pen is six pixels wide per millimetre, so 0.25 mm draws 1.5 pixels wide.
                Pen redPen = new Pen(Brushes.Black, ((float)(fLineWeight*6)));
                // Drawn horizontally through the vertical middle of the item bounds.
                e.Graphics.DrawLine(redPen, rectLineWeight.Left, (rectLineWeight.Top + rectLineWeight.Bottom) / 2, rectLineWeight.Right, (rectLineWeight.Top + rectLineWeight.Bottom) / 2);
                redPen.Dispose();
 
             
                // The focus rectangle is drawn last so it lies over the background, label and
                // line.
                if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                {
                    e.DrawFocusRectangle();
                }
                
            }
        }
    }
}
