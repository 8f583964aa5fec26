/*
 * Connects a key point of one design node to a key point picked in the drawing. InitPoints fills a
 * drop-down list with the node's key points and runs again on every property change. The target
 * button asks the editor for a key point and keeps it in m_target. Apply passes the chosen point's
 * number and m_target to IPPointConnectTransaction.Connect. Until both are set, Apply only shows a
 * prompt.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.CommandUI;
    using Pelretec.Design.Primitives.Transaction;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.EditorInput;
    using Pelretec.Graphics.GeometricModel;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 显式连接: a key point of the primitive is chosen from its list and the point to connect to
    /// is picked in the drawing; Apply connects them (IPPointConnectTransaction.Connect).
    /// </summary>
    public class ExplicitPtConnect : PelretecBaseForm
    {
        private DesignNodeObject m_currentNode;
        private GmPPoint m_target;
        private Label label1;
        private ComboBox comboBox_Points;
        private Label NodeName;
        private Button button_Target;
        private Label label_Target;
        private Button Apply;
        private Button Quit;

        public ExplicitPtConnect(NodeObject node)
        {
            this.m_currentNode = node as DesignNodeObject;
            this.SetScoutObject(this.m_currentNode);
            this.InitializeComponent();
            this.InitPoints();
        }

        private void InitPoints()
        {
            this.NodeName.Text = "OF " + this.m_currentNode.GetPdmsName();
            // The selection index is saved before the list is cleared, so the refreshed list keeps
            // the same position. An index past the new end, or -1 when nothing was chosen, is
            // clamped: index 5 with three points gives 2, and -1 gives 0.
            int nIndex = this.comboBox_Points.SelectedIndex;
            this.comboBox_Points.Items.Clear();
            // A node that is not an IPPointComponent leaves the list empty, so Apply cannot get
            // past its check.
            IPPointComponent component = this.m_currentNode as IPPointComponent;
            if (component != null)
            {
                foreach (GmPPoint point in component.GetPointSet())
                {
                    this.comboBox_Points.Items.Add(point);
                }
            }
            if (this.comboBox_Points.Items.Count > 0)
            {
                this.comboBox_Points.SelectedIndex = Math.Max(0, Math.Min(nIndex, this.comboBox_Points.Items.Count - 1));
            }
        }

        protected override void OnPropertyChanged(NodeObject srcNode)
        {
            this.InitPoints();
        }

        private void button_Target_Click(object sender, EventArgs e)
        {
            IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            editor.SetFocusToCad();
            PromptKeyPointResult result = editor.GetKeyPointAndPickedObject("\n请选择要连接到的关键点");
            // A cancelled prompt, or a pick without a key point, keeps the earlier target.
            if (result.Status == PromptStatus.OK && result.KeyPoint != null)
            {
                this.m_target = result.KeyPoint;
                this.label_Target.Text = this.m_target.Description;
            }
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            GmPPoint point = this.comboBox_Points.SelectedItem as GmPPoint;
            if (point == null || this.m_target == null)
            {
                MessageBox.Show("请选择连接点和目标点");
                return;
            }
            IPPointConnectTransaction.Connect(this.m_currentNode, point.Number, this.m_target);
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBox_Points = new ComboBox();
            this.NodeName = new Label();
            this.button_Target = new Button();
            this.label_Target = new Label();
            this.Apply = new Button();
            this.Quit = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Text = "关键点:";
            this.comboBox_Points.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Points.Location = new Point(70, 9);
            this.comboBox_Points.Name = "comboBox_Points";
            this.comboBox_Points.Size = new Size(150, 20);
            this.NodeName.AutoSize = true;
            this.NodeName.Location = new Point(12, 38);
            this.NodeName.Name = "NodeName";
            this.button_Target.Location = new Point(12, 60);
            this.button_Target.Name = "button_Target";
            this.button_Target.Size = new Size(100, 23);
            this.button_Target.Text = "选择目标点";
            this.button_Target.Click += new EventHandler(this.button_Target_Click);
            this.label_Target.AutoSize = true;
            this.label_Target.Location = new Point(118, 65);
            this.label_Target.Name = "label_Target";
            this.Apply.Location = new Point(12, 96);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(75, 23);
            this.Apply.Text = "连 接";
            this.Apply.Click += new EventHandler(this.Apply_Click);
            this.Quit.Location = new Point(145, 96);
            this.Quit.Name = "Quit";
            this.Quit.Size = new Size(75, 23);
            this.Quit.Text = "退 出";
            this.Quit.Click += new EventHandler(this.Quit_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(232, 130);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Points);
            this.Controls.Add(this.NodeName);
            this.Controls.Add(this.button_Target);
            this.Controls.Add(this.label_Target);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.Quit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ExplicitPtConnect";
            this.Text = "显式连接";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
