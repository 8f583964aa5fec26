/*
 * Single-button dialog around a PropertyGrid. The caller passes its settings object to SetObject,
 * edits apply to that object directly, and OK only closes the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 编辑器的画笔设置：在属性表中就地修改给定的设置对象。
    /// </summary>
    public class SettingsForm : Form
    {
        private PropertyGrid m_propertyGrid;

        public SettingsForm()
        {
            m_propertyGrid = new PropertyGrid();
            m_propertyGrid.Dock = DockStyle.Fill;
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(m_propertyGrid);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(320, 400);
            this.Text = "设置";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
        }

        public void SetObject(object obj)
        {
            // Call this before showing the dialog. The grid holds the live object, so there is no
            // copy to discard and no way to cancel.
            m_propertyGrid.SelectedObject = obj;
        }
    }
}
