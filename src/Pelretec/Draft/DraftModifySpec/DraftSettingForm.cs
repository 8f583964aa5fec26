/*
 * Shows a DraftConfig in a PropertyGrid with OK and Cancel buttons. The grid edits the object
 * passed in, not a copy. The buttons only set DialogResult, which the caller reads to decide what
 * to do next. The form is built in the constructor, with no designer code.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    /// <summary>
    /// 终端对于图纸的设置：默认规则文件、模板文件和表格比例，在属性表中修改；
    /// 确定后由调用者保存。
    /// </summary>
    public class DraftSettingForm : Form
    {
        private PropertyGrid m_propertyGrid;
        private Button m_btnOK;
        private Button m_btnCancel;

        public DraftSettingForm(DraftConfig config)
        {
            // The size is set first: the anchored controls keep their distances to its edges.
            this.ClientSize = new Size(432, 368);
            m_propertyGrid = new PropertyGrid();
            m_propertyGrid.Location = new Point(8, 8);
            m_propertyGrid.Size = new Size(416, 320);
            // Anchored on all four sides, the grid grows and shrinks with the form.
            m_propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_propertyGrid.SelectedObject = config;
            m_btnOK = new Button();
            m_btnOK.Text = "确定";
            m_btnOK.Location = new Point(268, 336);
            // Bottom and right anchors keep the buttons at the lower right corner when the form is
            // resized.
            m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // With DialogResult set on the buttons, a click closes a modal dialog with that result
            // and needs no Click handler.
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnCancel = new Button();
            m_btnCancel.Text = "取消";
            m_btnCancel.Location = new Point(349, 336);
            m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(m_propertyGrid);
            this.Controls.Add(m_btnOK);
            this.Controls.Add(m_btnCancel);
            // Enter acts as OK and Esc as Cancel.
            this.AcceptButton = m_btnOK;
            this.CancelButton = m_btnCancel;
            this.Text = "出图设置";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
        }
    }
}
