/*
 * Point-marker tool: each left click commits a point, and OnDraw marks only the last point in
 * BorderPointFs with a circle outline of radius RadiusDrawing, using the configured colour and
 * dash style.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Pelretec.PaintPanel;
using Pelretec.PaintPanel.Components;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 符号的点(起点、终点、手柄点、辅助点)：只保留最后一次点击，画成半径为 RadiusDrawing 的圆。
    /// </summary>
    class BaseComponentPoints : ComponentPoint
    {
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

        /// <summary>
        /// Radius of the marker in panel units. The default of 10 gives a 20 by 20 circle.
        /// </summary>
        private int m_nRadiusDrawing = 10;
        public int RadiusDrawing
        {
            get { return m_nRadiusDrawing; }
            set { m_nRadiusDrawing = value; }
        }

        public BaseComponentPoints()
        {
            // 单击即提交这个点
            this.OperationCommit = DrawingOperation.eMouseLeftClick;
        }

        public override void OnDraw(PanelPaintGraphics gs)
        {
            if (BorderPointFs.Count == 0)
            {
                return;
            }
            // Only the most recent point is drawn, so earlier entries in the list never show.
            PointF ptf = BorderPointFs[BorderPointFs.Count - 1];
            // This pen constructor gives a width of one, so the marker does not follow any pen
            // width.
            Pen pen = new Pen(m_PenColor);
            pen.DashStyle = m_PenDashStyle;
            // 与 MainForm 画已存的点一样：左上角为 (X - r, Y + r)，边长 2r
            gs.DrawEllipse(pen, new RectangleF(ptf.X - m_nRadiusDrawing, ptf.Y + m_nRadiusDrawing, m_nRadiusDrawing * 2f, m_nRadiusDrawing * 2f));
            pen.Dispose();
        }
    }
}
