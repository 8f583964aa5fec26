/*
 * Polyline tool for the symbol editor: ComponentLine supplies the point capture, and OnDraw
 * strokes the captured points with the pen settings held here.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Pelretec.PaintPanel;
using Pelretec.PaintPanel.Components;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 符号的折线：ComponentLine 的取点方式，用给定的画笔画出。
    /// </summary>
    class BaseComponentPloyline : ComponentLine
    {
        private int m_nPenWidth = 1;
        public int PenWidth
        {
            get { return m_nPenWidth; }
            set { m_nPenWidth = value; }
        }

        private Color m_PenColor = Color.Black;
        public Color PenColor
        {
            get { return m_PenColor; }
            set { m_PenColor = value; }
        }

        private DashStyle m_PenDashStyle = DashStyle.Solid;
        public DashStyle PenDashStyle
        {
            get { return m_PenDashStyle; }
            set { m_PenDashStyle = value; }
        }

        public override void OnDraw(PanelPaintGraphics gs)
        {
            // A single point has no segment to draw, so nothing is stroked until there are two.
            if (BorderPointFs.Count < 2)
            {
                return;
            }
            Pen pen = new Pen(m_PenColor, m_nPenWidth);
            pen.DashStyle = m_PenDashStyle;
            // The stored points are drawn as they are, unlike the arc and the circle, which draw
            // whatever their ToArray returns.
            gs.DrawLines(pen, BorderPointFs.ToArray());
            pen.Dispose();
        }
    }
}
