using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignTransaction.UserControls;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Forms;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// Base dialog of the equipment primitive creation forms (NewCone ...). Tag holds an ItemClass
    /// with "Parent" (the selected node) and "Child" (a primitive of the kind to create). Apply
    /// makes a new primitive (NewPrimitive), lets the form fill it and place it (GetValue, which
    /// sets its Owner), names it and creates it under that owner; OK does the same and closes.
    /// IsNegative asks the form for the negative kind of its primitive.
    /// </summary>
    public class EquipTransBaseForm : PelretecBaseForm
    {
        protected NodeObject m_primitive;
        protected NodeObject m_NodeRef;
        private bool m_bNegative = false;
        private GroupBox m_groupSizes;

        protected Button button_ok;
        protected Button button_quit;
        protected Button button_apply;
        protected Label label_Name;
        protected TextBox TextBox_PrimiveName;
        protected SelectWCSControl selectWCSControl_PrimiveWCS;

        public EquipTransBaseForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.button_ok = new Button();
            this.button_quit = new Button();
            this.button_apply = new Button();
            this.label_Name = new Label();
            this.TextBox_PrimiveName = new TextBox();
            this.selectWCSControl_PrimiveWCS = new SelectWCSControl();
            this.SuspendLayout();
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new Point(12, 15);
            this.label_Name.Name = "label_Name";
            this.label_Name.Text = "名称:";
            this.TextBox_PrimiveName.Location = new Point(87, 12);
            this.TextBox_PrimiveName.Name = "TextBox_PrimiveName";
            this.TextBox_PrimiveName.Size = new Size(121, 21);
            this.TextBox_PrimiveName.TabIndex = 1;
            this.selectWCSControl_PrimiveWCS.Location = new Point(12, 39);
            this.selectWCSControl_PrimiveWCS.Name = "selectWCSControl_PrimiveWCS";
            this.selectWCSControl_PrimiveWCS.TabIndex = 2;
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(62, 23);
            this.button_ok.TabIndex = 10;
            this.button_ok.Text = "确定";
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            this.button_quit.Name = "button_quit";
            this.button_quit.Size = new Size(62, 23);
            this.button_quit.TabIndex = 11;
            this.button_quit.Text = "取消";
            this.button_quit.Click += new EventHandler(this.button_quit_Click);
            this.button_apply.Name = "button_apply";
            this.button_apply.Size = new Size(62, 23);
            this.button_apply.TabIndex = 12;
            this.button_apply.Text = "应用";
            this.button_apply.Click += new EventHandler(this.button_apply_Click);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.TextBox_PrimiveName);
            this.Controls.Add(this.selectWCSControl_PrimiveWCS);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_quit);
            this.Controls.Add(this.button_apply);
            this.Name = "EquipTransBaseForm";
            this.Load += new EventHandler(this.EquipTransBaseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public bool IsNegative
        {
            get
            {
                return m_bNegative;
            }
            set
            {
                m_bNegative = value;
            }
        }

        /// <summary>
        /// A new primitive of the "Child" kind; the forms override it to pick the negative kind.
        /// </summary>
        protected virtual NodeObject NewPrimitive()
        {
            ItemClass itc = this.Tag as ItemClass;
            return Activator.CreateInstance(itc["Child"].GetType()) as NodeObject;
        }

        /// <summary>
        /// Reads the form into m_primitive and sets its Owner; false keeps it from being created.
        /// </summary>
        protected virtual bool GetValue()
        {
            m_primitive.Owner = m_NodeRef;
            return true;
        }

        /// <summary>
        /// A size box (with its label) in the form's "属性" group below the coordinate system, the
        /// buttons kept under the group; the primitive forms build their fields with it.
        /// </summary>
        protected PelretecTextBox AddSizeBox(string strLabel, string strName)
        {
            if (m_groupSizes == null)
            {
                m_groupSizes = new GroupBox();
                m_groupSizes.Name = "groupBox_Sizes";
                m_groupSizes.Text = "属性:";
                m_groupSizes.Location = new Point(12, 160);
                this.Controls.Add(m_groupSizes);
            }
            int y = 17 + m_groupSizes.Controls.Count / 2 * 24;
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(10, y + 3);
            label.Text = strLabel;
            PelretecTextBox box = new PelretecTextBox();
            box.Name = strName;
            box.InputType = TextType.Distance;
            box.Location = new Point(90, y);
            box.Size = new Size(98, 21);
            box.Text = "0";
            m_groupSizes.Controls.Add(label);
            m_groupSizes.Controls.Add(box);
            m_groupSizes.Size = new Size(196, y + 30);
            int yButtons = m_groupSizes.Bottom + 12;
            button_ok.Location = new Point(12, yButtons);
            button_quit.Location = new Point(80, yButtons);
            button_apply.Location = new Point(148, yButtons);
            this.ClientSize = new Size(Math.Max(this.ClientSize.Width, selectWCSControl_PrimiveWCS.Right + 12), yButtons + 35);
            return box;
        }

        /// <summary>
        /// As NewCone: the primitive is owned by the current node if it may be its child, else by
        /// that node's owner if they may be siblings (false otherwise), and set at the chosen
        /// coordinate system moved dShift along its Z.
        /// </summary>
        protected bool PlacePrimitive(DesignNodeObject primitive, double dShift)
        {
            GeCoordinateSystem3d system = this.selectWCSControl_PrimiveWCS.Value.ToCoordinateSystem();
            system.Location += new GeVector3d(system.Direction) * dShift;
            if (ClassRelationManager.Instance.IsParent(primitive, this.m_NodeRef))
            {
                primitive.Owner = this.m_NodeRef;
            }
            else if (ClassRelationManager.Instance.IsBrother(primitive, this.m_NodeRef))
            {
                primitive.Owner = this.m_NodeRef.Owner;
            }
            else
            {
                return false;
            }
            primitive.SetCoordinateSystemByWCS(system);
            return true;
        }

        private void EquipTransBaseForm_Load(object sender, EventArgs e)
        {
            ItemClass itc = this.Tag as ItemClass;
            if (itc != null)
            {
                m_NodeRef = itc["Parent"] as NodeObject;
            }
        }

        /// <summary>
        /// Creates one primitive from the form; true when it went into the model.
        /// </summary>
        protected virtual bool Apply()
        {
            if (m_NodeRef == null)
            {
                MessageBox.Show("请先选择节点");
                return false;
            }
            m_primitive = NewPrimitive();
            if (!GetValue())
            {
                return false;
            }
            if (TextBox_PrimiveName.Text.Trim() != "")
            {
                m_primitive.Name = TextBox_PrimiveName.Text.Trim();
            }
            return CommonTransInterface.CreateNodeToParent(m_primitive, m_primitive.Owner, true);
        }

        private void button_apply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (Apply())
            {
                this.Close();
            }
        }

        private void button_quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
