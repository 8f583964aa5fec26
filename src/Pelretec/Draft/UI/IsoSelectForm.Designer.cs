namespace Pelretec.Draft.UI
{
    partial class IsoSelectForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Form_IsoSpec = new Pelretec.Draft.DraftModifySpec.ModifyIsoSpecForm();
            this.Button_OK = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_AddModel = new System.Windows.Forms.Button();
            this.Button_RemoveModel = new System.Windows.Forms.Button();
            this.Button_RemoveAll = new System.Windows.Forms.Button();
            this.SimpleNavigation_Models = new Pelretec.Forms.SimpleNavigation();
            this.ListBox_Model = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TextBox_GotoNode = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Form_IsoSpec
            // 
            this.Form_IsoSpec.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Form_IsoSpec.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Form_IsoSpec.Location = new System.Drawing.Point( -1, 3 );
            this.Form_IsoSpec.MinimumSize = new System.Drawing.Size( 100, 100 );
            this.Form_IsoSpec.Name = "Form_IsoSpec";
            this.Form_IsoSpec.ClientSize = new System.Drawing.Size( 495, 252 );
            this.Form_IsoSpec.TopLevel = false;
            this.Form_IsoSpec.Text = "修改轴测图规则";
            this.Form_IsoSpec.ControlBox = false;
            this.Form_IsoSpec.Visible = true;
            // 
            // Button_OK
            // 
            this.Button_OK.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Button_OK.Location = new System.Drawing.Point( 312, 496 );
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size( 75, 23 );
            this.Button_OK.TabIndex = 2;
            this.Button_OK.Text = "确定(&O)";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new System.EventHandler( this.Button_OK_Click );
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point( 402, 496 );
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size( 75, 23 );
            this.Button_Cancel.TabIndex = 3;
            this.Button_Cancel.Text = "关闭(&X)";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler( this.Button_Cancel_Click );
            // 
            // Button_AddModel
            // 
            this.Button_AddModel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Button_AddModel.Location = new System.Drawing.Point( 227, 49 );
            this.Button_AddModel.Name = "Button_AddModel";
            this.Button_AddModel.Size = new System.Drawing.Size( 40, 23 );
            this.Button_AddModel.TabIndex = 9;
            this.Button_AddModel.Text = "→";
            this.Button_AddModel.Click += new System.EventHandler( this.Button_AddModel_Click );
            // 
            // Button_RemoveModel
            // 
            this.Button_RemoveModel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Button_RemoveModel.Location = new System.Drawing.Point( 227, 79 );
            this.Button_RemoveModel.Name = "Button_RemoveModel";
            this.Button_RemoveModel.Size = new System.Drawing.Size( 40, 23 );
            this.Button_RemoveModel.TabIndex = 5;
            this.Button_RemoveModel.Text = "←";
            this.Button_RemoveModel.UseVisualStyleBackColor = true;
            this.Button_RemoveModel.Click += new System.EventHandler( this.Button_RemoveModel_Click );
            // 
            // Button_RemoveAll
            // 
            this.Button_RemoveAll.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Button_RemoveAll.Location = new System.Drawing.Point( 227, 108 );
            this.Button_RemoveAll.Name = "Button_RemoveAll";
            this.Button_RemoveAll.Size = new System.Drawing.Size( 40, 23 );
            this.Button_RemoveAll.TabIndex = 6;
            this.Button_RemoveAll.Text = "清除";
            this.Button_RemoveAll.UseVisualStyleBackColor = true;
            this.Button_RemoveAll.Click += new System.EventHandler( this.Button_RemoveAll_Click );
            // 
            // SimpleNavigation_Models
            // 
            this.SimpleNavigation_Models.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.SimpleNavigation_Models.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SimpleNavigation_Models.FullRowSelect = true;
            this.SimpleNavigation_Models.HideSelection = false;
            this.SimpleNavigation_Models.ImageIndex = 0;
            this.SimpleNavigation_Models.Location = new System.Drawing.Point( 6, 50 );
            this.SimpleNavigation_Models.Name = "SimpleNavigation_Models";
            this.SimpleNavigation_Models.RootNode = null;
            this.SimpleNavigation_Models.SelectedImageIndex = 0;
            this.SimpleNavigation_Models.ShowLines = false;
            this.SimpleNavigation_Models.Size = new System.Drawing.Size( 201, 172 );
            this.SimpleNavigation_Models.TabIndex = 7;
            // 
            // ListBox_Model
            // 
            this.ListBox_Model.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ListBox_Model.FormattingEnabled = true;
            this.ListBox_Model.ItemHeight = 12;
            this.ListBox_Model.Location = new System.Drawing.Point( 289, 50 );
            this.ListBox_Model.Name = "ListBox_Model";
            this.ListBox_Model.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.ListBox_Model.Size = new System.Drawing.Size( 140, 172 );
            this.ListBox_Model.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupBox2.Controls.Add( this.label1 );
            this.groupBox2.Controls.Add( this.TextBox_GotoNode );
            this.groupBox2.Controls.Add( this.SimpleNavigation_Models );
            this.groupBox2.Controls.Add( this.ListBox_Model );
            this.groupBox2.Controls.Add( this.Button_RemoveAll );
            this.groupBox2.Controls.Add( this.Button_RemoveModel );
            this.groupBox2.Controls.Add( this.Button_AddModel );
            this.groupBox2.Location = new System.Drawing.Point( 12, 261 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 467, 229 );
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "出图模型的筛选";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 6, 26 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 41, 12 );
            this.label1.TabIndex = 11;
            this.label1.Text = "转到：";
            // 
            // TextBox_GotoNode
            // 
            this.TextBox_GotoNode.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.TextBox_GotoNode.Location = new System.Drawing.Point( 53, 23 );
            this.TextBox_GotoNode.Name = "TextBox_GotoNode";
            this.TextBox_GotoNode.Size = new System.Drawing.Size( 154, 21 );
            this.TextBox_GotoNode.TabIndex = 10;
            this.TextBox_GotoNode.KeyUp += new System.Windows.Forms.KeyEventHandler( this.TextBox_GotoNode_KeyUp );
            // 
            // IsoSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 506, 529 );
            this.Controls.Add( this.Form_IsoSpec );
            this.Controls.Add( this.Button_Cancel );
            this.Controls.Add( this.Button_OK );
            this.Controls.Add( this.groupBox2 );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.IsoSelectForm_FormClosing );
            this.MinimumSize = new System.Drawing.Size( 492, 506 );
            this.Name = "IsoSelectForm";
            this.Text = "轴测图设置";
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private Pelretec.Draft.DraftModifySpec.ModifyIsoSpecForm Form_IsoSpec;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_AddModel;
        private System.Windows.Forms.Button Button_RemoveModel;
        public System.Windows.Forms.Button Button_RemoveAll;
        private Pelretec.Forms.SimpleNavigation SimpleNavigation_Models;
        private System.Windows.Forms.ListBox ListBox_Model;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox TextBox_GotoNode;
        private System.Windows.Forms.Label label1;
    }
}
