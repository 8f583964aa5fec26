/*
 * A small dialog that lets the user pick one point from a list of GmPPoint, showing each point's
 * Number as text. The first entry is selected in advance, and the OK and Cancel buttons set
 * DialogResult so that ShowDialog closes the form. Afterwards the caller reads the choice through
 * the ListBox property.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.PipeTransaction
{
    public class CrefSelect : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox m_listView;
        private Button m_btnOK;
        private Button m_btnCancel;

        //初始化
        public CrefSelect(IList<GmPPoint> list)
        {
            InitializeComponent(); 
            // Items are added in the order of the input list, so a list index matches the position
            // of the same point in the list that was passed in.
            foreach (GmPPoint ppoint in list)
            {
                m_listView.Items.Add(ppoint.Number.ToString());
            }

            // An empty input list leaves nothing selected, so SelectedIndex stays at -1 after the
            // dialog closes.
            if (m_listView.Items.Count > 0)
            {
                m_listView.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Exposes the inner ListBox itself rather than a copy of its value, so the caller can read
        /// SelectedIndex or SelectedItem.
        /// </summary>
        public ListBox ListBox
        {
            get { return m_listView; }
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
        #region Windows 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_listView = new System.Windows.Forms.ListBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            this.m_listView.FormattingEnabled = true;
            this.m_listView.ItemHeight = 12;
            this.m_listView.Location = new System.Drawing.Point(12, 12);
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(126, 88);
            this.m_listView.TabIndex = 0;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(12, 106);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(55, 22);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "确 定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(83, 106);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(55, 22);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "取 消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // CrefSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(150, 139);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_listView);
            this.Name = "CrefSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "端口选择";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
