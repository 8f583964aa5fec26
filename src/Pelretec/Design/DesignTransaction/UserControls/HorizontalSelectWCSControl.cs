/*
 * Rearranges the point, axis and select-button fields inherited from SelectWCSControl into a wider
 * horizontal layout with a 350 by 100 minimum size, keeping the base class's behavior.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction.UserControls
{
    /// <summary>
    /// 横向设置坐标方位的控件
    /// </summary>
    public class HorizontalSelectWCSControl : SelectWCSControl
    {
        private System.ComponentModel.IContainer components;

        public HorizontalSelectWCSControl()
        {
            // The base constructor runs first, so the inherited fields this adjusts must already
            // exist by then.
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only moves and resizes the fields inherited from SelectWCSControl into a side-by-side
        /// layout; it creates none of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Select
            // 
            this.button_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Select.Location = new System.Drawing.Point(285, 53);
            this.button_Select.Size = new System.Drawing.Size(65, 24);
            // 
            // point_y
            // 
            this.point_y.Size = new System.Drawing.Size(106, 21);
            // 
            // point_z
            // 
            this.point_z.Size = new System.Drawing.Size(106, 21);
            // 
            // point_x
            // 
            this.point_x.Size = new System.Drawing.Size(106, 21);
            // 
            // axis_Y
            // 
            this.axis_Y.Size = new System.Drawing.Size(91, 21);
            // 
            // axis_Z
            // 
            this.axis_Z.Size = new System.Drawing.Size(91, 21);
            // 
            // label3
            // 
            this.label3.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Location = new System.Drawing.Point(3, 14);
            this.groupBox1.Size = new System.Drawing.Size(136, 88);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(155, 29);
            this.groupBox2.Size = new System.Drawing.Size(121, 67);
            // 
            // HorizontalSelectWCSControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(350, 100);
            this.Name = "HorizontalSelectWCSControl";
            this.Size = new System.Drawing.Size(353, 115);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
