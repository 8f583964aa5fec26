/*
 * Three coordinate boxes, each with a lock check box, plus a button that runs a point prompt in
 * the current document's editor. Point reads all three boxes, but its setter writes only the
 * unlocked ones, so both code assignments and picked points leave locked coordinates as they were.
 * One CheckedChanged handler is shared by all three lock boxes and recomputes every read-only flag
 * and the button state from all three locks each time. SelectStart and SelectEnd bracket the
 * prompt, with SelectEnd in the outer finally.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 输入点的控件：X、Y、Z 三个坐标可分别输入和锁定，也可在屏幕上拾取
    /// </summary>
    public class SelectPointControl : Pelretec.CommandUI.SelectFromCadControl
    {
        private System.ComponentModel.IContainer components = null;
        private DoubleTextBox textBox_X;
        private CheckBox checkBox_XLock;
        private Label label_X;
        private DoubleTextBox textBox_Y;
        private CheckBox checkBox_YLock;
        private Label label_Y;
        private DoubleTextBox textBox_Z;
        private CheckBox checkBox_ZLock;
        private Label label_Z;
        private Button button_selectPoint;

        /// <summary>
        /// 初始化控件
        /// </summary>
        public SelectPointControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点的值；赋值时锁定的坐标保持不变
        /// </summary>
        public GePoint3d Point
        {
            // The getter ignores the locks and returns whatever the boxes hold. For example, with
            // X locked at 5 and a pick of (1,2,3), Point then reads (5,2,3).
            get { return new GePoint3d(this.textBox_X.Value, this.textBox_Y.Value, this.textBox_Z.Value); }
            set
            {
                // Each coordinate is checked on its own, so one assignment can update any subset
                // of the three.
                if (!this.XIsLock)
                    this.textBox_X.Value = value.X;
                if (!this.YIsLock)
                    this.textBox_Y.Value = value.Y;
                if (!this.ZIsLock)
                    this.textBox_Z.Value = value.Z;
            }
        }

        /// <summary>
        /// 三个坐标的输入是否都有效
        /// </summary>
        public bool IsValid
        {
            // Point does not check validity, so read IsValid first when the typed text may be bad.
            get { return this.textBox_X.IsValid && this.textBox_Y.IsValid && this.textBox_Z.IsValid; }
        }

        /// <summary>
        /// X 坐标是否锁定；锁定的坐标不能输入，也不随拾取或赋值改变
        /// </summary>
        public bool XIsLock
        {
            get { return this.checkBox_XLock.Checked; }
            // Setting Checked from code raises CheckedChanged when the value changes, so ReadOnly
            // and the pick button follow the lock here too.
            set { this.checkBox_XLock.Checked = value; }
        }

        /// <summary>
        /// Y 坐标是否锁定；锁定的坐标不能输入，也不随拾取或赋值改变
        /// </summary>
        public bool YIsLock
        {
            get { return this.checkBox_YLock.Checked; }
            set { this.checkBox_YLock.Checked = value; }
        }

        /// <summary>
        /// Z 坐标是否锁定；锁定的坐标不能输入，也不随拾取或赋值改变
        /// </summary>
        public bool ZIsLock
        {
            get { return this.checkBox_ZLock.Checked; }
            set { this.checkBox_ZLock.Checked = value; }
        }

        /// <summary>
        /// 在屏幕上拾取点
        /// </summary>
        private void button_selectPoint_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Paired with SelectEnd in finally.
                    this.SelectStart();

                    // The editor is looked up on each click, so the prompt goes to whichever
                    // document is current at that moment.
                    IEditor doc = FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                    PromptPointOptions ppo = new PromptPointOptions("\n请指定点");
                    PromptPointResult ppr = doc.GetPoint(ppo);

                    // A cancelled or failed prompt leaves the point as it was.
                    if (ppr.Status == PromptStatus.OK)
                    {
                        // This goes through the Point setter, so a pick never overwrites a locked
                        // coordinate.
                        this.Point = ppr.Value;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is reported here and not passed on out of the click handler.
                    ErrorManager.Error(ex);
                }
            }
            finally
            {
                this.SelectEnd();
            }
        }

        private void checkBox_Lock_CheckedChanged(object sender, EventArgs e)
        {
            // A locked coordinate cannot be typed; picking is off only when all three are locked.
            this.textBox_X.ReadOnly = this.XIsLock;
            this.textBox_Y.ReadOnly = this.YIsLock;
            this.textBox_Z.ReadOnly = this.ZIsLock;
            // For example, with X and Y locked and Z free, the button stays enabled and a pick
            // changes only Z.
            this.button_selectPoint.Enabled = !(this.XIsLock && this.YIsLock && this.ZIsLock);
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
            this.label_X = new System.Windows.Forms.Label();
            this.textBox_X = new DoubleTextBox();
            this.checkBox_XLock = new System.Windows.Forms.CheckBox();
            this.label_Y = new System.Windows.Forms.Label();
            this.textBox_Y = new DoubleTextBox();
            this.checkBox_YLock = new System.Windows.Forms.CheckBox();
            this.label_Z = new System.Windows.Forms.Label();
            this.textBox_Z = new DoubleTextBox();
            this.checkBox_ZLock = new System.Windows.Forms.CheckBox();
            this.button_selectPoint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_X
            // 
            this.label_X.AutoSize = true;
            this.label_X.Location = new System.Drawing.Point(2, 4);
            this.label_X.Name = "label_X";
            this.label_X.Size = new System.Drawing.Size(11, 12);
            this.label_X.Text = "X";
            // 
            // textBox_X
            // 
            this.textBox_X.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_X.Location = new System.Drawing.Point(18, 0);
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.Size = new System.Drawing.Size(132, 21);
            this.textBox_X.TabIndex = 0;
            this.textBox_X.Text = "0";
            // 
            // checkBox_XLock
            // 
            this.checkBox_XLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_XLock.AutoSize = true;
            this.checkBox_XLock.Location = new System.Drawing.Point(156, 3);
            this.checkBox_XLock.Name = "checkBox_XLock";
            this.checkBox_XLock.Size = new System.Drawing.Size(15, 14);
            this.checkBox_XLock.TabIndex = 1;
            this.checkBox_XLock.UseVisualStyleBackColor = true;
            this.checkBox_XLock.CheckedChanged += new System.EventHandler(this.checkBox_Lock_CheckedChanged);
            // 
            // label_Y
            // 
            this.label_Y.AutoSize = true;
            this.label_Y.Location = new System.Drawing.Point(2, 28);
            this.label_Y.Name = "label_Y";
            this.label_Y.Size = new System.Drawing.Size(11, 12);
            this.label_Y.Text = "Y";
            // 
            // textBox_Y
            // 
            this.textBox_Y.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Y.Location = new System.Drawing.Point(18, 24);
            this.textBox_Y.Name = "textBox_Y";
            this.textBox_Y.Size = new System.Drawing.Size(132, 21);
            this.textBox_Y.TabIndex = 2;
            this.textBox_Y.Text = "0";
            // 
            // checkBox_YLock
            // 
            this.checkBox_YLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_YLock.AutoSize = true;
            this.checkBox_YLock.Location = new System.Drawing.Point(156, 27);
            this.checkBox_YLock.Name = "checkBox_YLock";
            this.checkBox_YLock.Size = new System.Drawing.Size(15, 14);
            this.checkBox_YLock.TabIndex = 3;
            this.checkBox_YLock.UseVisualStyleBackColor = true;
            this.checkBox_YLock.CheckedChanged += new System.EventHandler(this.checkBox_Lock_CheckedChanged);
            // 
            // label_Z
            // 
            this.label_Z.AutoSize = true;
            this.label_Z.Location = new System.Drawing.Point(2, 52);
            this.label_Z.Name = "label_Z";
            this.label_Z.Size = new System.Drawing.Size(11, 12);
            this.label_Z.Text = "Z";
            // 
            // textBox_Z
            // 
            this.textBox_Z.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Z.Location = new System.Drawing.Point(18, 48);
            this.textBox_Z.Name = "textBox_Z";
            this.textBox_Z.Size = new System.Drawing.Size(132, 21);
            this.textBox_Z.TabIndex = 4;
            this.textBox_Z.Text = "0";
            // 
            // checkBox_ZLock
            // 
            this.checkBox_ZLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_ZLock.AutoSize = true;
            this.checkBox_ZLock.Location = new System.Drawing.Point(156, 51);
            this.checkBox_ZLock.Name = "checkBox_ZLock";
            this.checkBox_ZLock.Size = new System.Drawing.Size(15, 14);
            this.checkBox_ZLock.TabIndex = 5;
            this.checkBox_ZLock.UseVisualStyleBackColor = true;
            this.checkBox_ZLock.CheckedChanged += new System.EventHandler(this.checkBox_Lock_CheckedChanged);
            // 
            // button_selectPoint
            // 
            this.button_selectPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_selectPoint.Location = new System.Drawing.Point(106, 72);
            this.button_selectPoint.Name = "button_selectPoint";
            this.button_selectPoint.Size = new System.Drawing.Size(65, 22);
            this.button_selectPoint.TabIndex = 6;
            this.button_selectPoint.Text = "屏幕拾取";
            this.button_selectPoint.UseVisualStyleBackColor = true;
            this.button_selectPoint.Click += new System.EventHandler(this.button_selectPoint_Click);
            // 
            // SelectPointControl
            // 
            this.Controls.Add(this.label_X);
            this.Controls.Add(this.textBox_X);
            this.Controls.Add(this.checkBox_XLock);
            this.Controls.Add(this.label_Y);
            this.Controls.Add(this.textBox_Y);
            this.Controls.Add(this.checkBox_YLock);
            this.Controls.Add(this.label_Z);
            this.Controls.Add(this.textBox_Z);
            this.Controls.Add(this.checkBox_ZLock);
            this.Controls.Add(this.button_selectPoint);
            this.Name = "SelectPointControl";
            this.Size = new System.Drawing.Size(178, 95);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
