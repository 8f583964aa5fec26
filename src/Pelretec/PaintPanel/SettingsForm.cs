/*
 * Shows a PaintPanel's grid, background and ruler colors and its two display toggles, and writes
 * each change straight into the panel. The constructor stores the panel and then copies its
 * current values onto the buttons' back colors and the check boxes. A color button click opens one
 * shared ColorDialog and, on OK, recolors the button and sets the matching panel property. Closing
 * the form does not undo changes already applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.PaintPanel
{
    /// <summary>
    /// PaintPanel设置窗口(背景网格线，背景颜色，标尺，颜色)
    /// </summary>
    partial class SettingsForm : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="paintPanel">PaintPanel控件</param>
        public SettingsForm(PaintPanel paintPanel)
        {
            InitializeComponent();
            // Must be set before Init, since Init and the event handlers read m_paintPanel.
            m_paintPanel = paintPanel;
            //初始化
            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            m_btnGridLineColor.BackColor = m_paintPanel.ColorGridLine;
            m_btnGridLineMColor.BackColor = m_paintPanel.ColorGridLineM;
            m_btnPaintAreaBkColor.BackColor = m_paintPanel.ColorBkPaintArea;
            m_btnScaleColor.BackColor = m_paintPanel.ColorScale;
            m_btnDynamicScaleColor.BackColor = m_paintPanel.ColorScaleDynamicPointer;
            m_btnScaleTextColor.BackColor = m_paintPanel.ColorScaleText;
            // Setting Checked to a value that differs from the designer's default of true raises
            // CheckedChanged. That event writes the same value back to the panel.
            m_cBShowGridLines.Checked = m_paintPanel.ShowBkGridLines;
            m_cBShowScalePointer.Checked = m_paintPanel.ShowScaleDynamicPointer;
        }

        /// <summary>
        /// CheckBox监听函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == m_cBShowGridLines)
                m_paintPanel.ShowBkGridLines = m_cBShowGridLines.Checked;
            else if (sender == m_cBShowScalePointer)
                m_paintPanel.ShowScaleDynamicPointer = m_cBShowScalePointer.Checked;
        }
        /// <summary>
        /// Button监听函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnClick(object sender, EventArgs e)
        {
            // Only the six color buttons are wired to this handler, so the cast always yields one
            // of them.
            Button btn = sender as Button;
            // Seeding the dialog with the button's color makes it open on the panel's current
            // value.
            m_dlgColorChoose.Color = btn.BackColor;
            DialogResult result = m_dlgColorChoose.ShowDialog(this);
            // On Cancel, neither the button nor the panel changes.
            if (result == DialogResult.OK)
            {
                // The button's back color holds the chosen color, so the next click starts from
                // it.
                btn.BackColor = m_dlgColorChoose.Color;
                //上色
                if (btn == m_btnGridLineColor)
                    m_paintPanel.ColorGridLine = btn.BackColor;
                else if (btn == m_btnGridLineMColor)
                    m_paintPanel.ColorGridLineM = btn.BackColor;
                else if (btn == m_btnPaintAreaBkColor)
                    m_paintPanel.ColorBkPaintArea = btn.BackColor;
                else if (btn == m_btnScaleColor)
                    m_paintPanel.ColorScale = btn.BackColor;
                else if(btn == m_btnScaleTextColor)
                    m_paintPanel.ColorScaleText = btn.BackColor;
                else if(btn == m_btnDynamicScaleColor)
                    m_paintPanel.ColorScaleDynamicPointer = btn.BackColor;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 颜色选择
        /// </summary>
        ColorDialog m_dlgColorChoose = new ColorDialog();
        /// <summary>
        /// 画板
        /// </summary>
        PaintPanel m_paintPanel;
    }
}
