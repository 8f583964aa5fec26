/*
 * Connects a pipe component, through its Cref, to the head or tail of a branch. Init fills the
 * dialog from the component's current Cref. The current-node button replaces the target with the
 * active branch. OK clones four objects: the component, the branch it was connected to, the target
 * branch, and the chosen end's old partner. It then commits them all in one ComboMultiTrans call
 * and closes the dialog only if that call succeeds.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    /// <summary>
    /// 修改管件连接（Cref）：connects a tee/cross (or any component with a Cref) to the head or tail
    /// of another branch, picked as the current element. The branch end the component was connected
    /// to, and the component the chosen end was connected to, are released; all changes are made on
    /// clones and committed in one transaction, as BranchForm does for its ends.
    /// </summary>
    public class ModifyCrefConnect : PelretecBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_txtBranch;
        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.RadioButton m_radHead;
        private System.Windows.Forms.RadioButton m_radTail;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;

        /// <summary>
        /// Set once from the node passed in; every clone made in OK starts from it.
        /// </summary>
        private PipeComponent m_comp;
        /// <summary>
        /// Starts as the branch the Cref points at, or null, and is replaced by Button_CE_Click; OK
        /// refuses to run while it is null.
        /// </summary>
        private Branch m_target;

        public ModifyCrefConnect(NodeObject node)
        {
            InitializeComponent();
            m_comp = node as PipeComponent;
            Init();
        }

        private void Init()
        {
            m_lblName.Text = m_comp.GetPdmsName();
            m_target = null;
            m_txtBranch.Text = "";
            // The lookup needs both Cref and Accessor; without them the text stays empty and the
            // radio buttons keep the designer default, head.
            if (m_comp.Cref != null && m_comp.Accessor != null)
            {
                m_target = m_comp.Accessor.Get(m_comp.Cref) as Branch;
            }
            if (m_target != null)
            {
                m_txtBranch.Text = m_target.GetPdmsName();
                // Head is preselected only when the branch's Href is this component; every other
                // case shows tail.
                m_radTail.Checked = (m_target.Href != m_comp.Id);
                m_radHead.Checked = !m_radTail.Checked;
            }
        }

        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // Only a Branch is accepted; for any other active node the previous target and its
            // text are kept.
            if (node is Branch)
            {
                m_target = node as Branch;
                m_txtBranch.Text = m_target.GetPdmsName();
            }
            else
            {
                MessageBox.Show("请选择一个分支！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_target == null)
                {
                    MessageBox.Show("请选择一个分支！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ComboMultiTransaction trans = new ComboMultiTransaction();
                PipeComponent compClone = m_comp.Clone() as PipeComponent;

                // The branch end the component is connected to now lets it go.
                Branch oldBranch = null;
                Branch oldBranchClone = null;
                if (m_comp.Cref != null)
                {
                    oldBranch = m_comp.Accessor.Get(m_comp.Cref) as Branch;
                }
                if (oldBranch != null)
                {
                    oldBranchClone = oldBranch.Clone() as Branch;
                    // Both ends are checked, so a branch whose head and tail both name the
                    // component is released at each end.
                    if (oldBranchClone.Href == m_comp.Id)
                    {
                        oldBranchClone.Href = null;
                    }
                    if (oldBranchClone.Tref == m_comp.Id)
                    {
                        oldBranchClone.Tref = null;
                    }
                    trans.AddModify(oldBranch, oldBranchClone);
                }

                // When reconnecting to the same branch, the clone already edited above is reused,
                // so the released end and the new connection land on one object and that branch is
                // registered in the transaction only once.
                Branch targetClone = (m_target == oldBranch) ? oldBranchClone : m_target.Clone() as Branch;
                BranchEndComponent end = m_radHead.Checked ? targetClone.GetBranchHead() : targetClone.GetBranchTail();

                // The component the chosen end was connected to (if another) loses its Cref.
                ObjectId oldPartnerId = m_radHead.Checked ? m_target.Href : m_target.Tref;
                NodeObject oldPartner = null;
                NodeObject oldPartnerClone = null;
                // When the chosen end already points at this component, there is no other partner
                // to release.
                if (oldPartnerId != null && oldPartnerId != m_comp.Id)
                {
                    oldPartner = m_target.Accessor.Get(oldPartnerId);
                }
                if (oldPartner != null)
                {
                    oldPartnerClone = oldPartner.Clone() as NodeObject;
                }

                // ConnectTo is handed clones only, so the live objects stay untouched until the
                // transaction commits; oldPartnerClone is null when there is no partner.
                end.ConnectTo(compClone, oldPartnerClone);

                trans.AddModify(m_comp, compClone);
                // Skipped for the same branch, which was already added with its clone when the old
                // connection was released.
                if (m_target != oldBranch)
                {
                    trans.AddModify(m_target, targetClone);
                }
                if (oldPartner != null)
                {
                    trans.AddModify(oldPartner, oldPartnerClone);
                }
                // On failure the dialog stays open with the user's choices, so OK can be tried
                // again.
                if (!CommonTransInterface.ComboMultiTrans(trans))
                {
                    MessageBox.Show("修改连接失败！");
                    return;
                }
                Close();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show("修改连接过程中出现错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // Nothing in the model is changed before OK, so closing here leaves it as it was.
            Close();
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtBranch = new System.Windows.Forms.TextBox();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.m_radHead = new System.Windows.Forms.RadioButton();
            this.m_radTail = new System.Windows.Forms.RadioButton();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "管件：";
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(70, 12);
            this.m_lblName.Name = "m_lblName";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Text = "连接分支：";
            // 
            // m_txtBranch
            // 
            this.m_txtBranch.Location = new System.Drawing.Point(80, 36);
            this.m_txtBranch.Name = "m_txtBranch";
            this.m_txtBranch.ReadOnly = true;
            this.m_txtBranch.Size = new System.Drawing.Size(140, 21);
            this.m_txtBranch.TabIndex = 0;
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(226, 35);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 1;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Button_CE_Click);
            // 
            // m_radHead
            // 
            this.m_radHead.AutoSize = true;
            this.m_radHead.Checked = true;
            this.m_radHead.Location = new System.Drawing.Point(80, 66);
            this.m_radHead.Name = "m_radHead";
            this.m_radHead.TabIndex = 2;
            this.m_radHead.TabStop = true;
            this.m_radHead.Text = "分支头";
            // 
            // m_radTail
            // 
            this.m_radTail.AutoSize = true;
            this.m_radTail.Location = new System.Drawing.Point(160, 66);
            this.m_radTail.Name = "m_radTail";
            this.m_radTail.TabIndex = 3;
            this.m_radTail.Text = "分支尾";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 98);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(226, 98);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(63, 23);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // ModifyCrefConnect
            // 
            this.ClientSize = new System.Drawing.Size(301, 133);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_txtBranch);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.m_radHead);
            this.Controls.Add(this.m_radTail);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyCrefConnect";
            this.Text = "修改管件连接";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
