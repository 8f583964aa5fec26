/*
 * Turns two opposite corners into a closed five-point outline, rebuilt from scratch on each
 * rubber-strip update and on commit, and draws it as connected lines.
 */
using System.Drawing;

namespace Pelretec.PaintPanel.Components
{
    public class ComponentRect : GraphicComponent
    {
        public ComponentRect()
        {
            Name = "矩形";
        }
		public override void OnDraw(PanelPaintGraphics gs)
		{
            Pen p = new Pen(Color.Black);
            gs.DrawLines(p, BorderPointFs.ToArray());
            p.Dispose();
		}
		public override void OnRubberStrip(PointF start, PointF end)
		{
            OnCommitted(start, end);
		}
		public override void OnCommitted(PointF start, PointF end)
		{
            BorderPointFs.Clear();
            // Example: start (1,2) and end (4,6) give (1,2), (4,2), (4,6), (1,6) and back to
            // (1,2).
            BorderPointFs.Add(new PointF(start.X, start.Y));
            BorderPointFs.Add(new PointF(end.X, start.Y));
            BorderPointFs.Add(new PointF(end.X, end.Y));
            BorderPointFs.Add(new PointF(start.X, end.Y));
            BorderPointFs.Add(new PointF(start.X, start.Y));
		}
    }
}
