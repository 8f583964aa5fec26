/*
 * Loads the node's rules into a multiline box, one per line, and on OK gathers the non-blank lines
 * into a new StdArrayList that is set on a clone of the node. The original and the clone then go
 * to CommonTransInterface.ModifyNodeBy. The dialog closes with OK only when that call returns
 * true; otherwise it stays open for further editing. Cancel closes through the form's CancelButton
 * without touching the node.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Edits a node's rule list (NodeObject.RuleArray), one rule "<property> <expression>" a line;
    /// OK writes the list to a clone and hands it to ModifyNodeBy.
    /// </summary>
    public class ModifyRules : PelretecBaseForm
    {
        private NodeObject m_node;
        private TextBox textBox_Rules;
        private Button button_OK;
        private Button button_Cancel;

        public ModifyRules(NodeObject node)
        {
            m_node = node;
            InitializeComponent();
            foreach (string strRule in m_node.RuleArray)
            {
                // Each rule ends with a new line, so the box ends in an empty line, which OK then
                // drops as blank.
                textBox_Rules.AppendText(strRule + Environment.NewLine);
            }
            Text = "编辑规则 - " + m_node.GetPdmsName();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            StdArrayList rules = new StdArrayList();
            foreach (string line in textBox_Rules.Lines)
            {
                // Blank lines are dropped; any other line is kept as typed.
                if (line.Trim().Length > 0)
                {
                    rules.Add(line);
                }
            }
            // The rules are set on the clone, not on m_node, so ModifyNodeBy gets both the old and
            // the new state.
            NodeObject newNode = m_node.Clone() as NodeObject;
            newNode.RuleArray = rules;
            if (CommonTransInterface.ModifyNodeBy(m_node, newNode, true))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void InitializeComponent()
        {
            this.textBox_Rules = new TextBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // textBox_Rules
            // 
            this.textBox_Rules.Location = new System.Drawing.Point(8, 8);
            this.textBox_Rules.Multiline = true;
            this.textBox_Rules.Name = "textBox_Rules";
            this.textBox_Rules.ScrollBars = ScrollBars.Both;
            this.textBox_Rules.Size = new System.Drawing.Size(320, 180);
            this.textBox_Rules.WordWrap = false;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(190, 196);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(66, 23);
            this.button_OK.Text = "确 定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(262, 196);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(66, 23);
            this.button_Cancel.Text = "取 消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // ModifyRules
            // 
            this.CancelButton = this.button_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 228);
            this.Controls.Add(this.textBox_Rules);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ModifyRules";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
