/*
 * Holds one point, replaced by the latest end position on each rubber-strip update or commit, and
 * draws it as a 0.5-sized ellipse.
 */
using System.Drawing;

namespace Pelretec.PaintPanel.Components
{
    public class ComponentPoint : GraphicComponent
    {
        public ComponentPoint()
        {
            Name = "点";
        }
		public override void OnDraw(PanelPaintGraphics gs)
		{
            Pen p = new Pen(Color.Black);
            // Reads the last point, so at least one update must come before drawing.
            PointF ptf = BorderPointFs[BorderPointFs.Count - 1];
            gs.DrawEllipse(p, new RectangleF(ptf.X - 0.25f, ptf.Y + 0.25F, 0.5f, 0.5f));
            p.Dispose();
		}
		public override void OnRubberStrip(PointF start, PointF end)
		{
            BorderPointFs.Clear();
            BorderPointFs.Add(new PointF(end.X, end.Y));
		}
		public override void OnCommitted(PointF start, PointF end)
		{
            BorderPointFs.Clear();
            BorderPointFs.Add(end);
		}
    }
}
