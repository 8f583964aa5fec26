/*
 * A Windows Forms user control for choosing a pen's colour, dash style and line weight, with a
 * check box that tints a read-only text box for a custom pen. InitializeComponent creates and
 * places the child controls. The constructor then calls Init, which fills the style, weight and
 * colour combos from fixed lists and sets their first selections. The two colour controls feed
 * each other. Choosing a named colour sets the colour picker through the PenColors index, and a
 * change in the picker's text writes a PenColor name back into the named combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.CommonModule.UserControls
{
    /// <summary>
    /// The public properties hand out the child controls themselves, so callers can read the
    /// current selections or restyle the controls directly.
    /// </summary>
    public class SelectPenStyleCtrl : UserControl
    {
        /// <summary>
        /// Backing fields for the Color, Style and LineWeight properties. Only those accessors read
        /// or write them.
        /// </summary>
        private Color m_Color;

        private string m_Style;

        private LineWeight m_LineWeight;

        /// <summary>
        /// Created first in InitializeComponent and passed to the constructors of the three custom
        /// combos, then released in Dispose.
        /// </summary>
        private IContainer components;
        private Label labelColor;
        private Label labelStyle;
        private Label labelLineWeight;
        private ColorPicker.ColorPickerCombobox colorPickerCmbx;
        private SelectPenColorCmbx selectPenColorCmbx;
        private SelectPenStyleCmbx selectPenStyleCmbx;
        private SelectLineWeightCmbx selectLineWeightCmbx;
        private CheckBox chkBoxRefSelfPen;
        private TextBox txtBoxSelfPen;

        public SelectPenStyleCtrl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the combos and leaves PenStyles
            // and PenColors null.
            Init();
        }

        /// <summary>
        /// Removes the style combo and the line-weight row. The colour row and the custom pen
        /// controls stay.
        /// </summary>
        public void RemoveControls()
        {
            // The removed controls are not disposed here. Their fields and properties still return
            // them, and their lists stay filled.
            this.Controls.Remove(selectPenStyleCmbx);
            this.Controls.Remove(labelLineWeight);
            this.Controls.Remove(selectLineWeightCmbx);
            this.Refresh();
        }

        /// <summary>
        /// Items are appended without clearing, so a second call would list every style, weight and
        /// colour twice.
        /// </summary>
        private void Init()
        {
            //样式
            selectPenStyleCmbx.PenStyles = new List<PenStyle>();
            // Each name becomes a combo item and SelectedItem matches by value. Names therefore
            // need to stay distinct for a selection to land on the intended style.
            selectPenStyleCmbx.PenStyles.AddRange(new PenStyle[]
                {
                    new PenStyle("Solid", new int[]{1000}),
                    new PenStyle("Dashed", new int[]{12}),
                    new PenStyle("Dotted", new int[]{2}),
                    new PenStyle("Chained", new int[]{20, 2}), 
                    new PenStyle("Ldashed", new int[]{20}),
                    new PenStyle("Ddashed", new int[]{12, 12,1}),
                    new PenStyle("DDotted", new int[]{12, 1,1}),
                    new PenStyle("FDotted", new int[]{1}),
                    new PenStyle("DChained", new int[]{30, 3,3}),
                    new PenStyle("TChained", new int[]{30, 3,3,3}),
                    new PenStyle("Dashed*", new int[]{12}),
                    new PenStyle("Dash-dot*", new int[]{12, 1}),
                    new PenStyle("Dash-ddot*", new int[]{12, 1,1}),
                    new PenStyle("Shtdashed*", new int[]{12}),
                });
            // Items are the style names in PenStyles order, so the combo index and the PenStyles
            // index stay aligned.
            for (int i = 0; i < selectPenStyleCmbx.PenStyles.Count; i++)
            {
                selectPenStyleCmbx.Items.Add(selectPenStyleCmbx.PenStyles[i].Name);
            }
            // Works because items are the names, and "Solid" is the first style's name.
            selectPenStyleCmbx.SelectedItem = "Solid";
            // 粗细
            selectLineWeightCmbx.Items.AddRange(new object[]{
                LineWeight.LnWt000, LineWeight.LnWt005, LineWeight.LnWt009,
                LineWeight.LnWt013, LineWeight.LnWt015, LineWeight.LnWt018, LineWeight.LnWt020,
                LineWeight.LnWt025, LineWeight.LnWt030, LineWeight.LnWt035, LineWeight.LnWt040,
                LineWeight.LnWt050, LineWeight.LnWt053, LineWeight.LnWt060, LineWeight.LnWt070,
                LineWeight.LnWt080, LineWeight.LnWt090, LineWeight.LnWt100});
            // The enum value is boxed like the items above, so SelectedItem finds it by Equals and
            // selects the second weight.
            selectLineWeightCmbx.SelectedItem = LineWeight.LnWt005;
            // 颜色
            selectPenColorCmbx.PenColors = new List<PenColor>();
            // The first four colours pass an explicit name and the last three pass only red, green
            // and blue values.
            selectPenColorCmbx.PenColors.AddRange(new PenColor[]{
                new PenColor("Red", 255, 0, 0), new PenColor("Green", 0, 255, 0), 
                new PenColor("Blue", 0, 0, 255), new PenColor("Gray", 128, 128, 128),
                new PenColor(120,30,12), new PenColor(45, 223, 57), new PenColor(224, 30,98)});
            // One item per PenColor, in list order, so item index equals PenColors index. The
            // SelectedIndexChanged handler relies on this.
            for (int i = 0; i < selectPenColorCmbx.PenColors.Count; i++)
            {
                selectPenColorCmbx.Items.Add(selectPenColorCmbx.PenColors[i].Name);
            }
            // Items are Name strings, so this selects only if it equals one of the names added
            // above. Otherwise nothing is selected.
            selectPenColorCmbx.SelectedItem = "Gray(128,128,128)";
        }

        /// <summary>
        /// Wired in InitializeComponent only after the combo's starting Text is set, so that
        /// assignment does not run this handler.
        /// </summary>
        private void SelectPenColorCmbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when Text holds a name that is not an item, for example one
            // written by ColorPickerCmbx_TextChanged.
            if (selectPenColorCmbx.PenColors == null || selectPenColorCmbx.SelectedIndex < 0
                || selectPenColorCmbx.SelectedIndex >= selectPenColorCmbx.PenColors.Count)
            {
                // Returning leaves the colour picker showing whatever it held before.
                return;
            }
            // SelectedIndex is used as an index into PenColors, so the combo items and the
            // PenColors list must stay in the same order.
            colorPickerCmbx.SelectedItem = selectPenColorCmbx.PenColors[selectPenColorCmbx.SelectedIndex].Color;
            // Repaints the picker so the new colour shows at once.
            colorPickerCmbx.Refresh();
        }

        /// <summary>
        /// Attached after the picker's SelectedItem is set to Color.Gray, so the designer's own
        /// assignment does not reach this method.
        /// </summary>
        private void ColorPickerCmbx_TextChanged(object sender, EventArgs e)
        {
            // A picked colour need not be in PenColors. Its name then only shows as text and the
            // selected index is not changed.
            selectPenColorCmbx.Text = new PenColor(colorPickerCmbx.SelectedItem).Name;
        }

        /// <summary>
        /// Only the background changes. The text box stays read-only.
        /// </summary>
        private void ChkBoxRefSelfPen_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxRefSelfPen.Checked == true)
            {
                // Until the box is first toggled, the background is SystemColors.Control from
                // InitializeComponent, not either of these two colours.
                txtBoxSelfPen.BackColor = Color.White;
            }
            else
            {
                txtBoxSelfPen.BackColor = Color.WhiteSmoke;
            }
        }

        #region 属性
        /// <summary>
        /// Color, Style and LineWeight only hold what callers set. Nothing in this class updates
        /// them from the combos.
        /// </summary>
        public Color Color
        { 
            set { m_Color = value; }
            get { return m_Color; }
        }
        public string Style
        { 
            set { m_Style = value; }
            get { return m_Style; }
        }
        public LineWeight LineWeight
        { 
            set { m_LineWeight = value; }
            get { return m_LineWeight; }
        }
        /// <summary>
        /// These setters only replace the field. The instance already in Controls, and the handlers
        /// wired to it, stay on the old control.
        /// </summary>
        public Label LabelColor
        {
            set { labelColor = value; }
            get { return labelColor; }
        }
        public Label LabelStyle
        {
            set { labelStyle = value; }
            get { return labelStyle; }
        }
        public Label LabelLineWeight
        {
            set { labelLineWeight = value; }
            get { return labelLineWeight; }
        }
        public ColorPicker.ColorPickerCombobox ColorPickerCmbx
        {
            set { colorPickerCmbx = value; }
            get { return colorPickerCmbx; }
        }
        public SelectPenColorCmbx SelectPenColorCmbx
        {
            set { selectPenColorCmbx = value; }
            get { return selectPenColorCmbx; }
        }
        public SelectPenStyleCmbx SelectPenStyleCmbx
        {
            set { selectPenStyleCmbx = value; }
            get { return selectPenStyleCmbx; }
        }
        public SelectLineWeightCmbx SelectLineWeightCmbx
        {
            set { selectLineWeightCmbx = value; }
            get { return selectLineWeightCmbx; }
        }
        public CheckBox ChkBoxRefSelfPen
        {
            set { chkBoxRefSelfPen = value; }
            get { return chkBoxRefSelfPen; }
        }
        public TextBox TextBoxSelfPen
        {
            set { txtBoxSelfPen = value; }
            get { return txtBoxSelfPen; }
        }
        #endregion

        /// <summary>
        /// components owns the three custom combos created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. When disposing is false,
            // the managed children are skipped and only the base class is told.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the children inside SuspendLayout and ResumeLayout so the controls are laid out
        /// once at the end. Each event handler is attached only after that control's starting value
        /// is set, so the initial values trigger no handler. The three custom combos receive
        /// components, which ties their disposal to this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelColor = new Label();
            this.labelStyle = new Label();
            this.colorPickerCmbx = new ColorPicker.ColorPickerCombobox();
            this.labelLineWeight = new Label();
            this.chkBoxRefSelfPen = new CheckBox();
            this.txtBoxSelfPen = new TextBox();
            this.selectLineWeightCmbx = new SelectLineWeightCmbx(this.components);
            this.selectPenStyleCmbx = new SelectPenStyleCmbx(this.components);
            this.selectPenColorCmbx = new SelectPenColorCmbx(this.components);
            this.SuspendLayout();
            // 
            // labelColor
            // 
            this.labelColor.Location = new Point(14, 20);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new Size(54, 23);
            this.labelColor.TabIndex = 0;
            this.labelColor.Text = "颜色：";
            this.labelColor.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelStyle
            // 
            this.labelStyle.Location = new Point(16, 66);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new Size(52, 23);
            this.labelStyle.TabIndex = 0;
            this.labelStyle.Text = "样式：";
            this.labelStyle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // colorPickerCmbx
            // 
            this.colorPickerCmbx.Location = new Point(264, 21);
            this.colorPickerCmbx.Name = "colorPickerCmbx";
            this.colorPickerCmbx.SelectedItem = Color.Gray;
            this.colorPickerCmbx.Size = new Size(66, 22);
            this.colorPickerCmbx.TabIndex = 2;
            this.colorPickerCmbx.TextChanged += new EventHandler(this.ColorPickerCmbx_TextChanged);
            // 
            // labelLineWeight
            // 
            this.labelLineWeight.Location = new Point(16, 111);
            this.labelLineWeight.Name = "labelThick";
            this.labelLineWeight.Size = new Size(52, 23);
            this.labelLineWeight.TabIndex = 0;
            this.labelLineWeight.Text = "粗细：";
            this.labelLineWeight.TextAlign = ContentAlignment.MiddleRight;
            // 
            // chkBoxRefSelfPen
            // 
            this.chkBoxRefSelfPen.AutoSize = true;
            this.chkBoxRefSelfPen.Location = new Point(30, 174);
            this.chkBoxRefSelfPen.Name = "chkBoxRefSelfPen";
            this.chkBoxRefSelfPen.Size = new Size(108, 16);
            this.chkBoxRefSelfPen.TabIndex = 5;
            this.chkBoxRefSelfPen.Text = "引用自定义画笔";
            this.chkBoxRefSelfPen.UseVisualStyleBackColor = true;
            this.chkBoxRefSelfPen.CheckedChanged += new EventHandler(this.ChkBoxRefSelfPen_CheckedChanged);
            // 
            // txtBoxSelfPen
            // 
            this.txtBoxSelfPen.BackColor = SystemColors.Control;
            this.txtBoxSelfPen.Location = new Point(161, 169);
            this.txtBoxSelfPen.Name = "txtBoxSelfPen";
            this.txtBoxSelfPen.ReadOnly = true;
            this.txtBoxSelfPen.Size = new Size(169, 21);
            this.txtBoxSelfPen.TabIndex = 6;
            // 
            // selectLineWeightCmbx
            // 
            this.selectLineWeightCmbx.DrawMode = DrawMode.OwnerDrawFixed;
            this.selectLineWeightCmbx.FormattingEnabled = true;
            this.selectLineWeightCmbx.Location = new Point(85, 111);
            this.selectLineWeightCmbx.LSToLeft = 50;
            this.selectLineWeightCmbx.Name = "selectLineWeightCmbx";
            this.selectLineWeightCmbx.Size = new Size(170, 22);
            this.selectLineWeightCmbx.TabIndex = 4;
            // 
            // selectPenStyleCmbx
            // 
            this.selectPenStyleCmbx.DrawMode = DrawMode.OwnerDrawFixed;
            this.selectPenStyleCmbx.FormattingEnabled = true;
            this.selectPenStyleCmbx.Location = new Point(85, 68);
            this.selectPenStyleCmbx.LSToLeft = 65;
            this.selectPenStyleCmbx.Name = "selectPenStyleCmbx";
            this.selectPenStyleCmbx.PenStyles = null;
            this.selectPenStyleCmbx.Size = new Size(245, 22);
            this.selectPenStyleCmbx.TabIndex = 3;
            // 
            // selectPenColorCmbx
            // 
            this.selectPenColorCmbx.DrawMode = DrawMode.OwnerDrawFixed;
            this.selectPenColorCmbx.FormattingEnabled = true;
            this.selectPenColorCmbx.Location = new Point(85, 21);
            this.selectPenColorCmbx.Name = "selectPenColorCmbx";
            this.selectPenColorCmbx.PenColors = null;
            this.selectPenColorCmbx.Size = new Size(170, 22);
            this.selectPenColorCmbx.TabIndex = 1;
            this.selectPenColorCmbx.Text = "Gray(128,128,128)";
            this.selectPenColorCmbx.SelectedIndexChanged += new EventHandler(this.SelectPenColorCmbx_SelectedIndexChanged);
            // 
            // SelectPenStyleCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtBoxSelfPen);
            this.Controls.Add(this.chkBoxRefSelfPen);
            this.Controls.Add(this.selectLineWeightCmbx);
            this.Controls.Add(this.selectPenStyleCmbx);
            this.Controls.Add(this.colorPickerCmbx);
            this.Controls.Add(this.selectPenColorCmbx);
            this.Controls.Add(this.labelLineWeight);
            this.Controls.Add(this.labelStyle);
            this.Controls.Add(this.labelColor);
            this.Name = "SelectPenStyleCtrl";
            this.Size = new Size(380, 240);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
