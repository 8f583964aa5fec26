namespace Pelretec.Design.Equip.UI
{
    partial class NozzleTypeSelect
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (sellaRaControl1 != null)
            {
                sellaRaControl1.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NozzleTypeSelect));
            this.SpecComboBox = new System.Windows.Forms.ComboBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_quit = new System.Windows.Forms.Button();
            this.ExistFlag = new System.Windows.Forms.Label();
            this.ceNode = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView_specData = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sellaRaControl1 = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
            this.button_apply = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SpecComboBox
            // 
            this.SpecComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SpecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpecComboBox.FormattingEnabled = true;
            this.SpecComboBox.Location = new System.Drawing.Point(46, 15);
            this.SpecComboBox.Name = "SpecComboBox";
            this.SpecComboBox.Size = new System.Drawing.Size(177, 20);
            this.SpecComboBox.TabIndex = 5;
            this.SpecComboBox.SelectedIndexChanged += new System.EventHandler(this.SpecComboBox_SelectedIndexChanged_1);
            // 
            // button_ok
            // 
            this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ok.Location = new System.Drawing.Point(197, 242);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 9;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_quit
            // 
            this.button_quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_quit.Location = new System.Drawing.Point(278, 242);
            this.button_quit.Name = "button_quit";
            this.button_quit.Size = new System.Drawing.Size(75, 23);
            this.button_quit.TabIndex = 10;
            this.button_quit.Text = "取消";
            this.button_quit.UseVisualStyleBackColor = true;
            this.button_quit.Click += new System.EventHandler(this.button_quit_Click);
            // 
            // ExistFlag
            // 
            this.ExistFlag.AutoSize = true;
            this.ExistFlag.ForeColor = System.Drawing.Color.Black;
            this.ExistFlag.Location = new System.Drawing.Point(83, 9);
            this.ExistFlag.Name = "ExistFlag";
            this.ExistFlag.Size = new System.Drawing.Size(41, 12);
            this.ExistFlag.TabIndex = 11;
            this.ExistFlag.Text = "label1";
            // 
            // ceNode
            // 
            this.ceNode.Location = new System.Drawing.Point(2, 4);
            this.ceNode.Name = "ceNode";
            this.ceNode.Size = new System.Drawing.Size(75, 23);
            this.ceNode.TabIndex = 12;
            this.ceNode.Text = "当前节点";
            this.ceNode.UseVisualStyleBackColor = true;
            this.ceNode.Click += new System.EventHandler(this.ceNode_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(2, 33);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(434, 203);
            this.splitContainer1.SplitterDistance = 229;
            this.splitContainer1.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.treeView_specData);
            this.groupBox1.Controls.Add(this.SpecComboBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 203);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "等级数据";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "规范:";
            // 
            // treeView_specData
            // 
            this.treeView_specData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_specData.HideSelection = false;
            this.treeView_specData.ImageIndex = 0;
            this.treeView_specData.ImageList = this.imageList1;
            this.treeView_specData.Location = new System.Drawing.Point(3, 41);
            this.treeView_specData.Name = "treeView_specData";
            this.treeView_specData.SelectedImageIndex = 0;
            this.treeView_specData.Size = new System.Drawing.Size(220, 156);
            this.treeView_specData.TabIndex = 6;
            this.treeView_specData.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_specData_BeforeExpand);
            this.treeView_specData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_specData_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TeklaStructures_resources_PROFILE_LIBRARY.ico");
            this.imageList1.Images.SetKeyName(1, "TeklaStructures_resources_PROFILE_RULE.ico");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sellaRaControl1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(201, 203);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览图形";
            // 
            // sellaRaControl1
            // 
            this.sellaRaControl1.BackColor = System.Drawing.SystemColors.ControlText;
            this.sellaRaControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellaRaControl1.Location = new System.Drawing.Point(3, 17);
            this.sellaRaControl1.Name = "sellaRaControl1";
            this.sellaRaControl1.Size = new System.Drawing.Size(195, 183);
            this.sellaRaControl1.TabIndex = 0;
            // 
            // button_apply
            // 
            this.button_apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_apply.Location = new System.Drawing.Point(358, 242);
            this.button_apply.Name = "button_apply";
            this.button_apply.Size = new System.Drawing.Size(75, 23);
            this.button_apply.TabIndex = 14;
            this.button_apply.Text = "应用";
            this.button_apply.UseVisualStyleBackColor = true;
            this.button_apply.Click += new System.EventHandler(this.button_apply_Click);
            // 
            // NozzleTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 272);
            this.Controls.Add(this.button_apply);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ceNode);
            this.Controls.Add(this.ExistFlag);
            this.Controls.Add(this.button_quit);
            this.Controls.Add(this.button_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(1097, 740);
            this.MaximizeBox = false;
            this.Name = "NozzleTypeSelect";
            this.Text = "修改管嘴等级";
            this.VisibleChanged += new System.EventHandler(this.NozzleTypeSelect_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NozzleTypeSelect_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox SpecComboBox;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_quit;
        private System.Windows.Forms.Label ExistFlag;
        private System.Windows.Forms.Button ceNode;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeView_specData;
        private System.Windows.Forms.GroupBox groupBox2;
        private Pelretec.Forms.DwgViewerUI.SellaRaControl sellaRaControl1;
        private System.Windows.Forms.Button button_apply;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
    }
}
