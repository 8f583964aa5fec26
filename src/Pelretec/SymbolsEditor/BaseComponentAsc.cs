/*
 * Builds a three-point arc by rubber-banding on the paint panel. BorderPointFs holds the start
 * point, then the point on the arc, then a last point that follows the cursor. OnRubberStrip grows
 * that list, and m_bAdded records that the middle point is fixed and switches commit to click or
 * Enter. OnCommitted sets the final point and OnCancel resets all of it. ToArray turns the points
 * into a polyline along the circle through them, and OnDraw strokes that polyline with the
 * configured pen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pelretec.PaintPanel;
using Pelretec.PaintPanel.Components;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 三点确定一段圆弧：起点、弧上一点、终点。取点方式同 ComponentArc：第一次拖动给出起点和
    /// 跟随光标的点，再从别处开始的拖动加入弧上一点，之后最后一点跟随光标，单击或回车提交。
    /// </summary>
    class BaseComponentAsc : GraphicComponent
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

        /// <summary>
        /// 1毫米的显示倍数
        /// </summary>
        public int OneOfMMMuliShowFactor
        {
            // Fixed at 4. ToArray divides CutoffNearDistance by it, so the default of 20 gives a
            // cutoff of 5 units.
            get { return 4; }
        }

        // 终点与起点靠近到这个距离以内时不成弧
        private float m_fCutoffNearDistance = 20f;
        public float CutoffNearDistance
        {
            get { return m_fCutoffNearDistance; }
            set { m_fCutoffNearDistance = value; }
        }

        private int m_nPercentPolylinePointSpace = 2;
        public int PercentPolylinePointSpace
        {
            get { return m_nPercentPolylinePointSpace; }
            set { m_nPercentPolylinePointSpace = value; }
        }

        // 圆弧离散时每步的角度(度)
        private int m_nPercentDegreeCalAccuracy = 10;
        public int PercentDegreeCalAccuracy
        {
            get { return m_nPercentDegreeCalAccuracy; }
            set { m_nPercentDegreeCalAccuracy = value; }
        }

        private int m_nPercentRadiiLineSpace = 2;
        public int PercentRadiiLineSpace
        {
            get { return m_nPercentRadiiLineSpace; }
            set { m_nPercentRadiiLineSpace = value; }
        }

        /// <summary>
        /// Set once the second drag has fixed the point on the arc. After that, every drag only
        /// moves the last point. Only OnCancel clears it.
        /// </summary>
        private bool m_bAdded;

        public BaseComponentAsc()
        {
            this.Name = "圆弧";
            // Nothing can commit until the arc has its middle point.
            this.OperationCommit = DrawingOperation.eNone;
        }

        public override void OnRubberStrip(PointF start, PointF end)
        {
            // First drag: the start point and a cursor point, so the list holds two points.
            if (this.BorderPointFs.Count == 0)
            {
                this.BorderPointFs.Add(start);
                this.BorderPointFs.Add(end);
                return;
            }
            // A drag that starts away from the start point while the middle point is not yet fixed
            // counts as the second drag. The previous cursor point is replaced by that drag's
            // start.
            if (this.BorderPointFs[0] != start && !m_bAdded)
            {
                // 第二次拖动：弧上一点固定在拖动的起点
                this.BorderPointFs[this.BorderPointFs.Count - 1] = start;
                this.BorderPointFs.Add(end);
                m_bAdded = true;
                this.OperationCommit = DrawingOperation.eMouseLeftClick | DrawingOperation.eEnter;
                return;
            }
            // Otherwise only the last point is replaced, so it follows the cursor. Continuing the
            // first drag from the same start keeps the start fixed.
            this.BorderPointFs.RemoveAt(BorderPointFs.Count - 1);
            this.BorderPointFs.Add(end);
        }

        public override void OnCommitted(PointF start, PointF end)
        {
            // On commit, the last point becomes the commit position, by the same replace-last rule
            // used while rubber-banding.
            BorderPointFs.RemoveAt(this.BorderPointFs.Count - 1);
            BorderPointFs.Add(end);
        }

        public override void OnCancel()
        {
            // Clearing the flag and the commit mode returns the component to its first-drag state.
            this.m_bAdded = false;
            this.OperationCommit = DrawingOperation.eNone;
            this.BorderPointFs.Clear();
        }

        public override void OnDraw(PanelPaintGraphics gs)
        {
            if (BorderPointFs.Count < 2)
            {
                return;
            }
            // A new pen is made for each draw and disposed right after. DrawLines gets the arc
            // polyline, or the raw points while fewer than three exist.
            Pen pen = new Pen(m_PenColor, m_nPenWidth);
            pen.DashStyle = m_PenDashStyle;
            gs.DrawLines(pen, ToArray());
            pen.Dispose();
        }

        /// <summary>
        /// 过三点的圆弧，从起点经弧上一点到终点，每 PercentDegreeCalAccuracy 度一点。
        /// 三点共线、不足三点或终点离起点不到 CutoffNearDistance/OneOfMMMuliShowFactor 毫米时给出折线。
        /// </summary>
        public override PointF[] ToArray()
        {
            // During the first drag there are two points, and they are returned as a straight
            // segment.
            if (BorderPointFs.Count < 3)
            {
                return BorderPointFs.ToArray();
            }
            PointF p1 = BorderPointFs[0];
            PointF p2 = BorderPointFs[1];
            PointF p3 = BorderPointFs[BorderPointFs.Count - 1];
            // Example: the default 20 divided by 4 gives 5. An end point within 5 units of the
            // start returns the three points as a polyline, not an almost-full circle.
            double dNear = m_fCutoffNearDistance / OneOfMMMuliShowFactor;
            // d is twice the signed area of the triangle of the three points. Zero means they are
            // collinear and no circle passes through them. d is also the divisor for the centre.
            double d = 2.0 * (p1.X * (p2.Y - p3.Y) + p2.X * (p3.Y - p1.Y) + p3.X * (p1.Y - p2.Y));
            if (Math.Abs(d) < 1e-9 || Distance(p1, p3) < dNear)
            {
                return new PointF[] { p1, p2, p3 };
            }
            double s1 = p1.X * p1.X + p1.Y * p1.Y;
            double s2 = p2.X * p2.X + p2.Y * p2.Y;
            double s3 = p3.X * p3.X + p3.Y * p3.Y;
            // Circumcentre example for (0,0), (1,1), (2,0). d = 2(0·1 + 1·0 + 2·(−1)) = −4 and s =
            // 0, 2, 4. Then cx = (0 + 2·0 + 4·(0−1))/−4 = 1 and cy = (0 + 2·(0−2) + 4·(1−0))/−4 =
            // 0, giving centre (1,0) and r = 1.
            double cx = (s1 * (p2.Y - p3.Y) + s2 * (p3.Y - p1.Y) + s3 * (p1.Y - p2.Y)) / d;
            double cy = (s1 * (p3.X - p2.X) + s2 * (p1.X - p3.X) + s3 * (p2.X - p1.X)) / d;
            double r = Math.Sqrt((p1.X - cx) * (p1.X - cx) + (p1.Y - cy) * (p1.Y - cy));
            double a1 = Math.Atan2(p1.Y - cy, p1.X - cx);
            double a2 = Math.Atan2(p2.Y - cy, p2.X - cx);
            double a3 = Math.Atan2(p3.Y - cy, p3.X - cx);
            // 逆时针从 a1 到 a3 的角度；弧上一点不在其中时改走顺时针
            double sweep = Normalize(a3 - a1);
            // Continuing the example: a1 = π, a2 = π/2 and a3 = 0. The counter-clockwise sweep
            // from π to 0 is π, but the middle point lies 3π/2 along, beyond it. So the sweep
            // becomes π − 2π = −π and runs clockwise through (1,1).
            if (Normalize(a2 - a1) > sweep)
            {
                sweep = sweep - Math.PI * 2;
            }
            // The step is at least one degree, so a zero or negative setting cannot stall the
            // loop.
            double step = Math.Max(1, m_nPercentDegreeCalAccuracy) * Math.PI / 180.0;
            // n is at least 1, and the loop emits n + 1 points, so the polyline starts at the
            // start point and ends at the angle of the end point.
            int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / step));
            List<PointF> list = new List<PointF>();
            for (int i = 0; i <= n; i++)
            {
                double a = a1 + sweep * i / n;
                list.Add(new PointF((float)(cx + r * Math.Cos(a)), (float)(cy + r * Math.Sin(a))));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Brings an angle into the range [0, 2π) by adding or removing whole turns.
        /// </summary>
        private static double Normalize(double a)
        {
            while (a < 0) a += Math.PI * 2;
            while (a >= Math.PI * 2) a -= Math.PI * 2;
            return a;
        }

        private static double Distance(PointF a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }
    }
}
