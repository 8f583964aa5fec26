/*
 * Shows one design node's name and world position in three distance boxes, and Apply moves the
 * node so that its position equals the typed point. The constructor fills the boxes once, and
 * OnPropertyChanged fills them again. Apply_Click works on a clone: it shifts the clone by the
 * typed point minus the current position, then passes the clone to ModifyNodeBy in place of the
 * node. Any exception raised while reading the boxes or applying the move is shown in a message
 * box.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.CommandUI;
    using Pelretec.CommonTransaction;
    using Pelretec.FrameWork;
    using Pelretec.Forms;
    using Pelretec.Graphics.GeometricProcessor;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 设备显式移动: the equipment's position (E, N, U in the world) is typed; Apply moves the whole
    /// equipment there.
    /// </summary>
    public class EquipExplicitPosition : PelretecBaseForm
    {
        private DesignNodeObject m_currentNode;
        private Label label_Name;
        private Label label_X;
        private Label label_Y;
        private Label label_Z;
        private PelretecTextBox PosX;
        private PelretecTextBox PosY;
        private PelretecTextBox PosZ;
        private Button Apply;
        private Button Quit;

        public EquipExplicitPosition(NodeObject node)
        {
            this.m_currentNode = node as DesignNodeObject;
            this.SetScoutObject(this.m_currentNode);
            this.InitializeComponent();
            // InitPosition writes into the text boxes, so it has to come after
            // InitializeComponent.
            this.InitPosition();
        }

        /// <summary>
        /// As EquipMoveThrough: the equipment the node belongs to becomes the node.
        /// </summary>
        public static bool CheckNode(ref NodeObject node)
        {
            return EquipMoveThrough.CheckNode(ref node);
        }

        private void InitPosition()
        {
            this.label_Name.Text = this.m_currentNode.GetPdmsName();
            GePoint3d pos = this.m_currentNode.GetPos();
            this.PosX.SetPelretecText(pos.X.ToString());
            this.PosY.SetPelretecText(pos.Y.ToString());
            this.PosZ.SetPelretecText(pos.Z.ToString());
        }

        protected override void OnPropertyChanged(NodeObject srcNode)
        {
            this.InitPosition();
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                GePoint3d pos = new GePoint3d((double)this.PosX.GetPelretecText(), (double)this.PosY.GetPelretecText(), (double)this.PosZ.GetPelretecText());
                DesignNodeObject newDesNode = this.m_currentNode.Clone() as DesignNodeObject;
                // Only a translation is applied, so the orientation is kept. For example, typed
                // (1000, 0, 500) with a current position of (200, 0, 500) shifts the clone by
                // (800, 0, 0).
                newDesNode.TransformBy(pos - this.m_currentNode.GetPos());
                CommonTransInterface.ModifyNodeBy(this.m_currentNode, newDesNode, true);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.label_Name = new Label();
            this.label_X = new Label();
            this.label_Y = new Label();
            this.label_Z = new Label();
            this.PosX = new PelretecTextBox();
            this.PosY = new PelretecTextBox();
            this.PosZ = new PelretecTextBox();
            this.Apply = new Button();
            this.Quit = new Button();
            this.SuspendLayout();
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new Point(12, 12);
            this.label_Name.Name = "label_Name";
            this.label_X.AutoSize = true;
            this.label_X.Location = new Point(12, 40);
            this.label_X.Text = "东(X):";
            this.label_Y.AutoSize = true;
            this.label_Y.Location = new Point(12, 67);
            this.label_Y.Text = "北(Y):";
            this.label_Z.AutoSize = true;
            this.label_Z.Location = new Point(12, 94);
            this.label_Z.Text = "上(Z):";
            this.PosX.InputType = TextType.Distance;
            this.PosX.Location = new Point(70, 37);
            this.PosX.Name = "PosX";
            this.PosX.Size = new Size(150, 21);
            this.PosY.InputType = TextType.Distance;
            this.PosY.Location = new Point(70, 64);
            this.PosY.Name = "PosY";
            this.PosY.Size = new Size(150, 21);
            this.PosZ.InputType = TextType.Distance;
            this.PosZ.Location = new Point(70, 91);
            this.PosZ.Name = "PosZ";
            this.PosZ.Size = new Size(150, 21);
            this.Apply.Location = new Point(12, 124);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(75, 23);
            this.Apply.Text = "提 交";
            this.Apply.Click += new EventHandler(this.Apply_Click);
            this.Quit.Location = new Point(145, 124);
            this.Quit.Name = "Quit";
            this.Quit.Size = new Size(75, 23);
            this.Quit.Text = "退 出";
            this.Quit.Click += new EventHandler(this.Quit_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(232, 158);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.label_X);
            this.Controls.Add(this.label_Y);
            this.Controls.Add(this.label_Z);
            this.Controls.Add(this.PosX);
            this.Controls.Add(this.PosY);
            this.Controls.Add(this.PosZ);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.Quit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EquipExplicitPosition";
            this.Text = "设备显式移动";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
