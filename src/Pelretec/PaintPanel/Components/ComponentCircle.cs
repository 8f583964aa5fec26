/*
 * Keeps a circle as its centre plus one rim point, updated live while the mouse moves, draws the
 * radius line and the circle from them, and turns the circle or any arc into a list of points.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Pelretec.PaintPanel.Components
{
	/// <summary>
	/// ComponentCircle 绘制出圆，主要包括两点，起始点，和半径上的一个点。
	/// </summary>
    public class ComponentCircle : GraphicComponent
    {
        public ComponentCircle()
        {
            Name = "圆";
        }
		/// <summary>
		/// The first call stores the centre and the rim point; later calls replace only the rim
		/// point, so the centre stays where drawing began.
		/// </summary>
		public override void OnRubberStrip(PointF start, PointF end)
		{
            if (BorderPointFs.Count == 0)
            {
                BorderPointFs.Add(start);
                BorderPointFs.Add(end);
            }
            else
            {
                BorderPointFs.RemoveAt(BorderPointFs.Count - 1);
                BorderPointFs.Add(end);
            }
		}
		public override void OnCommitted(PointF start, PointF end)
		{
            BorderPointFs.RemoveAt(BorderPointFs.Count - 1);
            BorderPointFs.Add(end);
		}
		public override void OnDraw(PanelPaintGraphics gs)
		{
            if (BorderPointFs.Count == 2)
            {
                PointF ptfCenter = BorderPointFs[0];
                // Example: centre (10,10) and rim (13,14) give dX 3, dY 4 and radius 5.
                float fDX = BorderPointFs[1].X - ptfCenter.X;
                float fDY = BorderPointFs[1].Y - ptfCenter.Y;
                float fR = (float)Math.Pow(fDX*fDX + fDY*fDY, 0.5);// 计算出了圆的半径：
                Pen p = new Pen(Color.Black);
                gs.DrawLine(p, ptfCenter, BorderPointFs[1]);
                gs.DrawEllipse(p, new RectangleF(ptfCenter.X - fR, ptfCenter.Y + fR, fR * 2, fR * 2));

                p.Dispose();
            }
		}
		public override PointF[] ToArray()
		{
            PointF ptfCenter = BorderPointFs[0];
            float fDX = BorderPointFs[1].X - ptfCenter.X;
            float fDY = BorderPointFs[1].Y - ptfCenter.Y;
            float fR = (float)Math.Pow(fDX*fDX + fDY*fDY, 0.5);// 计算出了圆的半径：
			return ToArray(ptfCenter, fR, 36, 0, Math.PI*2);
		}
		/// <summary>
		/// Angles are radians, stepping down by 2π/nCount from startAngle to startAngle -
		/// sweepAngle; nCount sets the spacing per full turn, not the number of points.
		/// </summary>
		public static PointF[] ToArray(PointF origion, double radii, uint nCount, double startAngle, double sweepAngle)
		{
			if (nCount == 0 || radii < 0 || startAngle < 0 || sweepAngle < 0)
				throw new Exception("ComponentCircle.ToArray(): 参数非法，请仔细查看该函数的使用说明！");
			List<PointF> pFs = new List<PointF>();
			double fStart = startAngle;
			double fEnd = startAngle - sweepAngle;
			double fStep = 2*Math.PI/nCount;
			while (fStart >= fEnd)
			{
				PointF pF = new PointF();
				pF.X = (float)(radii*Math.Cos(fStart) + origion.X);
				pF.Y = (float)(radii*Math.Sin(fStart) + origion.Y);
				pFs.Add(pF);
				// If the next step would pass the end angle, the angle snaps to it so the last
				// point lies there; ToArray() above thus runs from 0 to about -2π and closes the
				// ring.
				if (fStart > fEnd && fStart - fStep < fEnd)
				{ // 小于但是不足以减一个最小单位
					fStart = fEnd;
					continue;
				}
				fStart -= fStep;
			}

			return pFs.ToArray();
		}
    }
}
