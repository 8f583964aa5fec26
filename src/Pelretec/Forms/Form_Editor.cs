/*
 * Base editor window with OK, Apply and Cancel buttons. OK calls SaveWork(true) and then closes,
 * Apply calls SaveWork(false), and Cancel only closes. The base SaveWork only calls
 * UpdateModelByView, and both update hooks are empty here. Setting WorkMode to Query disables OK
 * and Apply. Model is stored and never read by this class.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.Forms
{
    /// <summary>
    /// 模型编辑器窗体：持有一个模型，由“确定”(保存并关闭)、“应用”(保存)、“取消”(关闭) 三个按钮驱动，
    /// 子类实现视图与模型之间的交换及保存。查询模式下不能保存。
    /// </summary>
    public class Form_Editor : Form
    {
        protected Button Button_OK;
        protected Button Button_Cancel;
        protected Button Button_Apply;

        private object m_Model = null;
        private WorkMode m_WorkMode = WorkMode.Edit;

        /// <summary>
        /// The buttons' distance from the bottom right corner, as this designer places them.
        /// </summary>
        private System.Drawing.Size m_szButtonsMargin;

        public Form_Editor()
        {
            InitializeComponent();
            // With the designer's size 535x273 and Apply ending at 523 and 261, the margin is 12
            // by 12.
            m_szButtonsMargin = new System.Drawing.Size(ClientSize.Width - Button_Apply.Right, ClientSize.Height - Button_Apply.Bottom);
        }

        /// <summary>
        /// Mono does not move the anchored buttons when a derived form's designer enlarges the
        /// form, and leaves them under its controls: they are put back in the corner.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // For example, if a derived form is 700 wide and Apply still ends at 523, then dx =
            // 700 - 12 - 523 = 165. All three buttons move by the same offset, so their spacing is
            // kept. When they are already in place, dx and dy are 0.
            int dx = ClientSize.Width - m_szButtonsMargin.Width - Button_Apply.Right;
            int dy = ClientSize.Height - m_szButtonsMargin.Height - Button_Apply.Bottom;
            foreach (Button button in new Button[] { Button_OK, Button_Cancel, Button_Apply })
            {
                button.Location = new System.Drawing.Point(button.Left + dx, button.Top + dy);
            }
        }

        /// <summary>
        /// 编辑的模型
        /// </summary>
        public object Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

        /// <summary>
        /// 工作模式；查询模式下“确定”和“应用”不可用
        /// </summary>
        public WorkMode WorkMode
        {
            get { return m_WorkMode; }
            set
            {
                m_WorkMode = value;
                // Only assigning WorkMode changes the buttons; the default Edit value leaves them
                // enabled as designed.
                this.Button_OK.Enabled = (m_WorkMode != WorkMode.Query);
                this.Button_Apply.Enabled = (m_WorkMode != WorkMode.Query);
            }
        }

        /// <summary>
        /// 保存编辑结果
        /// </summary>
        /// <param name="wouldQuitAfterSaved">保存后是否关闭窗体</param>
        protected virtual void SaveWork(bool wouldQuitAfterSaved)
        {
            UpdateModelByView();
        }

        /// <summary>
        /// 用视图的内容更新模型
        /// </summary>
        protected virtual void UpdateModelByView()
        {
        }

        /// <summary>
        /// 用模型的内容更新视图
        /// </summary>
        protected virtual void UpdateViewByModel()
        {
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            // The base class ignores the argument and leaves its meaning to overrides. The form
            // closes after SaveWork returns, with no result checked.
            SaveWork(true);
            this.Close();
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            SaveWork(false);
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// AcceptButton makes Enter act as OK, and CancelButton makes Escape act as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button_OK = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_Apply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Button_OK
            // 
            this.Button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_OK.Location = new System.Drawing.Point(286, 238);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(75, 23);
            this.Button_OK.TabIndex = 100;
            this.Button_OK.Text = "确定";
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(367, 238);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 101;
            this.Button_Cancel.Text = "取消";
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // Button_Apply
            // 
            this.Button_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Apply.Location = new System.Drawing.Point(448, 238);
            this.Button_Apply.Name = "Button_Apply";
            this.Button_Apply.Size = new System.Drawing.Size(75, 23);
            this.Button_Apply.TabIndex = 102;
            this.Button_Apply.Text = "应用";
            this.Button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // Form_Editor
            // 
            this.AcceptButton = this.Button_OK;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(535, 273);
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Apply);
            this.Name = "Form_Editor";
            this.ResumeLayout(false);
        }
    }
}
