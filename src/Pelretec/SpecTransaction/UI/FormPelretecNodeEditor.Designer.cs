using Pelretec.Windows.Forms;

namespace Pelretec.SpecTransaction.UI
{
    partial class FormPelretecNodeEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPelretecNodeEditor));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btnSetEditionCE = new System.Windows.Forms.Button();
            this.m_Editor = new ControlObjectDataGridViewEditor();
            this.m_cBoxNodeType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_btnSetEditionCE);
            this.groupBox1.Controls.Add(this.m_Editor);
            this.groupBox1.Controls.Add(this.m_cBoxNodeType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(434, 299);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "子节点属性";
            // 
            // m_btnSetEditionCE
            // 
            this.m_btnSetEditionCE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSetEditionCE.Image = ((System.Drawing.Image)(resources.GetObject("m_btnSetEditionCE.Image")));
            this.m_btnSetEditionCE.Location = new System.Drawing.Point(399, 20);
            this.m_btnSetEditionCE.Name = "m_btnSetEditionCE";
            this.m_btnSetEditionCE.Size = new System.Drawing.Size(29, 24);
            this.m_btnSetEditionCE.TabIndex = 3;
            this.toolTip1.SetToolTip(this.m_btnSetEditionCE, "编辑导航栏当前选中的节点");
            this.m_btnSetEditionCE.UseVisualStyleBackColor = true;
            this.m_btnSetEditionCE.Click += new System.EventHandler(this.m_btnSetEditionCE_Click);
            // 
            // m_Editor
            // 
            this.m_Editor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Editor.CurrentConfig = null;
            this.m_Editor.EditService = null;
            this.m_Editor.Location = new System.Drawing.Point(6, 50);
            this.m_Editor.Name = "m_Editor";
            this.m_Editor.ShowApplyButton = false;
            this.m_Editor.Size = new System.Drawing.Size(422, 243);
            this.m_Editor.TabIndex = 2;
            // 
            // m_cBoxNodeType
            // 
            this.m_cBoxNodeType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cBoxNodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxNodeType.FormattingEnabled = true;
            this.m_cBoxNodeType.Location = new System.Drawing.Point(108, 24);
            this.m_cBoxNodeType.Name = "m_cBoxNodeType";
            this.m_cBoxNodeType.Size = new System.Drawing.Size(285, 20);
            this.m_cBoxNodeType.TabIndex = 1;
            this.toolTip1.SetToolTip(this.m_cBoxNodeType, "被编辑节点的子节点类型");
            this.m_cBoxNodeType.SelectedIndexChanged += new System.EventHandler(this.m_cBoxNodeType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "子节点类型";
            // 
            // FormPelretecNodeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 323);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormPelretecNodeEditor";
            this.TabText = "FormPelretecNodeEditor";
            this.Text = "FormPelretecNodeEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPelretecNodeEditor_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cBoxNodeType;
        private ControlObjectDataGridViewEditor m_Editor;
        private System.Windows.Forms.Button m_btnSetEditionCE;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
