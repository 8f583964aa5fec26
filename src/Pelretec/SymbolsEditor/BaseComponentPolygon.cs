/*
 * Regular-polygon tool. It reuses the circle's capture and drawing, and overrides ToArray so
 * OnDraw strokes Spliter vertices on the circle through the clicked point instead of the
 * circumference.
 */
using System;
using System.Drawing;
using Pelretec.PaintPanel.Components;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 符号的正多边形：圆心与一个顶点定出外接圆，Spliter 为边数。
    /// </summary>
    class BaseComponentPolygon : BaseComponentCircle
    {
        private int m_nSpliter = 3;
        public int Spliter
        {
            get { return m_nSpliter; }
        }

        /// <summary>
        /// Sets the side count that the next ToArray call uses.
        /// </summary>
        public void SetSpliter(int nSpliter)
        {
            m_nSpliter = nSpliter;
        }

        /// <summary>
        /// 从所点的顶点起的 Spliter 个顶点，最后回到第一个顶点使多边形闭合。
        /// </summary>
        public override PointF[] ToArray()
        {
            // Needs both the centre and the clicked vertex, which OnDraw checks before it calls
            // this.
            PointF ptfCenter = BorderPointFs[0];
            float fDX = BorderPointFs[1].X - ptfCenter.X;
            float fDY = BorderPointFs[1].Y - ptfCenter.Y;
            double dR = Math.Sqrt(fDX * fDX + fDY * fDY);
            double dStart = Math.Atan2(fDY, fDX);
            // Atan2 returns values in (−π, π], and adding a full turn maps the start into [0, 2π).
            // Example: a vertex straight along −Y from the centre gives −π/2, which is stored as
            // 3π/2.
            if (dStart < 0)
            {
                dStart += Math.PI * 2;
            }
            return ComponentCircle.ToArray(ptfCenter, dR, (uint)m_nSpliter, dStart, Math.PI * 2);
        }
    }
}
