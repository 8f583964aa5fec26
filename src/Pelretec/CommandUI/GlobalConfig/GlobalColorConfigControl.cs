/*
 * Builds one row of controls for each public property of a ColorConfig that is readable, writable
 * and of the aliased Pelretec Color type, which is not System.Drawing.Color. Initialize runs after
 * the constructor: it reads display names, descriptions and values by reflection and then lays the
 * rows out in groupBox1. Each row's button and combo box carry the property's Color object in Tag.
 * All rows share two handlers that use that Tag to write the user's choices straight back into
 * that object. Each edit takes effect at once; there is no apply or cancel step.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork.Config;
using Color = Pelretec.Graphics.GeometricModel.Color;

namespace Pelretec.CommandUI.GlobalConfig
{
    /// <summary>
    /// 全局颜色配置控件（已经被替代）。
    /// </summary>
    [Obsolete("被替代了")]
    public class GlobalColorConfigControl : UserControl
    {
        /// <summary>
        /// Left margin of every row in groupBox1.
        /// </summary>
        private const int mc_nLeft = 25;
        /// <summary>
        /// Vertical gap added between rows on top of the row height.
        /// </summary>
        private const int mc_nSP = 8;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public GlobalColorConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用指定的<see cref="ColorConfig"/>出初始化<see cref="GlobalColorConfigControl"/>。
        /// </summary>
        public void Initialize(ColorConfig colorConfig)
        {
            // With no config, no rows are built and the group box stays empty.
            if (colorConfig == null)
            {
                return;
            }

            Type type = colorConfig.GetType();
            // Rows appear in the order GetProperties returns, and .NET does not guarantee that
            // order.
            PropertyInfo[] propertyInfos = type.GetProperties();
            List<ColorComponent> colorComponents = new List<ColorComponent>();
            foreach (PropertyInfo pi in propertyInfos)
            {   //PropertyInfo要可读可写并且属性类型是Color
                // The type check is an exact match, so properties typed as a subclass of Color are
                // skipped.
                if (pi.CanRead && pi.CanWrite && pi.PropertyType == typeof(Color))
                {
                    // These defaults are used when the property has no DisplayName or Description
                    // attribute.
                    string strName = "配置名称";
                    string strDescription = "";

                    // Passing false for inherit means attributes declared only on an overridden
                    // base property are not found.
                    DisplayNameAttribute[] DisplayNameAttributes =
                        (DisplayNameAttribute[])pi.GetCustomAttributes(typeof(DisplayNameAttribute), false);
                    if (DisplayNameAttributes != null && DisplayNameAttributes.Length > 0)
                    {
                        strName = DisplayNameAttributes[0].DisplayName;
                    }

                    DescriptionAttribute[] DescAttributes =
                        (DescriptionAttribute[])pi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (DescAttributes != null && DescAttributes.Length > 0)
                    {
                        strDescription = DescAttributes[0].Description;
                    }

                    // The as cast gives null when the property currently holds null.
                    Color color = pi.GetValue(colorConfig, null) as Color;

                    colorComponents.Add(new ColorComponent(strName, strDescription, color));
                }
            }

            // This is the hand-written row builder, distinct from the designer's
            // InitializeComponent.
            InitalizeComponent(colorComponents);
        }

        /// <summary>
        /// 用<see cref="ColorComponent"/>组构造界面。
        /// </summary>
        private void InitalizeComponent(List<ColorComponent> colorComponents)
        {
            // Layout is suspended while four controls per row are added, so groupBox1 lays out
            // once at ResumeLayout.
            groupBox1.SuspendLayout();
            for (int i = 0; i < colorComponents.Count; ++i)
            {
                ColorComponent cc = colorComponents[i];
                // Row i sits at y = (i + 1) × (25 + 8). Row 0 is at 33 and row 1 at 66, so the
                // first row leaves 33 pixels below the group box caption.
                cc.TopLeft = new Point(mc_nLeft, (i + 1) * (ColorComponent.mc_Height + mc_nSP));

                cc.ColorButton.Click += new EventHandler(ColorButton_Click);
                // The handlers are attached after ColorComponent has already set the initial
                // SelectedItem, so that initial selection does not write back into the Color.
                cc.ColorMethodComBox.SelectedIndexChanged += new EventHandler(ColorMethodComBox_SelectedIndexChanged);

                groupBox1.Controls.Add(cc.ColorLabel);
                groupBox1.Controls.Add(cc.ColorButton);
                groupBox1.Controls.Add(cc.ColorMethodLabel);
                groupBox1.Controls.Add(cc.ColorMethodComBox);

                // The tooltip is set only when there is a non-empty description, and only on the
                // color button.
                if (cc.Description != null && cc.Description != "")
                {
                    m_toolTip.SetToolTip(cc.ColorButton, cc.Description);
                }
            }
            groupBox1.ResumeLayout();
        }

        /// <summary>
        /// 颜色方法变化时把其对应的值传回<see cref="Color"/>。
        /// </summary>
        private void ColorMethodComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cBoxColorMethod = sender as ComboBox;
            if (cBoxColorMethod != null)
            {
                // Tag was set to the row's Color in Create; any sender without it is ignored.
                Color color = cBoxColorMethod.Tag as Color;
                if (color != null)
                {   
                    // Items are boxed ColorMethod values added in Create, and DropDownList
                    // prevents typed text, so the unboxing cast matches the selected item.
                    color.ColorMethod = (ColorMethod)cBoxColorMethod.SelectedItem;
                }
            }
        }

        /// <summary>
        /// 打开颜色选择对话框让用户选择颜色，并把颜色分量传回<see cref="Color"/>。
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            Button btnColor = sender as Button;
            if (btnColor != null)
            {
                Color color = btnColor.Tag as Color;
                if (color != null)
                {
                    // FromArgb with three arguments forces alpha to 255. It throws
                    // ArgumentException if any component is outside 0–255.
                    System.Drawing.Color drawingColor = 
                        System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue);
                    m_colorDialog.Color = drawingColor;

                    // One ColorDialog instance is shared by all rows. It is preset to this row's
                    // color before each showing. If the dialog is cancelled, nothing changes.
                    if (m_colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The button's background shows the chosen color, and only R, G and B are
                        // copied back; the dialog's alpha is dropped.
                        drawingColor = btnColor.BackColor = m_colorDialog.Color;

                        color.Red = drawingColor.R;
                        color.Green = drawingColor.G;
                        color.Blue = drawingColor.B;
                    }
                }
            }
        }

        #region  private class ColorComponent

        /// <summary>
        /// 为每一个颜色设置创造一组控件，包括<see cref="Label"/>、<see cref="Button"/>、<see cref="ComboBox"/>。
        /// </summary>
        private class ColorComponent
        {
            private const int mc_SP1 = 0;
            /// <summary>
            /// Gap between the color button and the color-method label.
            /// </summary>
            private const int mc_SP2 = 10;
            private const int mc_SP3 = 0;
            /// <summary>
            /// The four widths fix the row's horizontal layout; the TopLeft setter chains positions
            /// from the actual control widths.
            /// </summary>
            private const int mc_ColorLabelWidth = 100;
            private const int mc_ColorButtonWidth = 120;
            private const int mc_ColorMethodLabelWidth = 60;
            private const int mc_ColorMethdComBoxWidth = 80;

            /// <summary>
            /// 组件高度
            /// </summary>
            public const int mc_Height = 25;

            private string m_strDescription;
            /// <summary>
            /// 说明
            /// </summary>
            public string Description
            {
                get { return m_strDescription; }
                set { m_strDescription = value; }
            }

            /// <summary>
            /// 左上角坐标。
            /// </summary>
            public Point TopLeft
            {
                // The label's location stands for the whole row.
                get { return ColorLabel.Location; }
                // Each control is placed right after the previous one's width. For a value of (25,
                // 33), the label is at x = 25, the button at 125, the method label at 125 + 120 +
                // 10 = 255, and the combo box at 315. The row ends at x = 395, inside the 463-wide
                // group box.
                set
                {
                    ColorLabel.Location = value;
                    ColorButton.Location = new Point(ColorLabel.Location.X + ColorLabel.Size.Width, value.Y);
                    ColorMethodLabel.Location = new Point(ColorButton.Location.X + ColorButton.Size.Width + mc_SP2, value.Y);
                    ColorMethodComBox.Location = new Point(ColorMethodLabel.Location.X + ColorMethodLabel.Size.Width, value.Y);
                }
            }

            private Label m_labelTital;
            /// <summary>
            /// 名称
            /// </summary>
            public Label ColorLabel
            {
                get { return m_labelTital; }
                set {  m_labelTital = value; }
            }

            private Button m_btnColor;
            /// <summary>
            /// 颜色按钮
            /// </summary>
            public Button ColorButton
            {
                get { return m_btnColor; }
                set { m_btnColor = value; }
            }

            private Label m_labelColorMethod;
            /// <summary>
            /// 颜色方法
            /// </summary>
            public Label ColorMethodLabel
            {
                get { return m_labelColorMethod; }
                set { m_labelColorMethod = value; }
            }

            private ComboBox m_cBoxColorMethod;
            /// <summary>
            /// 颜色方法选择框
            /// </summary>
            public ComboBox ColorMethodComBox
            {
                get { return m_cBoxColorMethod; }
                set { m_cBoxColorMethod = value; }
            }


            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="strName">名称</param>
            /// <param name="strDescription">说明</param>
            /// <param name="color">颜色</param>
            public ColorComponent(string strName, string strDescription, Color color)
            {
                Create(strName, strDescription, color);
            }

            /// <summary>
            /// 创建控件组，用官方的<see cref="Label"/>、<see cref="Button"/>、<see cref="ComboBox"/>。
            /// </summary>
            void Create(string strName, string strDescription, Color color)
            {
                // Controls are created at positions relative to (0, 0); the TopLeft setter in
                // InitalizeComponent moves them later.
                Description = strDescription;

                ColorLabel = new Label();
                ColorLabel.Text = strName;
                // AutoSize is off so the label keeps its fixed width, which TopLeft relies on when
                // chaining positions.
                ColorLabel.AutoSize = false;
                ColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                ColorLabel.Location = new Point(0, 0);
                ColorLabel.Size = new Size(mc_ColorLabelWidth, mc_Height);
                ColorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                ColorButton = new Button();
                ColorButton.Text = "更改颜色...";
                ColorButton.Location = new Point(mc_ColorLabelWidth, 0);
                ColorButton.Size = new Size(mc_ColorButtonWidth, mc_Height);
                // This reads color's components directly, so a null color would throw here.
                ColorButton.BackColor = System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue);
                // The button is anchored both left and right, so it stretches when the control
                // widens. The method label and combo box are anchored right only, so they move
                // with the right edge.
                ColorButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                ColorButton.Tag = color;

                ColorMethodLabel = new Label();
                ColorMethodLabel.Text = "颜色方法";
                ColorMethodLabel.AutoSize = false;
                ColorMethodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                ColorMethodLabel.Location = new Point(ColorButton.Location.X + mc_ColorButtonWidth + mc_SP2, 0);
                ColorMethodLabel.Size = new Size(mc_ColorMethodLabelWidth, mc_Height);
                ColorMethodLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                ColorMethodComBox = new ComboBox();
                ColorMethodComBox.Location = new Point(ColorMethodLabel.Location.X + mc_ColorMethodLabelWidth, 0);
                ColorMethodComBox.Size = new Size(mc_ColorMethdComBoxWidth, mc_Height);
                ColorMethodComBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // DropDownList limits the value to the three ColorMethod items added below.
                ColorMethodComBox.DropDownStyle = ComboBoxStyle.DropDownList;
                ColorMethodComBox.Items.Add(ColorMethod.DefineColor);
                ColorMethodComBox.Items.Add(ColorMethod.RgbValue);
                ColorMethodComBox.Items.Add(ColorMethod.RgbValue100);
                ColorMethodComBox.SelectedItem = color.ColorMethod;
                ColorMethodComBox.Tag = color;
            }
        }

        #endregion

        #region CS Generated Code

        /// <summary>
        /// This container owns m_toolTip, so disposing it releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Reused by every row's color button.
        /// </summary>
        private System.Windows.Forms.ColorDialog m_colorDialog;
        private System.Windows.Forms.ToolTip m_toolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only when disposing is true are managed components released; the finalizer path
            // skips them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_colorDialog = new System.Windows.Forms.ColorDialog();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(463, 315);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "颜色选项";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "GlobalColorConfigControl";
            this.Size = new System.Drawing.Size(463, 315);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
