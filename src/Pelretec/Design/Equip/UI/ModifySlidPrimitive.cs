/*
 * Turns the design node passed in Tag about an axis through its position. Load shows the node's
 * name. Apply parses the direction text, converts the typed degrees to radians, rotates a clone
 * and passes the clone to ModifyNodeBy in place of the node. Any exception is shown in a message
 * box.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.CommandUI;
    using Pelretec.CommonTransaction;
    using Pelretec.FrameWork;
    using Pelretec.Forms;
    using Pelretec.Graphics.GeometricProcessor;
    using RalriNo;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 倾斜: the primitive (or nozzle) in Tag is turned about an axis through its origin, in the
    /// direction typed, by the angle typed (degrees).
    /// </summary>
    public class ModifySlidPrimitive : PelretecBaseForm
    {
        private Label label_Name;
        private Label label1;
        private Label label2;
        private PelretecTextBox AxisText;
        private PelretecTextBox AngleText;
        private Button Apply;
        private Button Quit;

        public ModifySlidPrimitive()
        {
            this.InitializeComponent();
        }

        private void ModifySlidPrimitive_Load(object sender, EventArgs e)
        {
            NodeObject node = this.Tag as NodeObject;
            if (node != null)
            {
                this.label_Name.Text = node.GetPdmsName();
            }
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                DesignNodeObject node = this.Tag as DesignNodeObject;
                // The text is upper-cased before parsing, so lower-case input such as x reads the
                // same as X.
                GeDirection3d axis = DirectionParse.ParseStringToVector(this.AxisText.GetPelretecText().ToString().ToUpper());
                // Degrees become radians: 90 gives 90 / 180 * π ≈ 1.5708.
                double angle = (double)this.AngleText.GetPelretecText() / 180.0 * Math.PI;
                DesignNodeObject newDesNode = node.Clone() as DesignNodeObject;
                // The axis passes through the node's position, so that point stays where it is
                // while the rest of the node turns around it.
                newDesNode.TransformBy(GeTransformation3d.Rotation(new GeAxis3d(node.GetPos(), axis), angle));
                CommonTransInterface.ModifyNodeBy(node, newDesNode, true);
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.AxisText = new PelretecTextBox();
            this.AngleText = new PelretecTextBox();
            this.Apply = new Button();
            this.Quit = new Button();
            this.SuspendLayout();
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new Point(12, 12);
            this.label_Name.Name = "label_Name";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 40);
            this.label1.Text = "轴线方向:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 67);
            this.label2.Text = "角度:";
            this.AxisText.InputType = TextType.Direction;
            this.AxisText.Location = new Point(80, 37);
            this.AxisText.Name = "AxisText";
            this.AxisText.Size = new Size(140, 21);
            this.AxisText.Text = "X";
            this.AngleText.InputType = TextType.Double;
            this.AngleText.Location = new Point(80, 64);
            this.AngleText.Name = "AngleText";
            this.AngleText.Size = new Size(140, 21);
            this.AngleText.Text = "0";
            this.Apply.Location = new Point(12, 96);
            this.Apply.Name = "Apply";
            this.Apply.Size = new Size(75, 23);
            this.Apply.Text = "提 交";
            this.Apply.Click += new EventHandler(this.Apply_Click);
            this.Quit.Location = new Point(145, 96);
            this.Quit.Name = "Quit";
            this.Quit.Size = new Size(75, 23);
            this.Quit.Text = "退 出";
            this.Quit.Click += new EventHandler(this.Quit_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(232, 130);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.AxisText);
            this.Controls.Add(this.AngleText);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.Quit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ModifySlidPrimitive";
            this.Text = "倾斜";
            this.Load += new EventHandler(this.ModifySlidPrimitive_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
