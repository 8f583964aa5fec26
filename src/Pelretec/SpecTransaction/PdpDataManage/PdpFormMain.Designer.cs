namespace Pelretec.SpecTransaction.PdpDataManage
{
    partial class PdpFormMain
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdpFormMain));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_openAllIdx = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView_main = new System.Windows.Forms.TreeView();
            this.imageList_ForPdp = new System.Windows.Forms.ImageList(this.components);
            this.button_convertToPelretec = new System.Windows.Forms.Button();
            this.button_quit = new System.Windows.Forms.Button();
            this.button_collector = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button_openAllIdx);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "系统设置";
            // 
            // button_openAllIdx
            // 
            this.button_openAllIdx.Location = new System.Drawing.Point(260, 12);
            this.button_openAllIdx.Name = "button_openAllIdx";
            this.button_openAllIdx.Size = new System.Drawing.Size(70, 23);
            this.button_openAllIdx.TabIndex = 2;
            this.button_openAllIdx.Text = "浏览";
            this.button_openAllIdx.UseVisualStyleBackColor = true;
            this.button_openAllIdx.Click += new System.EventHandler(this.button_openAllIdx_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(95, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(157, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "总索引数据库:";
            // 
            // treeView_main
            // 
            this.treeView_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_main.HideSelection = false;
            this.treeView_main.ImageIndex = 0;
            this.treeView_main.ImageList = this.imageList_ForPdp;
            this.treeView_main.Location = new System.Drawing.Point(10, 76);
            this.treeView_main.Name = "treeView_main";
            this.treeView_main.SelectedImageIndex = 0;
            this.treeView_main.Size = new System.Drawing.Size(326, 382);
            this.treeView_main.TabIndex = 0;
            // 
            // imageList_ForPdp
            // 
            this.imageList_ForPdp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ForPdp.ImageStream")));
            this.imageList_ForPdp.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_ForPdp.Images.SetKeyName(0, "PIPE.ico");
            this.imageList_ForPdp.Images.SetKeyName(1, "VALV.ico");
            this.imageList_ForPdp.Images.SetKeyName(2, "GASK.ico");
            this.imageList_ForPdp.Images.SetKeyName(3, "BBLT.ico");
            this.imageList_ForPdp.Images.SetKeyName(4, "INST.ico");
            this.imageList_ForPdp.Images.SetKeyName(5, "NOZZ.ico");
            // 
            // button_convertToPelretec
            // 
            this.button_convertToPelretec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_convertToPelretec.Location = new System.Drawing.Point(130, 464);
            this.button_convertToPelretec.Name = "button_convertToPelretec";
            this.button_convertToPelretec.Size = new System.Drawing.Size(103, 23);
            this.button_convertToPelretec.TabIndex = 1;
            this.button_convertToPelretec.Text = "生成到Pdmax";
            this.button_convertToPelretec.UseVisualStyleBackColor = true;
            this.button_convertToPelretec.Click += new System.EventHandler(this.button_convertToPelretec_Click);
            // 
            // button_quit
            // 
            this.button_quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_quit.Location = new System.Drawing.Point(252, 464);
            this.button_quit.Name = "button_quit";
            this.button_quit.Size = new System.Drawing.Size(75, 23);
            this.button_quit.TabIndex = 2;
            this.button_quit.Text = "退出";
            this.button_quit.UseVisualStyleBackColor = true;
            this.button_quit.Visible = false;
            // 
            // button_collector
            // 
            this.button_collector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_collector.Location = new System.Drawing.Point(32, 464);
            this.button_collector.Name = "button_collector";
            this.button_collector.Size = new System.Drawing.Size(75, 23);
            this.button_collector.TabIndex = 3;
            this.button_collector.Text = "搜集";
            this.button_collector.UseVisualStyleBackColor = true;
            this.button_collector.Visible = false;
            // 
            // PdpFormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 499);
            this.Controls.Add(this.button_collector);
            this.Controls.Add(this.button_quit);
            this.Controls.Add(this.treeView_main);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_convertToPelretec);
            this.Name = "PdpFormMain";
            this.Text = "导入标准库";
            this.Load += new System.EventHandler(this.PdpFormMain_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_openAllIdx;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeView_main;
        private System.Windows.Forms.ImageList imageList_ForPdp;
        private System.Windows.Forms.Button button_convertToPelretec;
        private System.Windows.Forms.Button button_quit;
        private System.Windows.Forms.Button button_collector;
    }
}
