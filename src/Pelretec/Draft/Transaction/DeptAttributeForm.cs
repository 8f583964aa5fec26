/*
 * Sets the dialog's starting choices once the designer has built its controls, hides the
 * line-style and line-weight pickers on the hatch-pattern pen control, and owner-draws the
 * left-aligned pen tabs so the selected tab shows red text on a gray fill.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.Draft.Transaction
{
    public partial class DeptAttributeForm : Form
    {
        public DeptAttributeForm()
        {
            InitializeComponent();
            // Init must follow InitializeComponent, because it selects items the designer adds to
            // the combo boxes.
            Init();
        }

        private void Init()
        {
            // Index 5 here and index 3 below both pick "Millimetres" in their lists.
            comBoxUnitDist.SelectedIndex = 5;
            comBoxUnitBore.SelectedIndex = 3;
            comBoxDateFormat.SelectedIndex = 0;
            comBoxDterminator.SelectedIndex = 0;
            comBoxLterminator.SelectedIndex = 0;

            SlctPenStyleCtrlHP.SelectPenStyleCmbx.Visible = false;
            SlctPenStyleCtrlHP.SelectPenStyleCmbx.Visible = false;
            
            SlctPenStyleCtrlHP.SelectLineWeightCmbx.Visible = false;
            SlctPenStyleCtrlHP.LabelLineWeight.Visible = false;
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {

        }

        private void tabControlPen_DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Drawing.Brush BeforeDrawBrush;
            if (e.State == DrawItemState.Selected)
            {
                BeforeDrawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                e.Graphics.FillRectangle(System.Drawing.Brushes.Gainsboro, e.Bounds);
            }
            else
            {
                BeforeDrawBrush = new System.Drawing.SolidBrush(e.ForeColor);
            }

            // Text is offset 5 px right and 10 px down inside each tab.
            e.Graphics.DrawString(tabControlPen.TabPages[e.Index].Text, new
                                       System.Drawing.Font("宋体", 9), BeforeDrawBrush, e.Bounds.Left + 5, e.Bounds.Top + 10);

        }

    }
}
