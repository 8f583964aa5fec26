/*
 * A number box plus a button. The button runs an editor distance prompt in the current document
 * and writes the result into the box through Value. SelectStart and SelectEnd bracket the prompt,
 * with SelectEnd in the outer finally so that it runs even if the prompt or the error report
 * throws. Errors from inside the prompt go to ErrorManager rather than out of the click handler.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 输入距离的控件：可直接输入，也可在屏幕上拾取两点得到距离
    /// </summary>
    public class SelectDistanceControl : Pelretec.CommandUI.SelectFromCadControl
    {
        private System.ComponentModel.IContainer components = null;
        private DoubleTextBox textBox_distance;
        private Button button_selectDistance;

        /// <summary>
        /// 初始化控件
        /// </summary>
        public SelectDistanceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 距离值
        /// </summary>
        public double Value
        {
            get { return this.textBox_distance.Value; }
            set { this.textBox_distance.Value = value; }
        }

        /// <summary>
        /// 在屏幕上拾取距离
        /// </summary>
        private void button_selectDistance_Click(object sender, EventArgs e)
        {
            // This outer try exists only for its finally, so SelectEnd runs even when
            // ErrorManager.Error itself throws.
            try
            {
                try
                {
                    // Paired with SelectEnd in finally.
                    this.SelectStart();

                    // The editor is looked up on each click, so the prompt goes to whichever
                    // document is current at that moment.
                    IEditor doc = FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                    PromptDistanceOptions pdo = new PromptDistanceOptions("\n请指定距离");
                    PromptDoubleResult pdr = doc.GetDistance(pdo);

                    // A cancelled or failed prompt leaves the distance as it was.
                    if (pdr.Status == PromptStatus.OK)
                    {
                        this.Value = pdr.Value;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is reported and not passed on, and the box keeps its earlier
                    // value.
                    ErrorManager.Error(ex);
                }
            }
            finally
            {
                this.SelectEnd();
            }
        }

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox_distance = new DoubleTextBox();
            this.button_selectDistance = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_distance
            // 
            this.textBox_distance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_distance.Location = new System.Drawing.Point(4, 0);
            this.textBox_distance.Name = "textBox_distance";
            this.textBox_distance.Size = new System.Drawing.Size(112, 21);
            this.textBox_distance.TabIndex = 0;
            this.textBox_distance.Text = "0";
            // 
            // button_selectDistance
            // 
            this.button_selectDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_selectDistance.Location = new System.Drawing.Point(120, 0);
            this.button_selectDistance.Name = "button_selectDistance";
            this.button_selectDistance.Size = new System.Drawing.Size(65, 22);
            this.button_selectDistance.TabIndex = 1;
            this.button_selectDistance.Text = "屏幕拾取";
            this.button_selectDistance.UseVisualStyleBackColor = true;
            this.button_selectDistance.Click += new System.EventHandler(this.button_selectDistance_Click);
            // 
            // SelectDistanceControl
            // 
            this.Controls.Add(this.textBox_distance);
            this.Controls.Add(this.button_selectDistance);
            this.Name = "SelectDistanceControl";
            this.Size = new System.Drawing.Size(193, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
