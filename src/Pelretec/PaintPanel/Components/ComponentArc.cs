/*
 * Collects arc points during rubber-band drawing. The first OnRubberStrip call stores start and
 * end. A later call with a different start appends that start once and lets a left click or Enter
 * commit. Other calls replace the last point with the new end. OnCommitted does the same
 * replacement. OnCancel clears the flag, commit mask and points so drawing can restart.
 */
using System;
using System.Drawing;

namespace Pelretec.PaintPanel.Components
{
    public class ComponentArc : GraphicComponent
    {
        public ComponentArc()
        {
            this.Name = "圆弧";
            this.OperationCommit = DrawingOperation.eNone;
            throw new Exception("ComponentArc类的两种要接口 OnDraw()和ToArray()尚未实现\n\n；使用GeDirection3d实现本类的方法，参见文件PdmaxSymbolsEditor.SymbolGraphicCompoent.cs");
        }

        /// <summary>
        /// Set once the extra start point is appended, so later calls only move the last point
        /// until OnCancel.
        /// </summary>
        bool m_bAdded;
        public override void OnRubberStrip(PointF start, PointF end)
        {
            if (this.BorderPointFs.Count == 0)
            {
                this.BorderPointFs.Add(start);
                this.BorderPointFs.Add(end);
                return;
            }

            // Example: points [A,B] and start C ≠ A give [A,B,C].
            if (this.BorderPointFs[0] != start && !m_bAdded)
            {
                this.BorderPointFs.Add(start);
                m_bAdded = true;
                this.OperationCommit = DrawingOperation.eMouseLeftClick | DrawingOperation.eEnter;
                return;
            }

            // Reached while start still equals the first point, or after the append; the last
            // point follows end.
            this.BorderPointFs.RemoveAt(BorderPointFs.Count - 1);
            this.BorderPointFs.Add(end);
        }

        public override void OnCommitted(PointF start, PointF end)
        {
            BorderPointFs.RemoveAt(this.BorderPointFs.Count - 1);
            BorderPointFs.Add(end);
        }

        public override void OnCancel()
        {
            this.m_bAdded = false;
            this.OperationCommit = DrawingOperation.eNone;
            this.BorderPointFs.Clear();
        }

        public override void OnDraw(PanelPaintGraphics gs)
        {
            throw new Exception("ComponentArc.OnDraw尚未实现");
        }

        public override PointF[] ToArray()
        {
            throw new Exception("ComponentArc.ToArray尚未实现！");
        }
    }
}
