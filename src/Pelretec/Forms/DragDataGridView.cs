using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Forms
{
    /// <summary>
    /// Grid whose rows the user reorders by dragging one with the mouse onto another (with
    /// AllowDrop set); the dragged row is moved to the place of the row it is dropped on.
    /// </summary>
    public class DragDataGridView : DataGridView
    {
        private int m_nDragRow = -1;
        private Rectangle m_dragBox = Rectangle.Empty;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_nDragRow = HitTest(e.X, e.Y).RowIndex;
            // A row is dragged only once the mouse leaves the system's drag box around the press.
            if (m_nDragRow >= 0 && !Rows[m_nDragRow].IsNewRow)
            {
                Size dragSize = SystemInformation.DragSize;
                m_dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
            }
            else
            {
                m_dragBox = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && AllowDrop
                && m_dragBox != Rectangle.Empty && !m_dragBox.Contains(e.X, e.Y))
            {
                DoDragDrop(Rows[m_nDragRow], DragDropEffects.Move);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = e.Data.GetDataPresent(typeof(DataGridViewRow)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            DataGridViewRow row = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
            Point pt = PointToClient(new Point(e.X, e.Y));
            int target = HitTest(pt.X, pt.Y).RowIndex;
            m_dragBox = Rectangle.Empty;
            if (row == null || row.DataGridView != this || target < 0 || target == row.Index || Rows[target].IsNewRow)
                return;
            Rows.Remove(row);
            Rows.Insert(target, row);
            ClearSelection();
            row.Selected = true;
        }
    }
}
