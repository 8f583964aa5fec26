/*
 * Shows an About window with fixed product text, a picture and an info control, plus two buttons:
 * one closes the window and the other asks for the licence dialog through a named message.
 */
namespace Pelretec.CommandUI.AboutLicence
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Pelretec.Msg;

    public class PelretecAboutForm : Form
    {
        #region 公有

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelretecAboutForm()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because label1 is created there and would
            // still be null before it.
            SetLabel();
        }

        #endregion

        #region Private Method
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">e</param>
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // A form opened with Show is disposed on Close; a form opened with ShowDialog is only
            // hidden and can be shown again.
            this.Close();
        } 

        /// <summary>
        /// 设置Label
        /// </summary>
        private void SetLabel()
        {
            this.label1.Text = "三维工厂设计软件Pdmax\r\n\r\n1.3.0版\r\n\r\n" +
                               "(C) 2008 示例科技\r\n\r\n保留所有权利";
        }

        /// <summary>
        /// 显示Lisence界面
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void m_btnShowLicenceDlg_Click(object sender, EventArgs e)
        {
            // The licence dialog is reached only through a message identified by the string name,
            // so this form holds no reference to it; the name has to match the one the handling
            // side expects.
            Pelretec.Msg.Message showLisenceWnd = new Pelretec.Msg.Message("ShowLicenceDlg");
            showLisenceWnd.Invoke();
        }

        #endregion

        #endregion

        #region CS生成代码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button m_btnShowLicenceDlg;
        private System.Windows.Forms.Button m_btnClose;
        private TouchInfoControl touchInfoControl1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This form's InitializeComponent never assigns components, so it stays null here and
            // the child controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// 此方法的内容将由代码编辑器修改。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelretecAboutForm));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnShowLicenceDlg = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.touchInfoControl1 = new Pelretec.CommandUI.AboutLicence.TouchInfoControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            this.label1.Location = new System.Drawing.Point(6, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 93);
            this.label1.TabIndex = 0;
            this.label1.Text = "三维工厂设计软件Pdmax\r\n\r\n1.3.0版\r\n\r\n(C) 2008 示例科技\r\n\r\n保留所有权利";

            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(305, 138);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "软件信息";

            this.m_btnShowLicenceDlg.Location = new System.Drawing.Point(12, 303);
            this.m_btnShowLicenceDlg.Name = "m_btnShowLicenceDlg";
            this.m_btnShowLicenceDlg.Size = new System.Drawing.Size(105, 23);
            this.m_btnShowLicenceDlg.TabIndex = 2;
            this.m_btnShowLicenceDlg.Text = "注册授权(&L)";
            this.m_btnShowLicenceDlg.UseVisualStyleBackColor = true;
            this.m_btnShowLicenceDlg.Click += new System.EventHandler(this.m_btnShowLicenceDlg_Click);

            this.m_btnClose.Location = new System.Drawing.Point(346, 303);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(105, 23);
            this.m_btnClose.TabIndex = 2;
            this.m_btnClose.Text = "关闭(&X)";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);

            this.touchInfoControl1.Location = new System.Drawing.Point(12, 156);
            this.touchInfoControl1.Name = "touchInfoControl1";
            this.touchInfoControl1.Size = new System.Drawing.Size(305, 134);
            this.touchInfoControl1.TabIndex = 3;

            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(323, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 278);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 338);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.touchInfoControl1);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnShowLicenceDlg);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PelretecAboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于Pdmax";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
