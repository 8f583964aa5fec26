/*
 * Lets the user choose which key points of a multi-way pipe fitting are its inflow and outflow
 * ends. Init fills both lists with "P" plus each connect point's number and preselects the current
 * Arrive and Leave. On OK the two port numbers are parsed back from the list text, and a pair that
 * points to the same key point is refused. Otherwise the fitting is displaced so that the chosen
 * inflow point takes the place and direction of the current arrive point, and then Arrive and
 * Leave are set. The component passed in is changed in place; DialogResult OK tells the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.Design.Pipe;
using Pelretec.CommandUI;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.PipeTransaction
{
    /// <summary>
    /// 修改三通/四通的通路：选择流入端和流出端的关键点。The dialog edits the component it is given
    /// (AdjustTeeTransaction passes a clone and commits it on OK); the fitting is moved so the new
    /// inflow point lands where the old one was, as ComponentSetAL does.
    /// </summary>
    public class ModifyMutiThroughForm : PelretecBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.ComboBox m_cmbArrive;
        private System.Windows.Forms.ComboBox m_cmbLeave;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;

        /// <summary>
        /// The component being edited; OK transforms it and sets its Arrive and Leave directly.
        /// </summary>
        private PipeComponent m_comp;

        public ModifyMutiThroughForm(PipeComponent comp)
        {
            InitializeComponent();
            m_comp = comp;
            Init();
        }

        private void Init()
        {
            m_lblName.Text = m_comp.GetPdmsName();
            IList<GmPPoint> pointList = m_comp.GetConnectPointSet();
            foreach (GmPPoint p in pointList)
            {
                string str = string.Format("P{0:d}", p.Number);
                m_cmbArrive.Items.Add(str);
                m_cmbLeave.Items.Add(str);
            }
            // FindStringExact gives -1 when the current number is not among the connect points,
            // which leaves that list with no selection; for example, Arrive 2 is looked up as
            // "P2".
            m_cmbArrive.SelectedIndex = m_cmbArrive.FindStringExact(string.Format("P{0:d}", m_comp.Arrive));
            m_cmbLeave.SelectedIndex = m_cmbLeave.FindStringExact(string.Format("P{0:d}", m_comp.Leave));
        }

        /// <summary>
        /// Parses the text after the first 'P': "P3" gives 3. With no 'P', IndexOf is -1, so the
        /// whole text is parsed. Empty or unparsable text gives -1.
        /// </summary>
        private static int GetPortNumber(ComboBox cmb)
        {
            string str = cmb.Text.Trim();
            int num;
            if (!int.TryParse(str.Substring(str.IndexOf('P') + 1), out num))
            {
                return -1;
            }
            return num;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_cmbArrive = new System.Windows.Forms.ComboBox();
            this.m_cmbLeave = new System.Windows.Forms.ComboBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(12, 12);
            this.m_lblName.Name = "m_lblName";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Text = "流入端：";
            // 
            // m_cmbArrive
            // 
            this.m_cmbArrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbArrive.Location = new System.Drawing.Point(80, 38);
            this.m_cmbArrive.Name = "m_cmbArrive";
            this.m_cmbArrive.Size = new System.Drawing.Size(100, 20);
            this.m_cmbArrive.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Name = "label2";
            this.label2.Text = "流出端：";
            // 
            // m_cmbLeave
            // 
            this.m_cmbLeave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbLeave.Location = new System.Drawing.Point(80, 66);
            this.m_cmbLeave.Name = "m_cmbLeave";
            this.m_cmbLeave.Size = new System.Drawing.Size(100, 20);
            this.m_cmbLeave.TabIndex = 1;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 100);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(117, 100);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(63, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // ModifyMutiThroughForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(194, 135);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cmbArrive);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_cmbLeave);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyMutiThroughForm";
            this.Text = "修改多通";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            int arrive = GetPortNumber(m_cmbArrive);
            int leave = GetPortNumber(m_cmbLeave);
            // A list with no selection gives -1; the dialog then stays open without a message.
            if (arrive < 0 || leave < 0)
            {
                return;
            }
            if (arrive == leave)
            {
                MessageBox.Show("流入端和流出端不能引用同一个关键点！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Read before Arrive changes, because it is the point of the current inflow end.
            GmPPoint APoint = m_comp.GetArrivePoint();
            GmPPoint CPoint = m_comp.GetPoint(arrive);
            // The displacement takes the axis at the chosen point onto the axis at the current
            // arrive point, so after TransformBy the new inflow point lies where the old one was.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(CPoint.Axis.Location, CPoint.Axis.Direction),
                                                new GeGeneralCoordinateSystem3d(APoint.Axis.Location, APoint.Axis.Direction));
            m_comp.TransformBy(trans);

            // Set only after the move, because the two points above were taken under the old
            // numbering.
            m_comp.Arrive = arrive;
            m_comp.Leave = leave;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
