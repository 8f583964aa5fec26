/*
 * Wraps a Graphics object so shapes can be drawn in the panel's own coordinate units. Each method
 * passes its points or rectangles through the panel's MMToClient before calling the matching
 * Graphics method. An instance is bound to one panel and one Graphics given at construction, and
 * it is the object GraphicComponent.OnDraw receives.
 */
using System;
using System.Drawing;
using Pelretec.PaintPanel.Components;

namespace Pelretec.PaintPanel
{
    using Graphics = System.Drawing.Graphics;
    public class PanelPaintGraphics
    {
        private PaintPanel m_Panel;

        private Graphics m_Graphic;

        public PanelPaintGraphics(PaintPanel panel, Graphics gs)
        {
            m_Panel = panel;
            m_Graphic = gs;
        }

        public void DrawArc(Pen pen, RectangleF rectF, float startAngle, float sweepAngle)
        {
            m_Graphic.DrawArc( pen, m_Panel.MMToClient(rectF), startAngle, sweepAngle );
        }

        public void DrawLine(Pen pen, PointF ptF1, PointF ptF2)
        {
            m_Graphic.DrawLine(pen, m_Panel.MMToClient(ptF1), m_Panel.MMToClient(ptF2) );
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            m_Graphic.DrawLine(pen, m_Panel.MMToClient(x1,y1), m_Panel.MMToClient(x2,y2));
        }

        public void DrawLines(Pen pen, PointF[] ptFs)
        {
            // The conversion happens in place, so after the call the caller's array holds client
            // coordinates, and drawing the same array again converts it a second time.
            for (int i = 0; i < ptFs.Length; i++)
            {
                ptFs[i] = m_Panel.MMToClient(ptFs[i]);
            }

            m_Graphic.DrawLines(pen, ptFs);
        }

        public void DrawBeziers(Pen pen, PointF[] ptFs)
        {
            // This uses the same in-place conversion as DrawLines, and the array is rewritten
            // before DrawBeziers reads it.
            for (int i = 0; i < ptFs.Length; i++)
            {
                ptFs[i] = m_Panel.MMToClient(ptFs[i]);
            }

            m_Graphic.DrawBeziers(pen, ptFs);
        }

        public void DrawEllipse(Pen pen, RectangleF rectF)
        {
            m_Graphic.DrawEllipse(pen, m_Panel.MMToClient(rectF));
        }

        public void DrawRect(Pen pen, RectangleF rectF)
        {
            rectF = m_Panel.MMToClient(rectF);

            // The converted rectangle is passed as four separate floats to the DrawRectangle
            // overload that takes single values.
            m_Graphic.DrawRectangle(pen, rectF.X, rectF.Y, rectF.Width, rectF.Height);
        }

        public void DrawString(String s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
        {
            m_Graphic.DrawString( s, font, brush,m_Panel.MMToClient(layoutRectangle), format );
        }

    }
}
