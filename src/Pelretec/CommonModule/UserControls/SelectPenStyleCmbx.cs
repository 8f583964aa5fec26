/*
 * Provides a pen-style picker: an owner-drawn combo box whose rows each show a style name on the
 * first text row and a black sample line at mid-height built from that style's dash pattern.
 * Callers set PenStyles and fill Items in the same order, because drawing finds the style by item
 * index; OnDrawItem lays out each row and hands the line segment to DrawPenStyle.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelretec.CommonModule.UserControls
{
    public class SelectPenStyleCmbx : System.Windows.Forms.ComboBox
    {
        public SelectPenStyleCmbx()
        {
            // Owner drawing routes item painting through OnDrawItem; without it the control would
            // paint only the item text.
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            // Leaving Items unsorted keeps each item index matched to the same index in PenStyles.
            this.Sorted = false;
            this.InitializeComponent();
        }

        public SelectPenStyleCmbx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Sorted = false;
            this.InitializeComponent();
        }

        #region 使用容器生成的代码
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region 属性
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            // Skips rows with no matching style, such as index -1 when nothing is selected, or
            // items past the end of PenStyles.
            if (m_PenStyles == null || e.Index < 0
                || e.Index >= this.Items.Count || m_PenStyles.Count - 1 < e.Index)
                return;
            int nCenter = 0;
            Point pStart = new Point();
            Point pLineStart = new Point();
            Point pEnd = new Point();
            Font r = null;

            Rectangle tempRec = e.Bounds;
            nCenter = (tempRec.Top + e.Bounds.Bottom) / 2;
            pStart = new Point(e.Bounds.Left, e.Bounds.Top + 2);
            // The sample starts LSToLeft pixels from the row's left edge, which leaves room for
            // the name, and ends 5 pixels short of the right edge.
            pLineStart = new Point(e.Bounds.Left + m_LSToLeft, nCenter);
            pEnd = new Point(e.Bounds.Right - 5, nCenter);
            r = new System.Drawing.Font("宋体", 9);
            e.DrawBackground();
            e.Graphics.DrawString(m_PenStyles[e.Index].Name
                , r, Brushes.Black, pStart);
            DrawPenStyle(e, pLineStart, pEnd, m_PenStyles[e.Index].Style);
        }

        /// <summary>
        /// Draws dashes along one row. Each dash length comes in turn from style, with a 5-pixel
        /// gap after each, and the array repeats until the end point is reached. With start x 65,
        /// end x 95 and style {10, 3}, the dashes are 65-75 and 80-83, then two overlapping dashes
        /// 88-95 and 93-95, both cut at the end point.
        /// </summary>
        private void DrawPenStyle(System.Windows.Forms.DrawItemEventArgs e, Point pStart, Point pEnd, int[] style)
        {
            Pen p = new System.Drawing.Pen(System.Drawing.Brushes.Black, 2);
            int nStart = pStart.X;
            int nX = pStart.Y;
            while (nStart < pEnd.X)
            {
                for (int nIndex = 0; nIndex < style.Length && nStart < pEnd.X;
                    nStart += 5, nIndex++)
                {
                    // A dash that would pass the end is drawn only up to the end point; nStart
                    // does not move here, so only the 5-pixel step advances it.
                    if (nStart + style[nIndex] > pEnd.X)
                    {
                        e.Graphics.DrawLine(p,
                            new Point(nStart, nX), pEnd);
                        continue;
                    }
                    else
                    {
                        e.Graphics.DrawLine(p,
                                new Point(nStart, nX),
                                new Point((nStart = nStart + style[nIndex]), nX));
                    }
                }
            }
        }
        public int LSToLeft
        {
            get { return m_LSToLeft; }
            set { m_LSToLeft = value; }
        }
        public List<PenStyle> PenStyles
        {
            get { return m_PenStyles; }
            set { m_PenStyles = value; }
        }
        #endregion

        #region 私有变量
        private int m_LSToLeft = 65;
        private List<PenStyle> m_PenStyles = null;
        #endregion
    }
}
