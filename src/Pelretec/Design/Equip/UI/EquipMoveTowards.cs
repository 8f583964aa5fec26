/*
 * Moves a whole equipment so that one of its key points travels a typed distance towards a
 * reference chosen in the combo box. On Load, SelectGmPoint picks the key point; after it
 * succeeds, m_ppoint and m_RefNode hold the point and its node, and the point's location goes into
 * m_ptBase. A failed pick disables Apply. Apply refreshes m_ptBase from the current point and asks
 * MoveTowardsAction for the new point. It then replaces the equipment with a clone shifted by the
 * new point minus m_ptBase.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.CommonTransaction;
    using Pelretec.Design.DesignOrientation;
    using Pelretec.Design.DesignTransaction;
    using Pelretec.FrameWork;
    using Pelretec.Forms;
    using Pelretec.Graphics.GeometricProcessor;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 设备朝向移动: a key point of the equipment is picked (EquipMoveBase); Apply moves the whole
    /// equipment so that point goes the distance typed towards the reference position
    /// (MoveTowardsAction).
    /// </summary>
    public class EquipMoveTowards : EquipMoveBase
    {
        private Label label1;
        private Label PPtNumber;
        private Label PtNodeName;
        private Label EquipName;
        private Label label2;
        private Label label3;
        private PelretecTextBox Distance;
        private RefCombox refCombox1;
        private Button Apply;
        private Button Quit;
        /// <summary>
        /// World location of the picked key point, which every Apply measures from. It stays at the
        /// origin if no point was picked.
        /// </summary>
        private GePoint3d m_ptBase = GePoint3d.Origin;

        public EquipMoveTowards(DesignNodeObject currentNode)
        {
            this.m_currentNode = currentNode;
            this.SetScoutObject(this.m_currentNode);
            this.InitializeComponent();
        }

        /// <summary>
        /// As EquipMoveThrough: the equipment the node belongs to becomes the node.
        /// </summary>
        public static bool CheckNode(ref NodeObject node)
        {
            return EquipMoveThrough.CheckNode(ref node);
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // Passing null re-reads the key point first, so a point that moved after it was
                // picked is measured from where it now lies.
                this.OnPropertyChanged(null);
                CurNormalPosition srcPosition = new CurNormalPosition(this.m_ptBase);
                MoveTowardsAction action = new MoveTowardsAction(srcPosition, srcPosition, (double)this.Distance.GetPelretecText(), this.refCombox1.GetSelectValue());
                GePoint3d resultPoint = GePoint3d.Origin;
                if (action.GetNewPosition(ref resultPoint))
                {
                    DesignNodeObject newDesNode = this.m_currentNode.Clone() as DesignNodeObject;
                    // Every part gets the key point's shift. For example, a point at (0,0,0) with
                    // a result of (0,0,300) lifts the whole equipment by 300.
                    newDesNode.TransformBy(resultPoint - this.m_ptBase);
                    CommonTransInterface.ModifyNodeBy(this.m_currentNode, newDesNode, true);
                    this.m_ptBase = resultPoint;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        protected override void OnPropertyChanged(NodeObject srcNode)
        {
            if ((this.m_ppoint != null) && (this.m_RefNode is IPPointComponent))
            {
                // The point is fetched again by its number from the reference node. If that number
                // is gone, m_ppoint becomes null, and later refreshes leave m_ptBase as it was.
                this.m_ppoint = (this.m_RefNode as IPPointComponent).GetPoint(this.m_ppoint.Number);
                if (this.m_ppoint != null)
                {
                    this.m_ptBase = this.m_ppoint.Axis.Location;
                }
            }
        }

        private void EquipMoveTowards_Load(object sender, EventArgs e)
        {
            if (this.SelectGmPoint())
            {
                this.PPtNumber.Text = this.m_ppoint.ToString();
                this.m_ptBase = this.m_ppoint.Axis.Location;
                this.PtNodeName.Text = this.m_RefNode.GetPdmsName();
                this.EquipName.Text = this.m_currentNode.GetPdmsName();
                this.refCombox1.SetCurrentNode(this.m_currentNode);
            }
            else
            {
                this.refCombox1.Enabled = false;
                this.Apply.Enabled = false;
                this.PPtNumber.ForeColor = Color.Red;
                this.PPtNumber.Text = "你没有正确选择到设备上的关键点";
            }
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.PPtNumber = new Label();
            this.PtNodeName = new Label();
            this.EquipName = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.Distance = new PelretecTextBox();
            this.refCombox1 = new RefCombox();
            this.Apply = new Button();
            this.Quit = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Text = "关键点:";
            this.PPtNumber.AutoSize = true;
            this.PPtNumber.Location = new Point(70, 12);
            this.PPtNumber.Name = "PPtNumber";
            this.PtNodeName.AutoSize = true;
            this.PtNodeName.Location = new Point(70, 32);
            this.PtNodeName.Name = "PtNodeName";
            this.EquipName.AutoSize = true;
            this.EquipName.Location = new Point(70, 52);
            this.EquipName.Name = "EquipName";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 79);
            this.label2.Text = "距离:";
            this.Distance.InputType = TextType.Distance;
            this.Distance.Location = new Point(70, 76);
            this.Distance.Name = "Distance";
            this.Distance.Size = new Size(150, 21);
            this.Distance.Text = "0";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 106);
            this.label3.Text = "朝向:";
            this.refCombox1.Location = new Point(70, 103);
            this.refCombox1.Name = "refCombox1";
            this.refCombox1.Size = new Size(150, 20);
            this.Apply.Location = new Point(12, 136);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(75, 23);
            this.Apply.Text = "提 交";
            this.Apply.Click += new EventHandler(this.Apply_Click);
            this.Quit.Location = new Point(145, 136);
            this.Quit.Name = "Quit";
            this.Quit.Size = new Size(75, 23);
            this.Quit.Text = "退 出";
            this.Quit.Click += new EventHandler(this.Quit_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(232, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PPtNumber);
            this.Controls.Add(this.PtNodeName);
            this.Controls.Add(this.EquipName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Distance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.refCombox1);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.Quit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EquipMoveTowards";
            this.Text = "设备朝向移动";
            this.Load += new EventHandler(this.EquipMoveTowards_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
