/*
 * Value keeps no stored coordinate system: each get reads the origin and axis boxes again, so it
 * follows whatever was last typed or picked. The pick button writes into the same origin boxes the
 * user types in. The OnlyNeedZ flag both hides the Y box and makes Value skip it, so the two stay
 * in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction.UserControls
{
    /// <summary>
    /// 设置坐标方位的控件: an origin (typed, or picked in the drawing with button_Select) and the
    /// Y and Z axes of a coordinate system; Value is the placement of that system in the world, built
    /// as DesignNodeObject builds a node's (Z = axis_Z, X = Y x Z). With OnlyNeedZ only Z is asked and
    /// the system's other axes follow from it.
    /// </summary>
    public class SelectWCSControl : Pelretec.CommandUI.SelectFromCadControl
    {
        private System.ComponentModel.IContainer components;
        protected GroupBox groupBox1;
        protected GroupBox groupBox2;
        protected Button button_Select;
        protected DoubleTextBox point_x;
        protected DoubleTextBox point_y;
        protected DoubleTextBox point_z;
        protected DirectionTextBox axis_Y;
        protected DirectionTextBox axis_Z;
        protected Label label1;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected Label label5;
        /// <summary>
        /// False until OnlyNeedZ is set, so by default the Y axis box is shown and read by Value.
        /// </summary>
        private bool m_bOnlyNeedZ;

        public SelectWCSControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 只需要Z轴: hides the Y axis box.
        /// </summary>
        public bool OnlyNeedZ
        {
            get { return m_bOnlyNeedZ; }
            set
            {
                m_bOnlyNeedZ = value;
                // Hiding is the only effect here; any text left in axis_Y is simply not read by
                // Value while the flag is true.
                axis_Y.Visible = !value;
                label4.Visible = !value;
            }
        }

        /// <summary>
        /// 坐标系: the transformation from the chosen system to the world.
        /// </summary>
        public GeTransformation3d Value
        {
            get
            {
                GePoint3d origin = new GePoint3d(point_x.Value, point_y.Value, point_z.Value);
                GeDirection3d dirZ = axis_Z.Value;
                // With Y = (0,1,0) and Z = (0,0,1), Y x Z gives (1,0,0) as the third argument, the
                // usual world X; in the Z-only branch the user supplies no second axis.
                GeGeneralCoordinateSystem3d system = m_bOnlyNeedZ
                    ? new GeGeneralCoordinateSystem3d(origin, dirZ)
                    : new GeGeneralCoordinateSystem3d(origin, dirZ, axis_Y.Value.Crossed(dirZ));
                return GeTransformation3d.Transformation(system, GeGeneralCoordinateSystem3d.WCS);
            }
        }

        /// <summary>
        /// 选择原点; a cancelled pick keeps the typed origin.
        /// </summary>
        private void button_Select_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectStart runs before the editor prompt and SelectEnd sits in finally, so the
                // pair stays matched even when the pick throws.
                this.SelectStart();
                IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                PromptPointResult ppr = editor.GetPoint("\n请选择原点");
                if (ppr.Status == PromptStatus.OK)
                {
                    point_x.Value = ppr.Value.X;
                    point_y.Value = ppr.Value.Y;
                    point_z.Value = ppr.Value.Z;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here and do not leave the click handler.
                ErrorManager.Error(ex);
            }
            finally
            {
                this.SelectEnd();
            }
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.button_Select = new Button();
            this.point_x = new DoubleTextBox();
            this.point_y = new DoubleTextBox();
            this.point_z = new DoubleTextBox();
            this.axis_Y = new DirectionTextBox();
            this.axis_Z = new DirectionTextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.point_x);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.point_y);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.point_z);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Size = new Size(160, 100);
            this.groupBox1.Text = "原点";
            this.label1.Location = new Point(6, 20);
            this.label1.Size = new Size(20, 21);
            this.label1.Text = "X";
            this.point_x.Location = new Point(30, 18);
            this.point_x.Size = new Size(120, 21);
            this.point_x.Text = "0";
            this.label2.Location = new Point(6, 46);
            this.label2.Size = new Size(20, 21);
            this.label2.Text = "Y";
            this.point_y.Location = new Point(30, 44);
            this.point_y.Size = new Size(120, 21);
            this.point_y.Text = "0";
            this.label3.Location = new Point(6, 72);
            this.label3.Size = new Size(20, 21);
            this.label3.Text = "Z";
            this.point_z.Location = new Point(30, 70);
            this.point_z.Size = new Size(120, 21);
            this.point_z.Text = "0";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.axis_Y);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.axis_Z);
            this.groupBox2.Location = new Point(169, 3);
            this.groupBox2.Size = new Size(130, 74);
            this.groupBox2.Text = "坐标轴";
            this.label4.Location = new Point(6, 20);
            this.label4.Size = new Size(24, 21);
            this.label4.Text = "Y轴";
            this.axis_Y.Location = new Point(34, 18);
            this.axis_Y.Size = new Size(90, 21);
            this.axis_Y.Text = "Y";
            this.label5.Location = new Point(6, 46);
            this.label5.Size = new Size(24, 21);
            this.label5.Text = "Z轴";
            this.axis_Z.Location = new Point(34, 44);
            this.axis_Z.Size = new Size(90, 21);
            this.axis_Z.Text = "Z";
            // 
            // button_Select
            // 
            this.button_Select.Location = new Point(169, 80);
            this.button_Select.Size = new Size(65, 23);
            this.button_Select.Text = "选择原点";
            this.button_Select.Click += new EventHandler(this.button_Select_Click);
            // 
            // SelectWCSControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button_Select);
            this.Size = new Size(305, 108);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
