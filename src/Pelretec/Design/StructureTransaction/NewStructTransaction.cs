/*
 * Asks for a name and creates a structure node of the given type under an owner node. The
 * constructor proposes a name with StructNodeNames.ExtractAutoNodeName from the owner and the
 * type. OK builds an instance of the type, gives it the trimmed name and hands it to
 * CommonTransInterface.CreateNodeToParent. The dialog closes only when that call succeeds.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructureTransaction.StructCommon;
using Pelretec.FrameWork;

namespace Pelretec.Design.StructureTransaction
{
    /// <summary>
    /// 创建结构节点(STRU/FRMW/SUBS/SBFR): the name is proposed from the owner's name and its
    /// children of the type; 确定 creates the node of the type under the owner.
    /// </summary>
    internal class NewStructTransaction : PelretecBaseForm
    {
        private NodeObject m_owner;
        private string m_strType;

        private Label m_lblName;
        private TextBox m_txtName;
        private Button m_btnOK;
        private Button m_btnCancel;

        public NewStructTransaction(NodeObject owner, string strType)
        {
            m_owner = owner;
            m_strType = strType;
            InitializeComponent();
            // Comes after InitializeComponent, which creates m_txtName.
            m_txtName.Text = StructNodeNames.ExtractAutoNodeName(owner, strType);
        }

        private void InitializeComponent()
        {
            this.m_lblName = new Label();
            this.m_txtName = new TextBox();
            this.m_btnOK = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(12, 15);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Text = "名称:";
            // 
            // m_txtName
            // 
            this.m_txtName.Location = new System.Drawing.Point(60, 12);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(200, 21);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(104, 48);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.Text = "确定";
            this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(185, 48);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            // 
            // NewStructTransaction
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 84);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewStructTransaction";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject node = NodeObject.CreateInstance(m_strType);
                // An unknown type gives no node; the dialog stays open.
                if (node == null)
                {
                    return;
                }
                node.Name = m_txtName.Text.Trim();
                // If the create fails, the dialog stays open so the name can be changed.
                if (CommonTransInterface.CreateNodeToParent(node, m_owner, true))
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception is passed to ErrorManager and the dialog stays open.
                Pelretec.ErrorManager.Error(ex);
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
