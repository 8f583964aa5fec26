/*
 * Property-grid dialog for a symbol. The grid edits m_Edit, a clone of the given symbol or a new
 * one, so Cancel leaves the original untouched. After OK the caller calls GetSymbol. It copies the
 * edits back into the original and returns it, or, for a new symbol, sets its Id from SKeyOld and
 * returns the new object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Draft.Symbol;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 新建或编辑符号的属性(键值、描述、类型...)。编辑的是一个副本，确定后才写回符号；
    /// 新建的符号以 OldSKey 为 Id。
    /// </summary>
    public class EditSymbolForm : Form
    {
        private Symbol m_Symbol;
        /// <summary>
        /// The object the grid edits. Every change lands here until GetSymbol runs.
        /// </summary>
        private Symbol m_Edit;
        private PropertyGrid m_propertyGrid;
        private Button m_btnOK;
        private Button m_btnCancel;

        public EditSymbolForm(Symbol symbol)
        {
            m_Symbol = symbol;
            // A null argument means a new symbol, and the title set below follows the same test.
            m_Edit = (symbol == null) ? new Symbol() : symbol.Clone();

            // The size is set first: the anchored controls keep their distances to its edges.
            this.ClientSize = new Size(392, 448);
            m_propertyGrid = new PropertyGrid();
            m_propertyGrid.Location = new Point(8, 8);
            m_propertyGrid.Size = new Size(376, 400);
            m_propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The grid writes each property change straight into m_Edit.
            m_propertyGrid.SelectedObject = m_Edit;
            m_btnOK = new Button();
            m_btnOK.Text = "确定";
            m_btnOK.Location = new Point(228, 416);
            m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnCancel = new Button();
            m_btnCancel.Text = "取消";
            m_btnCancel.Location = new Point(309, 416);
            m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(m_propertyGrid);
            this.Controls.Add(m_btnOK);
            this.Controls.Add(m_btnCancel);
            this.AcceptButton = m_btnOK;
            this.CancelButton = m_btnCancel;
            this.Text = (symbol == null) ? "新建符号" : "编辑符号";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
        }

        public Symbol GetSymbol()
        {
            if (m_Symbol == null)
            {
                // A new symbol takes its Id from the old key entered in the grid.
                m_Edit.SetId(m_Edit.SKeyOld);
                return m_Edit;
            }
            // The original object is updated in place, so references held elsewhere see the edits.
            m_Symbol.CopyData(m_Edit);
            return m_Symbol;
        }
    }
}
