using Pelretec.Windows.Forms;

namespace Pelretec.SpecTransaction.UI
{
    partial class FormSpecEditor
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpecEditor));
            this.m_dgViewEditor = new ControlObjectDataGridViewEditor();
            this.m_cBoxQuestion = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cBoxAnswer = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_dgViewEditor
            // 
            resources.ApplyResources(this.m_dgViewEditor, "m_dgViewEditor");
            this.m_dgViewEditor.CurrentConfig = null;
            this.m_dgViewEditor.EditService = null;
            this.m_dgViewEditor.Name = "m_dgViewEditor";
            this.m_dgViewEditor.ShowApplyButton = false;
            // 
            // m_cBoxQuestion
            // 
            this.m_cBoxQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxQuestion.FormattingEnabled = true;
            resources.ApplyResources(this.m_cBoxQuestion, "m_cBoxQuestion");
            this.m_cBoxQuestion.Name = "m_cBoxQuestion";
            this.m_cBoxQuestion.SelectedIndexChanged += new System.EventHandler(this.m_cBoxQuestion_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_cBoxAnswer
            // 
            resources.ApplyResources(this.m_cBoxAnswer, "m_cBoxAnswer");
            this.m_cBoxAnswer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cBoxAnswer.FormattingEnabled = true;
            this.m_cBoxAnswer.Name = "m_cBoxAnswer";
            this.m_cBoxAnswer.SelectedIndexChanged += new System.EventHandler(this.m_cBoxAnswer_SelectedIndexChanged);
            // 
            // FormSpecEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cBoxAnswer);
            this.Controls.Add(this.m_cBoxQuestion);
            this.Controls.Add(this.m_dgViewEditor);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSpecEditor";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ControlObjectDataGridViewEditor m_dgViewEditor;
        private System.Windows.Forms.ComboBox m_cBoxQuestion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox m_cBoxAnswer;
    }
}
