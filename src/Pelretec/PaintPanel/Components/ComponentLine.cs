/*
 * Builds a polyline: a rubber end point follows the mouse, a new start point is appended only when
 * it differs from the last point, Enter or a left click commits and Esc cancels.
 */
using System.Drawing;

namespace Pelretec.PaintPanel.Components
{
    public class ComponentLine : GraphicComponent
    {
        public ComponentLine()
        {
            Name = "多义线";
            OperationCommit = DrawingOperation.eEnter|DrawingOperation.eMouseLeftClick;
            OperationCancel = DrawingOperation.eEsc;
        }
		public override void OnDraw(PanelPaintGraphics gs)
		{
            Pen p = new Pen(Color.Black);
            gs.DrawLines(p, BorderPointFs.ToArray());
            p.Dispose();
		}
		public override void OnRubberStrip(PointF start, PointF end)
		{
            if (BorderPointFs.Count >= 2)
                BorderPointFs.RemoveAt(BorderPointFs.Count - 1);
            if (BorderPointFs.Count == 0)
                BorderPointFs.Add(new PointF(start.X, start.Y));
            else if (BorderPointFs[BorderPointFs.Count - 1] != start)
                BorderPointFs.Add(new PointF(start.X, start.Y));
            BorderPointFs.Add(new PointF(end.X, end.Y));
		}
		public override void OnCommitted(PointF start, PointF end)
		{
            // Drops the trailing rubber point but never goes below two points; e.g. [A,B,C]
            // becomes [A,B].
            if(BorderPointFs.Count > 2)
                BorderPointFs.RemoveAt(BorderPointFs.Count - 1);
		}
   }
}
