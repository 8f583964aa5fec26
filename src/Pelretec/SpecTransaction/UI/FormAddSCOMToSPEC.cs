/*
 * A dialog that asks for a selection type, a shop flag, and a material and a detail text.
 * Initialize passes the grid and category to the text picker and fills its lists, so it must be
 * called before the dialog is shown; the caller reads the properties after OK.
 */
using System;
using System.Windows.Forms;

using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 添加元件到等级: asks for what the components chosen in the grid get in the spec, the
    /// selection type (STYPE), the shop flag, and the material and detail texts.
    /// </summary>
    public class FormAddSCOMToSPEC : Form
    {
        private Label m_labelSType;
        private TextBox m_tBoxSType;
        private CheckBox m_cBoxShop;
        private ControlMDTextList m_cMDTextList;
        private Button m_btnOK;
        private Button m_btnCancel;

        public FormAddSCOMToSPEC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The texts offered are the current catalogue's; the title names the spec.
        /// </summary>
        public void Initialize(Spec spec, Category cate, DataGridView gid)
        {
            // With no spec, the dialog keeps the title set in InitializeComponent.
            if (spec != null)
            {
                this.Text = string.Format("添加元件到{0}", spec.GetNavigationName());
            }
            m_cMDTextList.DataGridView = gid;
            m_cMDTextList.Cate = cate;
            m_cMDTextList.UpdateControl();
        }

        /// <summary>
        /// 选择类型 (STYPE), trimmed.
        /// </summary>
        public string SType
        {
            get { return m_tBoxSType.Text.Trim(); }
        }

        /// <summary>
        /// 车间/现场: true for shop.
        /// </summary>
        public bool Shop
        {
            // The box starts checked, so shop is the default unless the user clears it.
            get { return m_cBoxShop.Checked; }
        }

        public MaterialText MText
        {
            get { return m_cMDTextList.SelectedMText; }
        }

        public DetailText DText
        {
            get { return m_cMDTextList.SelectedDText; }
        }

        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult, and AcceptButton and
        /// CancelButton tie them to Enter and Esc.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelSType = new System.Windows.Forms.Label();
            this.m_tBoxSType = new System.Windows.Forms.TextBox();
            this.m_cBoxShop = new System.Windows.Forms.CheckBox();
            this.m_cMDTextList = new Pelretec.SpecTransaction.UI.ControlMDTextList();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_labelSType
            // 
            this.m_labelSType.AutoSize = true;
            this.m_labelSType.Location = new System.Drawing.Point(15, 15);
            this.m_labelSType.Name = "m_labelSType";
            this.m_labelSType.Text = "选择类型:";
            // 
            // m_tBoxSType
            // 
            this.m_tBoxSType.Location = new System.Drawing.Point(85, 12);
            this.m_tBoxSType.Name = "m_tBoxSType";
            this.m_tBoxSType.Size = new System.Drawing.Size(120, 21);
            this.m_tBoxSType.TabIndex = 0;
            // 
            // m_cBoxShop
            // 
            this.m_cBoxShop.AutoSize = true;
            this.m_cBoxShop.Checked = true;
            this.m_cBoxShop.Location = new System.Drawing.Point(230, 14);
            this.m_cBoxShop.Name = "m_cBoxShop";
            this.m_cBoxShop.TabIndex = 1;
            this.m_cBoxShop.Text = "车间(Shop)";
            // 
            // m_cMDTextList
            // 
            this.m_cMDTextList.Location = new System.Drawing.Point(15, 45);
            this.m_cMDTextList.Name = "m_cMDTextList";
            this.m_cMDTextList.Size = new System.Drawing.Size(433, 51);
            this.m_cMDTextList.TabIndex = 2;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(292, 105);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "确定";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(373, 105);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "取消";
            // 
            // FormAddSCOMToSPEC
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(463, 140);
            this.Controls.Add(this.m_labelSType);
            this.Controls.Add(this.m_tBoxSType);
            this.Controls.Add(this.m_cBoxShop);
            this.Controls.Add(this.m_cMDTextList);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddSCOMToSPEC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加元件到等级";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
