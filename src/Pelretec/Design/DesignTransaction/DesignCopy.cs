/*
 * Dialog that copies the picked elements in one of four modes, chosen by the selected tab:
 * repeated along an offset, as a 3-D array, by rotation about an axis, or by mirror across a
 * plane. Apply asks SelectPointManager for the selection and wraps it in a SelectSet. It then
 * builds one DesignCopyTransBase subclass from the current tab's controls and executes it. Any
 * exception is shown in a message box and the dialog stays open. All controls are created in code,
 * with shared helpers for labels and count boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.Design.DesignTransaction.OrientationTransaction;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 群拷: copies the selected elements by offset (line or array), rotation or mirror, through
    /// the transactions of DesignCopyTrans.cs. The copies go beside the originals.
    /// </summary>
    public class DesignCopy : PelretecBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl_Mode;
        private TabPage tabPage_Line;
        private TabPage tabPage_Array;
        private TabPage tabPage_Rotate;
        private TabPage tabPage_Mirror;
        private Label label_LineOffset;
        private SelectPointControl selectPoint_LineOffset;
        private Label label_LineCount;
        private NumericUpDown numericUpDown_LineCount;
        private Label label_ArrayOffset;
        private SelectPointControl selectPoint_ArrayOffset;
        private Label label_ArrayCount;
        private NumericUpDown numericUpDown_ArrayX;
        private NumericUpDown numericUpDown_ArrayY;
        private NumericUpDown numericUpDown_ArrayZ;
        private Label label_RotatePoint;
        private SelectPointControl selectPoint_RotatePoint;
        private Label label_RotateAxis;
        private SelectDirectionControl selectDirection_RotateAxis;
        private Label label_RotateAngle;
        private TextBox textBox_RotateAngle;
        private Label label_RotateOffset;
        private SelectPointControl selectPoint_RotateOffset;
        private Label label_RotateCount;
        private NumericUpDown numericUpDown_RotateCount;
        private Label label_MirrorPoint;
        private SelectPointControl selectPoint_MirrorPoint;
        private Label label_MirrorNormal;
        private SelectDirectionControl selectDirection_MirrorNormal;
        private Button button_Apply;
        private Button button_Cancel;

        public DesignCopy()
        {
            InitializeComponent();
            // Set after InitializeComponent so the controls exist: rotation defaults to the Z
            // direction and the mirror plane's normal to X.
            selectDirection_RotateAxis.Value = GeDirection3d.DZ;
            selectDirection_MirrorNormal.Value = GeDirection3d.DX;
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            IList<NodeObject> list = new List<NodeObject>();
            // Any status other than OK stops the copy with nothing changed and the dialog left
            // open.
            if (SelectPointManager.GetSelection(ref list) != PromptStatus.OK)
            {
                return;
            }
            SelectSet selSet = new SelectSet();
            selSet.Add(list);
            try
            {
                // The transaction's constructor drops what is not a design node and throws when
                // nothing is left.
                DesignCopyTransBase trans = CreateTrans(selSet);
                trans.Execute();
            }
            catch (Exception ex)
            {
                // Errors from building or running the transaction are only reported, including an
                // unparsable rotation angle, so the user can adjust and apply again.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The line tab is the fallback, so any tab not matched below copies along a line; the
        /// second constructor argument is always null here.
        /// </summary>
        private DesignCopyTransBase CreateTrans(SelectSet selSet)
        {
            if (tabControl_Mode.SelectedTab == tabPage_Array)
            {
                return new DesignCopyTransArray(selSet, null, selectPoint_ArrayOffset.Point,
                    (int)numericUpDown_ArrayX.Value, (int)numericUpDown_ArrayY.Value, (int)numericUpDown_ArrayZ.Value);
            }
            if (tabControl_Mode.SelectedTab == tabPage_Rotate)
            {
                // The rotation axis passes through the picked point along the chosen direction.
                GeAxis3d axis = new GeAxis3d(selectPoint_RotatePoint.Point, selectDirection_RotateAxis.Value);
                // double.Parse uses the current culture and throws on empty or malformed angle
                // text; the caller's catch reports it.
                return new DesignCopyTransRotat(selSet, null, selectPoint_RotateOffset.Point, axis,
                    double.Parse(textBox_RotateAngle.Text), (int)numericUpDown_RotateCount.Value);
            }
            if (tabControl_Mode.SelectedTab == tabPage_Mirror)
            {
                // The mirror plane goes through the picked point with the chosen direction as its
                // normal; this mode takes no count.
                GePlane plane = new GePlane(selectPoint_MirrorPoint.Point, new GeVector3d(selectDirection_MirrorNormal.Value));
                return new DesignCopyTransMirror(selSet, null, plane);
            }
            // Line mode takes the offset point and a repeat count.
            return new DesignCopyTransLine(selSet, null, selectPoint_LineOffset.Point, (int)numericUpDown_LineCount.Value);
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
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
        /// Builds an auto-sized label at the given position; every caption in the dialog comes from
        /// here.
        /// </summary>
        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            return label;
        }

        /// <summary>
        /// The range is min to 1000 and the value starts at 1, so min must not exceed 1, or setting
        /// Value throws; every caller passes 1, so no count can be zero when CreateTrans casts it
        /// to int.
        /// </summary>
        private static NumericUpDown NewCount(int x, int y, int min)
        {
            NumericUpDown box = new NumericUpDown();
            box.Location = new System.Drawing.Point(x, y);
            box.Size = new System.Drawing.Size(50, 21);
            box.Minimum = min;
            box.Maximum = 1000;
            box.Value = 1;
            return box;
        }

        /// <summary>
        /// Lays out the four tab pages with their controls and the two buttons under the tabs. The
        /// X count is raised to 2 after NewCount set it to 1, and the rotation angle starts at
        /// "90". Cancel is also the form's CancelButton, so Esc closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl_Mode = new TabControl();
            this.tabPage_Line = new TabPage("直线");
            this.tabPage_Array = new TabPage("阵列");
            this.tabPage_Rotate = new TabPage("旋转");
            this.tabPage_Mirror = new TabPage("镜像");
            this.label_LineOffset = NewLabel("偏移:", 6, 12);
            this.selectPoint_LineOffset = new SelectPointControl();
            this.label_LineCount = NewLabel("数量:", 6, 110);
            this.numericUpDown_LineCount = NewCount(80, 108, 1);
            this.label_ArrayOffset = NewLabel("间距:", 6, 12);
            this.selectPoint_ArrayOffset = new SelectPointControl();
            this.label_ArrayCount = NewLabel("X/Y/Z数量:", 6, 110);
            this.numericUpDown_ArrayX = NewCount(80, 108, 1);
            this.numericUpDown_ArrayY = NewCount(135, 108, 1);
            this.numericUpDown_ArrayZ = NewCount(190, 108, 1);
            this.label_RotatePoint = NewLabel("轴点:", 6, 12);
            this.selectPoint_RotatePoint = new SelectPointControl();
            this.label_RotateAxis = NewLabel("轴方向:", 6, 110);
            this.selectDirection_RotateAxis = new SelectDirectionControl();
            this.label_RotateAngle = NewLabel("角度:", 6, 140);
            this.textBox_RotateAngle = new TextBox();
            this.label_RotateOffset = NewLabel("偏移:", 6, 170);
            this.selectPoint_RotateOffset = new SelectPointControl();
            this.label_RotateCount = NewLabel("数量:", 6, 270);
            this.numericUpDown_RotateCount = NewCount(80, 268, 1);
            this.label_MirrorPoint = NewLabel("镜像面点:", 6, 12);
            this.selectPoint_MirrorPoint = new SelectPointControl();
            this.label_MirrorNormal = NewLabel("镜像面法向:", 6, 110);
            this.selectDirection_MirrorNormal = new SelectDirectionControl();
            this.button_Apply = new Button();
            this.button_Cancel = new Button();
            this.tabControl_Mode.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectPoint controls
            // 
            this.selectPoint_LineOffset.Location = new System.Drawing.Point(80, 6);
            this.selectPoint_ArrayOffset.Location = new System.Drawing.Point(80, 6);
            this.selectPoint_RotatePoint.Location = new System.Drawing.Point(80, 6);
            this.selectPoint_RotateOffset.Location = new System.Drawing.Point(80, 164);
            this.selectPoint_MirrorPoint.Location = new System.Drawing.Point(80, 6);
            this.selectDirection_RotateAxis.Location = new System.Drawing.Point(80, 106);
            this.selectDirection_RotateAxis.Size = new System.Drawing.Size(167, 32);
            this.selectDirection_MirrorNormal.Location = new System.Drawing.Point(80, 106);
            this.selectDirection_MirrorNormal.Size = new System.Drawing.Size(167, 32);
            this.textBox_RotateAngle.Location = new System.Drawing.Point(80, 136);
            this.textBox_RotateAngle.Size = new System.Drawing.Size(80, 21);
            this.textBox_RotateAngle.Text = "90";
            this.numericUpDown_ArrayX.Value = 2;
            // 
            // tab pages
            // 
            this.tabPage_Line.Controls.Add(this.label_LineOffset);
            this.tabPage_Line.Controls.Add(this.selectPoint_LineOffset);
            this.tabPage_Line.Controls.Add(this.label_LineCount);
            this.tabPage_Line.Controls.Add(this.numericUpDown_LineCount);
            this.tabPage_Array.Controls.Add(this.label_ArrayOffset);
            this.tabPage_Array.Controls.Add(this.selectPoint_ArrayOffset);
            this.tabPage_Array.Controls.Add(this.label_ArrayCount);
            this.tabPage_Array.Controls.Add(this.numericUpDown_ArrayX);
            this.tabPage_Array.Controls.Add(this.numericUpDown_ArrayY);
            this.tabPage_Array.Controls.Add(this.numericUpDown_ArrayZ);
            this.tabPage_Rotate.Controls.Add(this.label_RotatePoint);
            this.tabPage_Rotate.Controls.Add(this.selectPoint_RotatePoint);
            this.tabPage_Rotate.Controls.Add(this.label_RotateAxis);
            this.tabPage_Rotate.Controls.Add(this.selectDirection_RotateAxis);
            this.tabPage_Rotate.Controls.Add(this.label_RotateAngle);
            this.tabPage_Rotate.Controls.Add(this.textBox_RotateAngle);
            this.tabPage_Rotate.Controls.Add(this.label_RotateOffset);
            this.tabPage_Rotate.Controls.Add(this.selectPoint_RotateOffset);
            this.tabPage_Rotate.Controls.Add(this.label_RotateCount);
            this.tabPage_Rotate.Controls.Add(this.numericUpDown_RotateCount);
            this.tabPage_Mirror.Controls.Add(this.label_MirrorPoint);
            this.tabPage_Mirror.Controls.Add(this.selectPoint_MirrorPoint);
            this.tabPage_Mirror.Controls.Add(this.label_MirrorNormal);
            this.tabPage_Mirror.Controls.Add(this.selectDirection_MirrorNormal);
            // 
            // tabControl_Mode
            // 
            this.tabControl_Mode.Controls.Add(this.tabPage_Line);
            this.tabControl_Mode.Controls.Add(this.tabPage_Array);
            this.tabControl_Mode.Controls.Add(this.tabPage_Rotate);
            this.tabControl_Mode.Controls.Add(this.tabPage_Mirror);
            this.tabControl_Mode.Location = new System.Drawing.Point(8, 8);
            this.tabControl_Mode.Name = "tabControl_Mode";
            this.tabControl_Mode.SelectedIndex = 0;
            this.tabControl_Mode.Size = new System.Drawing.Size(300, 326);
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(164, 342);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(68, 23);
            this.button_Apply.Text = "应 用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(240, 342);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(68, 23);
            this.button_Cancel.Text = "关 闭";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // DesignCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(316, 374);
            this.Controls.Add(this.tabControl_Mode);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DesignCopy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "群拷";
            this.tabControl_Mode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
