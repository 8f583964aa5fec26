using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Pelretec.Forms;

namespace Pelretec.Design.DesignTransaction.ModifyDesParam
{
    /// <summary>
    /// 一个设计参数的标签和文本框: the description of parameter ParamNum and a box holding its
    /// value (a number, or a text that is stored encoded as a number).
    /// </summary>
    public class EditorLabelControl : UserControl
    {
        private Label m_label;
        private PelretecTextBox m_textBox;
        /// <summary>
        /// 初始值, restored by setDefaultValue
        /// </summary>
        private string m_strDefaultValue;
        private int m_nParamNum;

        public EditorLabelControl(string strDisc, string strValue, int nParamNum)
        {
            InitializeComponent();
            m_label.Text = strDisc;
            m_textBox.InputType = TextType.eDesignParm;
            m_textBox.Text = strValue;
            m_strDefaultValue = strValue;
            m_nParamNum = nParamNum;
            LabelWidth = m_label.PreferredWidth;
        }

        /// <summary>
        /// 参数在设计参数表中的序号
        /// </summary>
        public int ParamNum
        {
            get
            {
                return m_nParamNum;
            }
        }

        /// <summary>
        /// 标签宽度; the box follows the label and the control ends with the box.
        /// </summary>
        public int LabelWidth
        {
            get
            {
                return m_label.Width;
            }
            set
            {
                m_label.Width = value;
                m_textBox.Location = new Point(m_label.Right + 3, m_textBox.Location.Y);
                Width = m_textBox.Right + 3;
            }
        }

        /// <summary>
        /// 取得文本框中的值; on bad input tells the user, puts the focus in the box and returns false.
        /// </summary>
        public bool GetValue(out double dValue)
        {
            dValue = 0;
            try
            {
                dValue = double.Parse((string)m_textBox.GetPelretecText(), NumberStyles.Float, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(m_label.Text + ": " + ex.Message, "错误提示");
                m_textBox.Focus();
                return false;
            }
        }

        /// <summary>
        /// 恢复初始值
        /// </summary>
        public void setDefaultValue()
        {
            m_textBox.Text = m_strDefaultValue;
        }

        private void InitializeComponent()
        {
            this.m_label = new Label();
            this.m_textBox = new PelretecTextBox();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.AutoSize = false;
            this.m_label.Location = new Point(3, 6);
            this.m_label.Size = new Size(100, 12);
            this.m_label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_textBox
            // 
            this.m_textBox.Location = new Point(106, 2);
            this.m_textBox.Size = new Size(120, 21);
            // 
            // EditorLabelControl
            // 
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_textBox);
            this.Size = new Size(229, 25);
            this.ResumeLayout(false);
        }
    }
}
