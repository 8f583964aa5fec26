/*
 * Modal dialog that edits the mesh parameters of a BrMesh2dControl passed in by the caller. The
 * constructor keeps the control, builds the widgets, and Init loads the control's current values
 * and selects the matching shape entry. Apply writes the values back without closing; OK writes
 * them and closes; Cancel only closes. Values already applied stay in the control even if the
 * dialog is later cancelled.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System.Windows.Forms;
using Pelretec.AutoCAD.BrepModel;

namespace Pelretec.Graphic.DwgToPelretec
{
    public class MeshSettingForm : System.Windows.Forms.Form
    {
        #region ========定义属性========
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.IntTextBox textBox_MiniDiviInU;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.IntTextBox textBox_MiniDiviInV;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.IntTextBox textBox_MaxDiviCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DoubleTextBox textBox_MaxNodeSpacing;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_ElementShape;
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        /// <summary>
        /// The caller's object itself, edited in place; the caller sees changes without reading
        /// anything from the form.
        /// </summary>
        private BrMesh2dControl m_Mesh2dControl;
        #endregion

        #region ________函数___________

        //资源清理
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_MiniDiviInU = new System.Windows.Forms.IntTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_MiniDiviInV = new System.Windows.Forms.IntTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_MaxDiviCount = new System.Windows.Forms.IntTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_MaxNodeSpacing = new System.Windows.Forms.DoubleTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_ElementShape = new System.Windows.Forms.ComboBox();
            this.button_Apply = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "U方向最小的分割数目:";
            // 
            // textBox_MiniDiviInU
            // 
            this.textBox_MiniDiviInU.Location = new System.Drawing.Point(169, 26);
            this.textBox_MiniDiviInU.MaxValue = 2147483647;
            this.textBox_MiniDiviInU.MinValue = 0;
            this.textBox_MiniDiviInU.Name = "textBox_MiniDiviInU";
            this.textBox_MiniDiviInU.ShowError = false;
            this.textBox_MiniDiviInU.Size = new System.Drawing.Size(121, 21);
            this.textBox_MiniDiviInU.TabIndex = 1;
            this.textBox_MiniDiviInU.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "V方向最小的分割数目:";
            // 
            // textBox_MiniDiviInV
            // 
            this.textBox_MiniDiviInV.Location = new System.Drawing.Point(169, 60);
            this.textBox_MiniDiviInV.MaxValue = 2147483647;
            this.textBox_MiniDiviInV.MinValue = 0;
            this.textBox_MiniDiviInV.Name = "textBox_MiniDiviInV";
            this.textBox_MiniDiviInV.ShowError = false;
            this.textBox_MiniDiviInV.Size = new System.Drawing.Size(121, 21);
            this.textBox_MiniDiviInV.TabIndex = 1;
            this.textBox_MiniDiviInV.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "实体最大的分割面目:";
            // 
            // textBox_MaxDiviCount
            // 
            this.textBox_MaxDiviCount.Location = new System.Drawing.Point(169, 97);
            this.textBox_MaxDiviCount.MaxValue = 2147483647;
            this.textBox_MaxDiviCount.MinValue = 0;
            this.textBox_MaxDiviCount.Name = "textBox_MaxDiviCount";
            this.textBox_MaxDiviCount.ShowError = false;
            this.textBox_MaxDiviCount.Size = new System.Drawing.Size(121, 21);
            this.textBox_MaxDiviCount.TabIndex = 1;
            this.textBox_MaxDiviCount.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "点的最大间隔距离:";
            // 
            // textBox_MaxNodeSpacing
            // 
            this.textBox_MaxNodeSpacing.Location = new System.Drawing.Point(169, 130);
            this.textBox_MaxNodeSpacing.MaxValue = 2147483647D;
            this.textBox_MaxNodeSpacing.MinValue = 0D;
            this.textBox_MaxNodeSpacing.Name = "textBox_MaxNodeSpacing";
            this.textBox_MaxNodeSpacing.ShowError = false;
            this.textBox_MaxNodeSpacing.Size = new System.Drawing.Size(121, 21);
            this.textBox_MaxNodeSpacing.TabIndex = 1;
            this.textBox_MaxNodeSpacing.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "分割小面的形状:";
            // 
            // comboBox_ElementShape
            // 
            this.comboBox_ElementShape.FormattingEnabled = true;
            this.comboBox_ElementShape.Location = new System.Drawing.Point(169, 163);
            this.comboBox_ElementShape.Name = "comboBox_ElementShape";
            this.comboBox_ElementShape.Size = new System.Drawing.Size(121, 20);
            this.comboBox_ElementShape.TabIndex = 2;
            // 
            // button_Apply
            // 
            this.button_Apply.Location = new System.Drawing.Point(228, 205);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(64, 23);
            this.button_Apply.TabIndex = 5;
            this.button_Apply.Text = "应  用";
            this.button_Apply.UseVisualStyleBackColor = true;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(158, 205);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取  消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(88, 205);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 23);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确  定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // MeshSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 250);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.comboBox_ElementShape);
            this.Controls.Add(this.textBox_MaxNodeSpacing);
            this.Controls.Add(this.textBox_MaxDiviCount);
            this.Controls.Add(this.textBox_MiniDiviInV);
            this.Controls.Add(this.textBox_MiniDiviInU);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "MeshSettingForm";
            this.Text = "实体分割为小面的参数设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        //生成为mesh2d的参数设置窗体
        public MeshSettingForm(BrMesh2dControl control)
        {
            // Order matters: Init reads both this field and the widgets that InitializeComponent
            // creates.
            m_Mesh2dControl = control;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // The designer limits each number box to 0 through int.MaxValue, so values loaded here
            // and read back in OnApply stay in that range.
            textBox_MiniDiviInU.Text = m_Mesh2dControl.MinSubdivisionsInU.ToString();
            textBox_MiniDiviInV.Text = m_Mesh2dControl.MinSubdivisionsInV.ToString();
            textBox_MaxDiviCount.Text = m_Mesh2dControl.MaxSubdivisions.ToString();
            textBox_MaxNodeSpacing.Text = m_Mesh2dControl.MaxNodeSpacing.ToString();

            // Each entry's Tag holds its Element2dShape. If none matches the control's current
            // shape, nothing is selected, and OnApply then leaves the shape unchanged.
            comboBox_ElementShape.Items.Add(new ComboBoxItem("多边形", Element2dShape.kAllPolygons));
            comboBox_ElementShape.Items.Add(new ComboBoxItem("四边形", Element2dShape.kAllQuadrilaterals));
            comboBox_ElementShape.Items.Add(new ComboBoxItem("三角边形", Element2dShape.kAllTriangles));
            comboBox_ElementShape.Items.Add(new ComboBoxItem("默认形状", Element2dShape.kDefault));
            foreach (ComboBoxItem item in comboBox_ElementShape.Items)
            {
                if ((Element2dShape)item.Tag == m_Mesh2dControl.ElementShape)
                {
                    comboBox_ElementShape.SelectedItem = item;
                }
            }
        }

        //点击了 确定 按钮
        private void button_OK_Click(object sender, EventArgs e)
        {
            OnApply();
            Close();
        }

        //点击了 取消 按钮
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Nothing is written here, but values applied earlier with the Apply button are not
            // rolled back.
            Close();
        }

        //点击了 应用 按钮
        private void button_Apply_Click(object sender, EventArgs e)
        {
            OnApply();
        }

        //进行应用
        private void OnApply()
        {
            ComboBoxItem item = comboBox_ElementShape.SelectedItem as ComboBoxItem;

            // All five values are copied together, overwriting every setting the control held,
            // except that the shape is kept when no combo entry is selected.
            if (item != null)
                m_Mesh2dControl.ElementShape = (Element2dShape)item.Tag;
            m_Mesh2dControl.MinSubdivisionsInU = textBox_MiniDiviInU.Value;
            m_Mesh2dControl.MinSubdivisionsInV = textBox_MiniDiviInV.Value;
            m_Mesh2dControl.MaxSubdivisions = textBox_MaxDiviCount.Value;
            m_Mesh2dControl.MaxNodeSpacing = textBox_MaxNodeSpacing.Value;

        }

        #endregion
    }
}
