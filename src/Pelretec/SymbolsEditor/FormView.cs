/*
 * Recycle-bin window. AddDelete stores copies of symbols before their graphics are erased, and the
 * list box shows them. The Recover button raises OnRecoverSymbol with the selected copy so the
 * subscriber can restore it. Clear empties the list, and a close by the user only hides the
 * window, so its contents stay between showings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Draft.Symbol;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 回收站：擦除前的符号图形备份，可恢复到正在编辑的同一符号(按 OldSKey)。
    /// </summary>
    public class FormView : Form
    {
        private Settings m_Settings;
        /// <summary>
        /// Holds the backup Symbol objects themselves, and each one is shown through its ToString.
        /// </summary>
        private ListBox m_listBoxSymbols;
        private Button m_btnRecover;
        private Button m_btnClear;

        // 从备份中恢复数据
        public event RecoverSymbol OnRecoverSymbol;

        public FormView(Settings setting)
        {
            m_Settings = setting;

            m_listBoxSymbols = new ListBox();
            m_listBoxSymbols.Dock = DockStyle.Fill;
            m_btnRecover = new Button();
            m_btnRecover.Text = "恢复";
            m_btnRecover.Dock = DockStyle.Bottom;
            m_btnRecover.Click += new EventHandler(m_btnRecover_Click);
            m_btnClear = new Button();
            m_btnClear.Text = "清空";
            m_btnClear.Dock = DockStyle.Bottom;
            m_btnClear.Click += new EventHandler(m_btnClear_Click);

            this.Controls.Add(m_listBoxSymbols);
            this.Controls.Add(m_btnClear);
            // Both buttons dock to the bottom. Recover is added last, so it docks first at the
            // very bottom, with Clear above it.
            this.Controls.Add(m_btnRecover);
            this.Text = "回收站";
            this.ClientSize = new Size(240, 300);
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(FormView_FormClosing);
        }

        /// <summary>
        /// 备份符号：符号的图形与点在擦除时就地清空，所以备份要有自己的列表。
        /// </summary>
        public void AddDelete(Symbol symbol)
        {
            if (symbol == null)
            {
                return;
            }
            Symbol backup = symbol.Clone();
            // Each inner list is copied as well as the outer one, so erasing the symbol's lists in
            // place does not empty the backup's.
            backup.ListBorders = CopyLists(symbol.ListBorders);
            backup.ListInsulations = CopyLists(symbol.ListInsulations);
            backup.ListTracings = CopyLists(symbol.ListTracings);
            // Tapping points get a new linked list in the same order.
            backup.TappingPoints = new LinkedList<GePoint3d>(symbol.TappingPoints);
            m_listBoxSymbols.Items.Add(backup);
        }

        public void Clear()
        {
            m_listBoxSymbols.Items.Clear();
        }

        private static List<List<GePoint3d>> CopyLists(List<List<GePoint3d>> lists)
        {
            List<List<GePoint3d>> copy = new List<List<GePoint3d>>();
            foreach (List<GePoint3d> list in lists)
            {
                copy.Add(new List<GePoint3d>(list));
            }
            return copy;
        }

        private void m_btnRecover_Click(object sender, EventArgs e)
        {
            Symbol symbol = m_listBoxSymbols.SelectedItem as Symbol;
            // Nothing happens without both a selection and a subscriber, and the backup stays in
            // the list after it is recovered.
            if (symbol != null && OnRecoverSymbol != null)
            {
                OnRecoverSymbol(symbol);
            }
        }

        private void m_btnClear_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// 关闭时只是隐藏，编辑器还会再显示它。
        /// </summary>
        private void FormView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user becomes a hide. Closes for other reasons, such as
            // application exit, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
