using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommandUI;

using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
namespace Pelretec.PipeTransaction
{
    partial class BranchConnectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose() ;
            }
            base.Dispose( disposing ) ;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbHTSelect = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbConnectTo = new System.Windows.Forms.ComboBox();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "头/尾： ";
            // 
            // m_cmbHTSelect
            // 
            this.m_cmbHTSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHTSelect.FormattingEnabled = true;
            this.m_cmbHTSelect.Items.AddRange(new object[] {
            "Head",
            "Tail"});
            this.m_cmbHTSelect.Location = new System.Drawing.Point(83, 12);
            this.m_cmbHTSelect.Name = "m_cmbHTSelect";
            this.m_cmbHTSelect.Size = new System.Drawing.Size(77, 20);
            this.m_cmbHTSelect.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "连接到： ";
            // 
            // m_cmbConnectTo
            // 
            this.m_cmbConnectTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbConnectTo.FormattingEnabled = true;
            this.m_cmbConnectTo.Items.AddRange(new object[] {
            "None",
            "BranchHead",
            "BranchTail",
            "Tee",
            "Nozzle",
            "First Member",
            "Last Member",
            "Else"});
            this.m_cmbConnectTo.Location = new System.Drawing.Point(83, 41);
            this.m_cmbConnectTo.Name = "m_cmbConnectTo";
            this.m_cmbConnectTo.Size = new System.Drawing.Size(134, 20);
            this.m_cmbConnectTo.TabIndex = 1;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(154, 102);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 4;
            this.m_btnClose.Text = "关 闭";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(18, 73);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 2;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Buuton_CE_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(18, 102);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(63, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "应 用";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // BranchConnectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(235, 136);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_cmbConnectTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cmbHTSelect);
            this.Name = "BranchConnectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "分支头尾连接";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private ComboBox m_cmbHTSelect;
        private Label label2;
        private ComboBox m_cmbConnectTo;
        private Button m_btnClose;
        private Button m_btnCE;
        private Button button1;
    }

    /// <summary>
    /// 分支头尾连接窗体
    /// </summary>
    public partial class BranchConnectionForm : PelretecBaseForm
    {
        private Branch m_branchBack;
        public BranchConnectionForm( Branch branch, NodeObject owner, TranType eTransType )
        {
            this.InitializeComponent() ;
            if (eTransType == TranType.eCreate && !CommonTransaction.CommonTransInterface.CreateNodeToParent(branch,owner, false))
            {
                MessageBox.Show("创建分支节点失败！");
                return;
            }

            m_branchBack = branch;
            Init();
        }

        private void Init()
        {
            m_cmbHTSelect.SelectedIndex = 0;
            m_cmbConnectTo.SelectedIndex = 0;
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_cmbConnectTo.Text == "None") return;

                Hide();

                int iSelect = m_cmbHTSelect.SelectedIndex;
                Branch copyBranch = m_branchBack.Clone() as Branch;

                BranchConnectTrans branchConnectTrans = new BranchConnectTrans(copyBranch);
                CommonTransaction.ModifyNodeCommand modifygrdCommand = null;
                CommonTransaction.ComplexCommand transMultiCommand = new CommonTransaction.ComplexCommand();
                CommonTransaction.ModifyNodeCommand modifyBranchCommand ;
                switch (iSelect)
                {
                    case 0:
                        branchConnectTrans.SelectHead(ConnectTypeTool.StringToEnum(m_cmbConnectTo.Text));

                        if (branchConnectTrans.TargetHead != null)
                        {
                            modifygrdCommand = new CommonTransaction.ModifyNodeCommand(
                                                                                             branchConnectTrans.TargetHead,
                                                                                             branchConnectTrans.BackTargetHead,
                                                                                             false);
                            SpcoSelectTrans spcoSelTrans = new SpcoSelectTrans(copyBranch.Pspec,
                                                                           "TUBE",
                                                                           copyBranch.GetBranchHeadPort().Bore);
                            Catalogue.CatalogueDomain.Spco spcoTube= spcoSelTrans.Select(false);
                            if (spcoTube != null)
                            {
                                copyBranch.Hstube = spcoTube.Id;
                            }
                        }
                        break;
                    case 1:
                         branchConnectTrans.SelectTail(ConnectTypeTool.StringToEnum(m_cmbConnectTo.Text));
                        if (branchConnectTrans.TargetTail != null)
                        {
                            modifygrdCommand = new CommonTransaction.ModifyNodeCommand(
                                                                                             branchConnectTrans.TargetTail,
                                                                                             branchConnectTrans.BackTargetTail,
                                                                                             false);
                    
                        }
                        break;
                    default:
                        break;
                }

                if (modifygrdCommand != null || m_cmbConnectTo.Text == "Last Member" || m_cmbConnectTo.Text == "First Member")
                {
                    if (modifygrdCommand != null)
                        transMultiCommand.Add(modifygrdCommand);

                    modifyBranchCommand = new CommonTransaction.ModifyNodeCommand(copyBranch, m_branchBack, true);
                    transMultiCommand.Add(modifyBranchCommand);
                    bool bResult = transMultiCommand.Execute();
                    if (!bResult)
                    {
                        MessageBox.Show("连接分支失败!");
                        Show();
                        return;
                    }

                    copyBranch.GetModule().CommandManager.Add(transMultiCommand);
                }
                Show();
            }
            catch (System.Exception)
            {
                Show();
                MessageBox.Show("连接分支失败!");
            }

        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Buuton_CE_Click(object sender, EventArgs e)
        {
            NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (activeNode as Branch != null)
            {
                m_branchBack = activeNode as Branch;
                Init();
            }
            else
            {
                MessageBox.Show("不能对当前节点进行操作！");
            }
        }
    }
}
