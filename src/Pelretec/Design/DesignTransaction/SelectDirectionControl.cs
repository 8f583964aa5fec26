/*
 * Provides a one-line direction input made of a text box, a lock check box and a screen-pick
 * button. Clicking the button asks the current document's editor for a direction, measured from a
 * base point. That base point comes from the GetBasePointEventHandler callback when one is set,
 * and otherwise from BasePoint. A successful pick goes through the Value setter, which ignores
 * every assignment while the lock is checked. Checking the lock also makes the text box read-only
 * and disables the button. The prompt runs between SelectStart and SelectEnd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 选择方向的控件
    /// </summary>
    public class SelectDirectionControl : Pelretec.CommandUI.SelectFromCadControl
    {
        private System.ComponentModel.IContainer components;
        private DirectionTextBox textBox_axis;
        private Button button_selectDirection;
        private CheckBox checkBox_Lock;

        /// <summary>
        /// 获取基点事件
        /// </summary>
        public GetBasePointEventHandler GetBasePointEventHandler;

        /// <summary>
        /// Starts at the origin. It is used only when no base-point callback is attached.
        /// </summary>
        private GePoint3d m_ptBasePoint = GePoint3d.Origin;

        /// <summary>
        /// 初始化控件
        /// </summary>
        public SelectDirectionControl()
        {
            InitializeComponent();
            this.checkBox_Lock.Checked = false;
        }

        /// <summary>
        /// 方向值
        /// </summary>
        public GeDirection3d Value
        {
            get { return this.textBox_axis.Value; }
            set {
                // While locked, both screen picks and assignments from code are silently dropped,
                // and the getter keeps returning the locked direction.
                if (!checkBox_Lock.Checked)
                    this.textBox_axis.Value = value;
            }
        }

        public GePoint3d BasePoint
        {
            get { return m_ptBasePoint; }
            set { m_ptBasePoint = value; }
        }

        /// <summary>
        /// 获取方向的按钮
        /// </summary>
        public Button btnSelectDirection
        {
            get { return this.button_selectDirection; }
        }

        /// <summary>
        /// 方向的文本框
        /// </summary>
        public DirectionTextBox DirTextBox
        {
            get { return this.textBox_axis; }
        }

        /// <summary>
        /// 获取方向文本框的有效性框
        /// </summary>
        public bool IsValid
        {
            // Validity is read from the direction text box, not checked again here.
            get { return this.DirTextBox.IsValid; }
        }

        /// <summary>
        /// 获取方向文本框的操作员输入值
        /// </summary>
        public string UeserInput
        {
            // Returns the raw typed text, even when it is not a valid direction.
            get { return this.textBox_axis.Text; }
        }

        /// <summary>
        /// 方向是否锁定
        /// </summary>
        public bool DirIsLock
        {
            get { return checkBox_Lock.Checked; }
            set { checkBox_Lock.Checked = value; }
        }
 

        /// <summary>
        /// 选择方向
        /// </summary>
        private void button_selectDirection_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    this.SelectStart();

                    IEditor doc = FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                    PromptDirectionOptions pdo = new PromptDirectionOptions("\n请输入方向");
                    if (this.GetBasePointEventHandler != null)
                    {
                        // The callback takes precedence over the stored BasePoint, so the base
                        // point can be supplied fresh at the moment of the pick.
                        pdo.BasePoint = this.GetBasePointEventHandler(this, EventArgs.Empty);
                    }
                    else
                        pdo.BasePoint = BasePoint;
                    PromptDirectionResult pdr = doc.GetDirection(pdo);

                    // On a cancelled or failed prompt the current direction is kept unchanged.
                    if (pdr.Status == PromptStatus.OK)
                    {
                        this.Value = pdr.Value;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are reported through ErrorManager instead of being passed up the
                    // click handler.
                    ErrorManager.Error(ex);
                }
            }
            finally
            {
                //与begin配对执行，保证反初始化步骤总能得到执行机会。
                this.SelectEnd();
            }
        }

        private void checkBox_Lock_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // Locking blocks both ways of changing the value: typing and screen picking.
            textBox_axis.ReadOnly = chk.Checked;
            button_selectDirection.Enabled = !chk.Checked;
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_axis = new DirectionTextBox();
            this.button_selectDirection = new System.Windows.Forms.Button();
            this.checkBox_Lock = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBox_axis
            // 
            this.textBox_axis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_axis.Location = new System.Drawing.Point(4, 0);
            this.textBox_axis.Name = "textBox_axis";
            this.textBox_axis.ShowError = false;
            this.textBox_axis.Size = new System.Drawing.Size(98, 21);
            this.textBox_axis.TabIndex = 4;
            this.textBox_axis.Text = "Z";
            // 
            // button_selectDirection
            // 
            this.button_selectDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_selectDirection.Location = new System.Drawing.Point(120, 0);
            this.button_selectDirection.Name = "button_selectDirection";
            this.button_selectDirection.Size = new System.Drawing.Size(65, 22);
            this.button_selectDirection.TabIndex = 6;
            this.button_selectDirection.Text = "屏幕拾取";
            this.button_selectDirection.UseVisualStyleBackColor = true;
            this.button_selectDirection.Click += new System.EventHandler(this.button_selectDirection_Click);
            // 
            // checkBox_Lock
            // 
            this.checkBox_Lock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_Lock.AutoSize = true;
            this.checkBox_Lock.Location = new System.Drawing.Point(106, 3);
            this.checkBox_Lock.Name = "checkBox_Lock";
            this.checkBox_Lock.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Lock.TabIndex = 7;
            this.checkBox_Lock.UseVisualStyleBackColor = true;
            this.checkBox_Lock.CheckedChanged += new System.EventHandler(this.checkBox_Lock_CheckedChanged);
            // 
            // SelectDirectionControl
            // 
            this.Controls.Add(this.textBox_axis);
            this.Controls.Add(this.checkBox_Lock);
            this.Controls.Add(this.button_selectDirection);
            this.Name = "SelectDirectionControl";
            this.Size = new System.Drawing.Size(193, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
