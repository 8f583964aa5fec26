/*
 * A Windows Forms dialog that chooses which numbered key points of a pipe component act as its
 * arrive and leave ends. Init copies the component's current arrive and leave numbers into iArrNum
 * and iLeaNum and fills the port-number list. The two combo-box handlers then edit those copies
 * and send "DrawDirectCompass" messages to show the chosen point. Apply works on a clone: it moves
 * the clone, writes both numbers into it and hands the original and the clone to
 * CommonTransInterface.ModifyNodeBy. Cancel closes the dialog and sends "EraseDirectCompass".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.CommonTransaction;

namespace Pelretec.PipeTransaction.ComponentOrientation
{
    #region  ComponentSetAL
    public class ComponentSetAL : Pelretec.CommandUI.PelretecBaseForm
    {
        #region private member
        NodeObject m_curNode;
        /// <summary>
        /// Pending arrive and leave key-point numbers. Init seeds them from the component,
        /// PortNumber_SelectedValueChanged edits them, and Buuton_Apply_Click writes them back.
        /// </summary>
        int iArrNum;
        int iLeaNum;
        #endregion
        #region ctor
        public ComponentSetAL(NodeObject node)
        {
            InitializeComponent();
            m_curNode = node;
            Init();
        }

        /// <summary>
        /// If the node is not a PipeComponent, this returns before the lists or label are touched.
        /// </summary>
        private void Init()
        {
            PipeComponent Com = m_curNode as PipeComponent;
            if (Com == null)
                return;
            iArrNum = Com.Arrive;
            iLeaNum = Com.Leave;

            m_cmbPortNumber.Items.Clear();
            IList<GmPPoint> PointList = Com.GetPointSet();
            string str;
            foreach (GmPPoint p in PointList)
            {
                // Points numbered 0 get no "P" entry, so they can never be chosen as an end.
                if (p.Number != 0)
                {
                    str = string.Format("P{0:d}", p.Number);
                    m_cmbPortNumber.Items.Add(str);
                }
            }
            m_lblName.Text = Com.GetPdmsName();

            // When this changes the selected index, Port_SelectedValueChanged runs and selects the
            // component's current arrive number in the second list.
            m_cmbPort.SelectedIndex = 0;
        }
        #endregion

        #region Mouse Event
        private void Buuton_CE_Click(object sender, EventArgs e)
        {
            NodeObject node = Application.Instance().ActiveObject;
            if (node == null)
                return;
            if (node is PipeComponent)
            {
                m_curNode = node;
                m_cmbPort.SelectedIndex = 1;
                Init();
            }
            else System.Windows.Forms.MessageBox.Show("不能设置该节点！");
        }

        /// <summary>
        /// Returns -1 when nothing parses. For example, "P3" has 'P' at index 0, so the substring
        /// is "3" and the result is 3. Text with no 'P' gives IndexOf -1, so the whole string is
        /// parsed. Empty text fails TryParse and returns -1.
        /// </summary>
        private int GetPortNumber()
        {
            string str = m_cmbPortNumber.Text.Trim();
            string subs = str.Substring(str.IndexOf('P') + 1);
            int num;
            if (!int.TryParse(subs, out num))
                return -1;
            return num;
        }

        private void Buuton_Apply_Click(object sender, EventArgs e)
        {
            int PortNum = GetPortNumber();
            int Index = m_cmbPort.SelectedIndex;
            if (Index < 0 || PortNum < 0) return;

            // Stops with an error message when both ends refer to the same key point, before any
            // clone is made.
            if (iArrNum == iLeaNum)
            {
                System.Windows.Forms.MessageBox.Show("流入端和流出端不能引用同一个关键点！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            PipeComponent Com = m_curNode.Clone() as PipeComponent;
            GmPPoint APoint = Com.GetArrivePoint();
            GmPPoint CPoint = Com.GetPoint(iArrNum);
            // The displacement is built from two frames: first the location and direction of the
            // chosen arrive point, then those of the component's current arrive point. It is then
            // applied to the clone.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(CPoint.Axis.Location, CPoint.Axis.Direction),
                                                new GeGeneralCoordinateSystem3d(APoint.Axis.Location, APoint.Axis.Direction));
            Com.TransformBy(trans);

            Com.Arrive = iArrNum;
            Com.Leave = iLeaNum;

            // The original node and the modified clone are passed together. A false result only
            // shows a failure message, and the dialog stays open.
            if (!CommonTransInterface.ModifyNodeBy(m_curNode, Com, true))
                System.Windows.Forms.MessageBox.Show("设置失败！");
        }

        /// <summary>
        /// The dialog closes even when the apply step returned early or failed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Buuton_Apply_Click(sender,e);
            this.Close();
        }

        private void Buuton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
            Message msg = new Message("EraseDirectCompass");
            msg.Invoke();
        }

        /// <summary>
        /// Setting m_cmbPortNumber.SelectedIndex here can fire PortNumber_SelectedValueChanged,
        /// which stores the number into iArrNum or iLeaNum again and draws the compass at that
        /// point. FindStringExact returns -1 when the number is not listed, which clears the
        /// selection.
        /// </summary>
        private void Port_SelectedValueChanged(object sender, EventArgs e)
        {
            PipeComponent Com = m_curNode as PipeComponent;
            if (Com == null) return;

            Message msg = new Message("DrawDirectCompass");
            msg.AddParam(m_curNode);

            GmPPoint p = null;
            if (m_cmbPort.SelectedIndex == 0)
            {
                string str = string.Format("P{0:d}", Com.Arrive);
                m_cmbPortNumber.SelectedIndex = m_cmbPortNumber.FindStringExact(str);
                p = Com.GetArrivePoint();
            }
            else
            {
                string str = string.Format("P{0:d}", Com.Leave);
                m_cmbPortNumber.SelectedIndex = m_cmbPortNumber.FindStringExact(str);
                p = Com.GetLeavePoint();
            }
            msg.AddParam(p);
            msg.Invoke();
        }

        /// <summary>
        /// Index 0 of m_cmbPort means the arrive end and any other index means the leave end. The
        /// compass message is sent only if a point with that number is found.
        /// </summary>
        private void PortNumber_SelectedValueChanged(object sender, EventArgs e)
        {
            PipeComponent Com = m_curNode as PipeComponent;
            if (Com == null) return;

            Message msg = new Message("DrawDirectCompass");
            msg.AddParam(m_curNode);
            int num = GetPortNumber();
            if (num < 0) return;
            if (m_cmbPort.SelectedIndex == 0)
            {
                iArrNum = num;
            }
            else
            {
                iLeaNum = num;
            }

            IList<GmPPoint> PointList = Com.GetPointSet();
            foreach (GmPPoint p in PointList)
            {
                if(p.Number == num)
                {
                    msg.AddParam(p);
                    msg.Invoke();
                    break;
                }
            }
        }  
        #endregion

        #region Visual Studio 生成的代码
        /// <summary> 
	/// 清理所有正在使用的资源。
	/// </summary>
	/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null unless other code
            // sets it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// 对话框的初始化方法
        /// ***************************************************************************
        /// * 注意下面代码中各部分代码的位置。有些代码自动生成的，对于他们你不需要作太多的
        /// * 修改。因此，当你修改代码时，你应该知道哪部分代码你可以修改，而哪部分代码你是
        /// * 不能进行修改的。
        /// ***************************************************************************
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentSetAL));
            this.m_cmbPort = new System.Windows.Forms.ComboBox();
            this.m_cmbPortNumber = new System.Windows.Forms.ComboBox();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.m_btnCE = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_cmbPort
            // 
            this.m_cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbPort.FormattingEnabled = true;
            this.m_cmbPort.Items.AddRange(new object[] {
            "流入端",
            "流出端"});
            this.m_cmbPort.Location = new System.Drawing.Point(12, 48);
            this.m_cmbPort.Name = "m_cmbPort";
            this.m_cmbPort.Size = new System.Drawing.Size(84, 20);
            this.m_cmbPort.TabIndex = 0;
            this.m_cmbPort.SelectedValueChanged += new System.EventHandler(this.Port_SelectedValueChanged);
            // 
            // m_cmbPortNumber
            // 
            this.m_cmbPortNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbPortNumber.FormattingEnabled = true;
            this.m_cmbPortNumber.Location = new System.Drawing.Point(161, 48);
            this.m_cmbPortNumber.Name = "m_cmbPortNumber";
            this.m_cmbPortNumber.Size = new System.Drawing.Size(82, 20);
            this.m_cmbPortNumber.TabIndex = 1;
            this.m_cmbPortNumber.SelectedValueChanged += new System.EventHandler(this.PortNumber_SelectedValueChanged);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(96, 87);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(63, 23);
            this.m_btnClose.TabIndex = 2;
            this.m_btnClose.Text = "取消";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.Buuton_Close_Click);
            // 
            // m_btnApply
            // 
            this.m_btnApply.Location = new System.Drawing.Point(180, 87);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(63, 23);
            this.m_btnApply.TabIndex = 2;
            this.m_btnApply.Text = "应用";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.Buuton_Apply_Click);
            // 
            // m_btnCE
            // 
            this.m_btnCE.Location = new System.Drawing.Point(12, 10);
            this.m_btnCE.Name = "m_btnCE";
            this.m_btnCE.Size = new System.Drawing.Size(63, 23);
            this.m_btnCE.TabIndex = 2;
            this.m_btnCE.Text = "当前节点";
            this.m_btnCE.UseVisualStyleBackColor = true;
            this.m_btnCE.Click += new System.EventHandler(this.Buuton_CE_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(112, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "设置为：";
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(90, 15);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(0, 12);
            this.m_lblName.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(63, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ComponentSetAL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(254, 122);
            this.Controls.Add(this.m_cmbPortNumber);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnCE);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_cmbPort);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ComponentSetAL";
            this.Text = "管件流入流出端设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox m_cmbPort;
        private System.Windows.Forms.ComboBox m_cmbPortNumber;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Button m_btnApply;
        private System.Windows.Forms.Button m_btnCE;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Button button1;
        #endregion        
    }
    #endregion
}
