/*
 * Provides a user control holding one docked TabControl, where callers add pages keyed by module
 * name, each filled by a given control, and remove them by the same key. Adding a page under a key
 * that already exists replaces the old page, so each module has at most one tab.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.ProgramLogin;

namespace DaldaZo
{
    public class PelretecTabControl : UserControl
    {
        public PelretecTabControl()
        {
            InitializeComponent();
        }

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
        /// Matches the page's Name, which AddTabPage sets to strModule. An unknown key removes
        /// nothing.
        /// </summary>
        public void ReMoveTabPage(string strModule)
        {
            tabControl1.SuspendLayout();
            tabControl1.Controls.RemoveByKey(strModule);
            tabControl1.ResumeLayout(false);
        }

        /// <summary>
        /// The content's Name is overwritten with the same fixed string for every page, and it is
        /// docked to fill the page.
        /// </summary>
        public void AddTabPage(string strModule, Control content)
        {
            try
            {
                content.Dock = DockStyle.Fill;
                content.Location = new System.Drawing.Point(3, 3);
                content.Name = "pelretecMenuControl1";
                content.Size = new System.Drawing.Size(285, 22);

                
                    this.SuspendLayout();
                    this.tabControl1.SuspendLayout();
                    TabPage tabPage = new TabPage();
                    tabPage.SuspendLayout();
                    tabPage.Controls.Add(content);
                    tabPage.Location = new System.Drawing.Point(4, 21);
                    // Name and Text are both the module string: Name is the key used by
                    // RemoveByKey, and Text is the tab caption.
                    tabPage.Name = strModule;
                    tabPage.Padding = new System.Windows.Forms.Padding(3);
                    tabPage.Size = new System.Drawing.Size(291, 20);
                    tabPage.TabIndex = 0;
                    tabPage.Text = strModule;
                    tabPage.UseVisualStyleBackColor = true;

                    // Removing any page with the same key before adding keeps one page per module,
                    // and the new page goes last.
                    this.tabControl1.Controls.RemoveByKey(tabPage.Name);
                    this.tabControl1.Controls.Add(tabPage);
                    this.tabControl1.ResumeLayout(false);
                    tabPage.ResumeLayout(false);
                
            }
            catch (Exception ex)
            {
                // The exception propagates, so the ResumeLayout and Update after the try are
                // skipped.
                throw ex;
            }

            // Matches the SuspendLayout called on this control at the start of the try.
            this.ResumeLayout(false);
            this.Update();
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(299, 53);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Visible = true;
            this.tabControl1.Padding = new System.Drawing.Point(20, 3);
            //
            // PelretecTabControl
            //
           
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PelretecTabControl";
            this.Size = new System.Drawing.Size(299, 53);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The only child control; every page is added to and removed from it.
        /// </summary>
        private TabControl tabControl1;
        #endregion
    }
}
