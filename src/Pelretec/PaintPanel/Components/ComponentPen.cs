/*
 * Records a freehand path: every rubber-strip update appends the mouse position, seeded with the
 * start point on the first call, commit adds the final point, and all are drawn as one connected
 * line.
 */
using System.Drawing;

namespace Pelretec.PaintPanel.Components
{
    public class ComponentPen : GraphicComponent
    {
        public ComponentPen()
        {
            Name = "画笔";
        }
		public override void OnDraw(PanelPaintGraphics gs)
		{
            Pen p = new Pen(Color.Black);
            gs.DrawLines(p, BorderPointFs.ToArray());
            p.Dispose();
		}
		public override void OnRubberStrip(PointF start, PointF end)
		{
            if (BorderPointFs.Count == 0)
                BorderPointFs.Add(new PointF(start.X, start.Y));
            BorderPointFs.Add(new PointF(end.X, end.Y));
		}
		public override void OnCommitted(PointF start, PointF end)
		{
            BorderPointFs.Add(end);
		}
    }
}
