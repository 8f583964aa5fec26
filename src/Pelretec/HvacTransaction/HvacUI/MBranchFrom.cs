/*
 * Creates a new HVAC branch under the HVAC node found from the active object, or edits the active
 * branch, depending on the open mode given to the constructor. The constructor fills every list,
 * and the Load handler then either copies the active branch into the controls or picks default
 * selections. On OK, the controls are read into a branch: a new one, or a clone of the existing
 * one. The user may then be asked to pick a head position and a node to connect to, and all of it
 * is submitted as one combined transaction of created objects and old/new pairs. The insulation
 * grade list drives the thickness list through its change handler, and the chosen thickness tag is
 * what gets stored on the branch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Design.PipeTransaction;
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.Pipe;
using Pelretec.CommandUI;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// Several combo boxes are read by their displayed text and compared against string literals
    /// elsewhere in this class, so any change to item text must be made at both places.
    /// </summary>
    public class MBranchFrom : PelretecBaseForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox m_txtName;
        private Label label2;
        /// <summary>
        /// Holds plain grade-name strings, so its Text is exactly the value written to Dscode.
        /// </summary>
        private ComboBox m_cmbSpec;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Section width; its Value becomes HSizeX and, for a round section, HSizeY as well.
        /// </summary>
        private DoubleTextBox m_dtxtAA;
        private DoubleTextBox m_dtxtAB;
        /// <summary>
        /// Items carry a double tag and are rebuilt on every insulation grade change; apart from
        /// that, only the single "0" entry is added, in InitControlValue.
        /// </summary>
        private ComboBox m_cmbIThickness;
        private ComboBox m_cmbISpec;
        /// <summary>
        /// Its Value becomes the head direction, and the tail direction is set to its negation on
        /// both create and modify.
        /// </summary>
        private SelectDirectionControl m_sldHeadDir;
        private ComboBox m_cmbHeadPos;
        private Button m_btnPic;
        private Button m_btnOk;
        private Button m_btnCancel;
        private Label label9;
        /// <summary>
        /// Item tags are the section codes "RECT", "CIRC" and "OVAL", which are written to Hconnect
        /// and compared on load.
        /// </summary>
        private ComboBox m_cmbHConnect;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MBranchFrom));
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbSpec = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_dtxtAA = new System.Windows.Forms.DoubleTextBox();
            this.m_dtxtAB = new System.Windows.Forms.DoubleTextBox();
            this.m_cmbIThickness = new System.Windows.Forms.ComboBox();
            this.m_cmbISpec = new System.Windows.Forms.ComboBox();
            this.m_sldHeadDir = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
            this.m_cmbHeadPos = new System.Windows.Forms.ComboBox();
            this.m_btnPic = new System.Windows.Forms.Button();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.m_cmbHConnect = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名字：";
            // 
            // m_txtName
            // 
            this.m_txtName.Location = new System.Drawing.Point(88, 6);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(154, 21);
            this.m_txtName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "等级：";
            // 
            // m_cmbSpec
            // 
            this.m_cmbSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbSpec.FormattingEnabled = true;
            this.m_cmbSpec.Location = new System.Drawing.Point(88, 106);
            this.m_cmbSpec.Name = "m_cmbSpec";
            this.m_cmbSpec.Size = new System.Drawing.Size(154, 20);
            this.m_cmbSpec.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "宽度 AA：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "深度 AB：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 158);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "保温厚度：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 134);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "保温等级：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 206);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "分支头方向：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 182);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 9;
            this.label8.Text = "分支头位置：";
            // 
            // m_dtxtAA
            // 
            this.m_dtxtAA.Location = new System.Drawing.Point(88, 56);
            this.m_dtxtAA.MaxValue = 1.7976931348623157E+308D;
            this.m_dtxtAA.MinValue = -1.7976931348623157E+308D;
            this.m_dtxtAA.Name = "m_dtxtAA";
            this.m_dtxtAA.ShowError = false;
            this.m_dtxtAA.Size = new System.Drawing.Size(154, 21);
            this.m_dtxtAA.TabIndex = 10;
            this.m_dtxtAA.Text = "1000";
            this.m_dtxtAA.Value = 1000;
            // 
            // m_dtxtAB
            // 
            this.m_dtxtAB.Location = new System.Drawing.Point(88, 81);
            this.m_dtxtAB.MaxValue = 1.7976931348623157E+308D;
            this.m_dtxtAB.MinValue = -1.7976931348623157E+308D;
            this.m_dtxtAB.Name = "m_dtxtAB";
            this.m_dtxtAB.ShowError = false;
            this.m_dtxtAB.Size = new System.Drawing.Size(154, 21);
            this.m_dtxtAB.TabIndex = 10;
            this.m_dtxtAB.Text = "500";
            this.m_dtxtAB.Value = 500;
            // 
            // m_cmbIThickness
            // 
            this.m_cmbIThickness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbIThickness.FormattingEnabled = true;
            this.m_cmbIThickness.Location = new System.Drawing.Point(88, 154);
            this.m_cmbIThickness.Name = "m_cmbIThickness";
            this.m_cmbIThickness.Size = new System.Drawing.Size(154, 20);
            this.m_cmbIThickness.TabIndex = 3;
            // 
            // m_cmbISpec
            // 
            this.m_cmbISpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbISpec.FormattingEnabled = true;
            this.m_cmbISpec.Location = new System.Drawing.Point(88, 130);
            this.m_cmbISpec.Name = "m_cmbISpec";
            this.m_cmbISpec.Size = new System.Drawing.Size(154, 20);
            this.m_cmbISpec.TabIndex = 3;
            this.m_cmbISpec.SelectedIndexChanged += new System.EventHandler(this.m_cmbISpec_SelectedIndexChanged);
            // 
            // m_sldHeadDir
            // 
            this.m_sldHeadDir.BasePoint = ((Pelretec.Graphics.GeometricProcessor.GePoint3d)(resources.GetObject("m_sldHeadDir.BasePoint")));
            this.m_sldHeadDir.DirIsLock = false;
            this.m_sldHeadDir.Location = new System.Drawing.Point(85, 202);
            this.m_sldHeadDir.Name = "m_sldHeadDir";
            this.m_sldHeadDir.Size = new System.Drawing.Size(167, 26);
            this.m_sldHeadDir.TabIndex = 11;
            // 
            // m_cmbHeadPos
            // 
            this.m_cmbHeadPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHeadPos.FormattingEnabled = true;
            this.m_cmbHeadPos.Location = new System.Drawing.Point(88, 178);
            this.m_cmbHeadPos.Name = "m_cmbHeadPos";
            this.m_cmbHeadPos.Size = new System.Drawing.Size(154, 20);
            this.m_cmbHeadPos.TabIndex = 3;
            // 
            // m_btnPic
            // 
            this.m_btnPic.Location = new System.Drawing.Point(15, 238);
            this.m_btnPic.Name = "m_btnPic";
            this.m_btnPic.Size = new System.Drawing.Size(62, 23);
            this.m_btnPic.TabIndex = 12;
            this.m_btnPic.Text = "图解";
            this.m_btnPic.UseVisualStyleBackColor = true;
            this.m_btnPic.Click += new System.EventHandler(this.m_btnPic_Click);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(98, 238);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(62, 23);
            this.m_btnOk.TabIndex = 12;
            this.m_btnOk.Text = "确定";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(181, 238);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(62, 23);
            this.m_btnCancel.TabIndex = 12;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "形状：";
            // 
            // m_cmbHConnect
            // 
            this.m_cmbHConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHConnect.FormattingEnabled = true;
            this.m_cmbHConnect.Location = new System.Drawing.Point(88, 30);
            this.m_cmbHConnect.Name = "m_cmbHConnect";
            this.m_cmbHConnect.Size = new System.Drawing.Size(154, 20);
            this.m_cmbHConnect.TabIndex = 14;
            // 
            // MBranchFrom
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 273);
            this.Controls.Add(this.m_cmbHConnect);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnPic);
            this.Controls.Add(this.m_cmbHeadPos);
            this.Controls.Add(this.m_sldHeadDir);
            this.Controls.Add(this.m_dtxtAB);
            this.Controls.Add(this.m_dtxtAA);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cmbIThickness);
            this.Controls.Add(this.m_cmbISpec);
            this.Controls.Add(this.m_cmbSpec);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MBranchFrom";
            this.Text = "创建主管道";
            this.Load += new System.EventHandler(this.MBranchFrom_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Set once at construction. The OK handler treats any value other than eCREATE as modify,
        /// while the Load handler treats any value other than eMODIFY as create.
        /// </summary>
        private OPNEMODEL m_eOpenModel;
        /// <summary>
        /// On failure the error is logged and shown, and the form is hidden instead of thrown to
        /// the caller.
        /// </summary>
        public MBranchFrom(OPNEMODEL openModel)
        {
            try
            {
                this.InitializeComponent();
                m_eOpenModel = openModel;
                // Only fills the lists; selections that depend on the open mode are made later, in
                // MBranchFrom_Load.
                this.InitControlValue();
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
                System.Windows.Forms.MessageBox.Show(e.Message, "错误",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
                this.Visible = false;
            }
        }

        #region 控件事件通知
        private void m_btnPic_Click(object sender, System.EventArgs e)
        {
            // Opens a modeless drawing form owned by this dialog, keyed by the literal "PMAIN", so
            // the dialog stays usable while it is shown.
            DetailDrawingForm form = new DetailDrawingForm("PMAIN");
            form.Show(this);
        }

        private void m_btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both paths return early without submitting anything when validation fails or a
                // pick is cancelled; only the create path closes the dialog on success.
                if (m_eOpenModel == OPNEMODEL.eCREATE)
                {
                    this.CreateMBranch();
                }
                else
                {
                    this.ModifyMBranch();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before the generic message is shown, so the real cause
                // is kept in the log.
                ErrorManager.Error(ex);
                System.Windows.Forms.MessageBox.Show("创建主管道时出现错误，请重试！", "错误",
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Error);
                // After a failed apply the form is hidden, not closed.
                this.Visible = false;
            }
        }

        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            // Also reached through the Escape key, because this button is the form's CancelButton
            // and has DialogResult Cancel.
            this.Close();
        }

        private void MBranchFrom_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Runs after the constructor has filled all lists, so the selections below can
                // find their items.
                if (m_eOpenModel == OPNEMODEL.eMODIFY)
                {
                    // Needs the active object to be a Branch; otherwise the property reads inside
                    // throw, and the catch below logs the error and hides the form.
                    this.InitForModify();
                }
                else
                {
                    // Only sets default selections; the first insulation grade selection also
                    // fills the thickness list.
                    this.InitForCreate();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                this.Visible = false;
            }
        }
        private void m_cmbISpec_SelectedIndexChanged(object sender , System.EventArgs e)
		{
            // Clearing first stops entries from a previous grade from piling up, and it drops any
            // thickness selection, so the selection is set again at the end of this handler.
            m_cmbIThickness.Items.Clear();
            // The "0" entry is always first, so index 0 exists even with no insulation grade
            // chosen; its tag, -100000.0, is the thickness value stored for it.
            m_cmbIThickness.Items.Add(new ComboBoxItem("0", -100000.0));
			if(m_cmbISpec.SelectedIndex < 0)
			{
				return;
			}
            // The tag is the whole Spec object stored by InitControlValue, not the trimmed name
            // that is displayed.
            Spec spec = (m_cmbISpec.SelectedItem as ComboBoxItem).Tag as Spec;
            SpecCriteria criter = new SpecCriteria();
            // Only components whose TEMP answer equals 0.0 give a thickness entry.
            IList<Spco> specoList = criter.Add(SearchFor.eByTemp, 0.0, Condition.eEqual).List(spec).GetListSpco();
            double temp;
            foreach (Spco oSpco in specoList)
            {
                // The shown thickness is the selection answer plus one: an answer of 49 gives the
                // item "50mm" with tag 50.0.
                temp = (oSpco.Owner as Sele).Answer + 1;
                // The tag is the double itself, which CreateMBranch and ModifyMBranch copy into
                // Temperature and InitForModify compares exactly.
                m_cmbIThickness.Items.Add(new ComboBoxItem(temp.ToString() + "mm", temp));
            }

			// Resets to the "0" entry after every grade change, so InitForModify has to run its
			// own thickness match after it selects the grade.
			m_cmbIThickness.SelectedIndex = 0;
		}
        #endregion

        #region Other Functions

        /// <summary>
        /// 初始化各控件设置
        /// </summary>
        private void InitControlValue()
        {
            // Item order decides the default: index 0, "RECT", is chosen on create and used as the
            // fallback on modify.
            m_cmbHConnect.Items.Add(new ComboBoxItem("矩形", "RECT"));
            m_cmbHConnect.Items.Add(new ComboBoxItem("圆形", "CIRC"));
            m_cmbHConnect.Items.Add(new ComboBoxItem("扁圆形", "OVAL"));

            //设置当前主题中所有等级
            List<string> alist = HvacSpecManagger.Instance.GetCurrentSpecList();
            foreach (string str in alist)
            {
                // Plain strings are added, with no ComboBoxItem wrapper, which lets InitForModify
                // test membership with Items.Contains on the branch's Dscode.
                m_cmbSpec.Items.Add(str);
            }

            //得到所有保温等级对象
            IList<Spec> specList = SpecInterface.ListOfSpecByType(PelretecEnum.UDET_INSULATION);
            foreach (Spec oSpec in specList)
            {
                // Leading slashes are trimmed for display only; the item tag keeps the whole Spec.
                m_cmbISpec.Items.Add(new ComboBoxItem(oSpec.Name.TrimStart('/'), oSpec));
            }
            // Gives the thickness list its "0" entry before any grade is selected; the grade
            // change handler rebuilds the list when a grade is chosen.
            m_cmbIThickness.Items.Add(new ComboBoxItem("0", -100000.0));
            // GetBranchHeadPos compares against these exact texts, and the first item is the one
            // that needs no interactive pick.
            m_cmbHeadPos.Items.Add("坐标原点");
            m_cmbHeadPos.Items.Add("分支头");
            m_cmbHeadPos.Items.Add("分支尾");
            m_cmbHeadPos.Items.Add("管嘴");
            m_cmbHeadPos.Items.Add("屏幕拾取");

            // Creation defaults to placing the head at the origin.
            m_cmbHeadPos.SelectedIndex = 0;
        }

        //初始化要修改的变量
        private void InitForModify()
        {
            this.Text = "修改主管道";
            m_btnOk.Text = "应用";

            //获取当前选中节点
            Branch branch = Pelretec.FrameWork.Application.Instance().ActiveObject as Branch;
            //将当前选中节点逐个属性设置到控件上
            m_btnOk.Tag = branch;

            m_txtName.Text = branch.Name;
            m_dtxtAA.Value = branch.HSizeX;
            m_dtxtAB.Value = branch.HSizeY;
            // The direction is read from the head port's axis rather than from a stored property,
            // so it reflects the port as it currently is.
            m_sldHeadDir.Value = branch.GetBranchHeadPort().Axis.Direction;
            // "不改变" exists only in modify mode; ModifyMBranch checks for it to leave the head
            // position and connection as they are.
            m_cmbHeadPos.Items.Add("不改变");
            m_cmbHeadPos.Text = "不改变";

            // A design grade not in the current list falls back to the first entry.
            if (m_cmbSpec.Items.Contains(branch.Dscode))
            {
                m_cmbSpec.Text = branch.Dscode;
            }
            else
            {
                m_cmbSpec.SelectedIndex = 0;
            }

            ComboBoxItem hconnectItem = null;
            // Matching is done on the tag, the section code, because the displayed names differ
            // from the codes stored on the branch.
            foreach (ComboBoxItem item in m_cmbHConnect.Items)
            {
                if ((item.Tag as string) == branch.Hconnect)
                {
                    hconnectItem = item;
                    break;
                }
            }

            if (hconnectItem != null)
            {
                m_cmbHConnect.SelectedItem = hconnectItem;
            }
            else
            {
                // An unknown or empty section code falls back to the first item, whose tag is
                // "RECT".
                m_cmbHConnect.SelectedIndex = 0;
            }

            // Selecting the insulation grade fires m_cmbISpec_SelectedIndexChanged, which rebuilds
            // the thickness list, so this must run before the thickness match below.
            foreach (ComboBoxItem item in m_cmbISpec.Items)
            {
                // Matched by Id, not by displayed name.
                if ((item.Tag as Spec).Id == branch.Ispec)
                {
                    // If no Id matches, no grade is selected, and the thickness list keeps only
                    // the "0" entry from InitControlValue.
                    m_cmbISpec.SelectedItem = item;
                    break;
                }
            }

            foreach (ComboBoxItem item in m_cmbIThickness.Items)
            {
                // Exact double comparison against the item tags; if no tag equals the stored
                // Temperature, no thickness item is selected by this loop.
                if ((double)item.Tag == branch.Temperature)
                {
                    m_cmbIThickness.SelectedItem = item;
                    break;
                }
            }
        }

        //初始化要创建的变量
        private void InitForCreate()
        {
            // Selecting the first insulation grade below also fills the thickness list through its
            // change handler.
            m_cmbHConnect.SelectedIndex = 0;

            // The guards leave a selection at -1 when its list is empty; CreateMBranch then skips
            // the matching property instead of failing.
            if (m_cmbSpec.Items.Count > 0)
            {
                m_cmbSpec.SelectedIndex = 0;
            }
            if (m_cmbISpec.Items.Count > 0)
            {
                m_cmbISpec.SelectedIndex = 0;
            }
        }

        //创建主管道
        private void CreateMBranch()
        {
            // The owner is looked up before validation, so a wrong selection stops here; GetHvac
            // has already shown its message.
            NodeObject hvac = GetHvac();
            if (hvac == null)
            {
                return;
            }

            // The getter shows its own message on failure, so this just returns and leaves the
            // dialog open.
            if (!AllControlIsValid)
            {
                return;
            }

            // Collects the new branch and any modified neighbour so they are applied together in
            // one submission.
            ComboMultiTransaction cmt = new ComboMultiTransaction();

            //创建主管道对象
            Pelretec.Design.Pipe.Branch branch
                = NodeObject.CreateInstance(PdmsTypeManager.BRAN) as Pelretec.Design.Pipe.Branch;
            branch.Owner = hvac;
            branch.Name = m_txtName.Text.Trim();
            // The pipe spec is a fixed object id and is not taken from any control on the form.
            branch.Pspec = new ObjectId(0x3B5A, 0x173D);
            branch.HDirection = m_sldHeadDir.Value;
            // The tail always points opposite the head.
            branch.TDirection = -branch.HDirection;
            branch.HSizeX = m_dtxtAA.Value;

            // 主管道连接方式
            branch.Hconnect = (m_cmbHConnect.SelectedItem as ComboBoxItem).Tag as string;

            // The three cases differ only in where HSizeY comes from and which fixed Hstube id is
            // assigned; "OVAL" falls to the last case.
            if (branch.Hconnect == "RECT")
            {
                branch.HSizeY = m_dtxtAB.Value;
                branch.Hstube = new ObjectId(0x3B5A, 0x1745);
            }
            else if (branch.Hconnect == "CIRC")
            {
                // A round section ignores the depth box: a width of 1000 gives HSizeY 1000.
                branch.HSizeY = branch.HSizeX;
                branch.Hstube = new ObjectId(0x3B5A, 0x1746);
            }
            else
            {
                branch.HSizeY = m_dtxtAB.Value;
                branch.Hstube = new ObjectId(0x3B5A, 0x1749);
            }
            // 根据输入的宽和高，设置截面积大小
            branch.Hbore = branch.HSizeX + branch.HSizeY;
            // Bore is width plus depth, and the tail copies it: 1000 x 500 gives 1500 at both
            // ends; a round 1000 gives 2000.
            branch.Tbore = branch.Hbore;

            // Each optional property is set only when its list has a selection; otherwise this
            // code leaves it unassigned on the new branch.
            if (m_cmbISpec.SelectedIndex >= 0)
            {
                branch.Ispec = ((m_cmbISpec.SelectedItem as ComboBoxItem).Tag as Spec).Id;
            }
            if (m_cmbSpec.SelectedIndex >= 0)
            {
                branch.Dscode = m_cmbSpec.Text;
            }
            if (m_cmbIThickness.SelectedIndex >= 0)
            {
                // Temperature receives the thickness tag, for example 50.0 for "50mm" or -100000.0
                // for the "0" entry.
                branch.Temperature = (double)((m_cmbIThickness.SelectedItem as ComboBoxItem).Tag);
            }
            
            //链接和创建分支头
            NodeObject refNode = null;
            GePoint3d headPos = GePoint3d.Origin;
            // A cancelled pick returns before anything is added to the transaction, and the dialog
            // stays open.
            if (!GetBranchHeadPos(ref headPos, ref refNode))
            {
                return;
            }
            // The picked point is in world coordinates and is converted into the branch's own
            // frame through the inverted transform.
            branch.HPosition = headPos.Transformed(branch.GetTransform(null).Inverted());
            // Head and tail start at the same point.
            branch.TPosition = branch.HPosition;


            // Shows the dialog again after it was hidden by a successful pick.
            this.Visible = true;
            // The branch is registered as created before any neighbour's old/new pair is added.
            cmt.AddCreated(branch, hvac);//添加创建对象
            if (refNode != null)
            {
                // The connection is made on a clone so the referenced node is recorded as an
                // old/new pair and changed only when the transaction runs.
                NodeObject refNodeClone = refNode.Clone() as NodeObject;
                // Connects the new branch's head to the clone, so the live referenced node is
                // changed only when the transaction is applied.
                branch.GetBranchHead().ConnectTo(refNodeClone, null);
                cmt.AddModify(refNode, refNodeClone);
            }
                      
            //执行创建操作
            CommonTransInterface.ComboMultiTrans(cmt);

            //设置主管道为当前对象
            CommonTransInterface.ActiveNode(branch);
            // Reached only after the transaction has run; every earlier return leaves the dialog
            // open.
            this.Close();
        }

        //修改主管道
        private void ModifyMBranch()
        {
            // Set by InitForModify during Load; this original is never edited directly.
            Branch oldBranch = m_btnOk.Tag as Branch;
            // Edits go to a clone; the original is the "before" half of the modify pair.
            Branch newBranch = oldBranch.Clone() as Branch;

            // Validation runs after cloning, so invalid input simply drops the clone and nothing
            // is submitted.
            if (!AllControlIsValid)
            {
                return;
            }

            ComboMultiTransaction cmt = new ComboMultiTransaction();
            newBranch.Name = m_txtName.Text.Trim();
            newBranch.HDirection = m_sldHeadDir.Value;
            newBranch.TDirection = -newBranch.HDirection;
            newBranch.HSizeX = m_dtxtAA.Value;

            // 主管道连接方式
            newBranch.Hconnect = (m_cmbHConnect.SelectedItem as ComboBoxItem).Tag as string;
            // Same section rules as CreateMBranch: a round section copies the width into HSizeY
            // and ignores the depth box.
            if (newBranch.Hconnect == "RECT")
            {
				newBranch.HSizeY = m_dtxtAB.Value;
				newBranch.Hstube = new ObjectId(0x3B5A, 0x1745);
            }
            else if (newBranch.Hconnect == "CIRC")
            {
                newBranch.HSizeY = newBranch.HSizeX;
                newBranch.Hstube = new ObjectId(0x3B5A, 0x1746);
            }
            else
            {
				newBranch.HSizeY = m_dtxtAB.Value;
				newBranch.Hstube = new ObjectId(0x3B5A, 0x1749);
            }
            // 根据输入的宽和高，设置截面积大小
            newBranch.Hbore = newBranch.HSizeX + newBranch.HSizeY;

            // As on create, a property is overwritten only when its list has a selection;
            // otherwise the value cloned from the original is kept.
            if (m_cmbISpec.SelectedIndex >= 0)
            {
                newBranch.Ispec = ((m_cmbISpec.SelectedItem as ComboBoxItem).Tag as Spec).Id;
            }
            if (m_cmbSpec.SelectedIndex >= 0)
            {
                newBranch.Dscode = m_cmbSpec.Text;
            }
            if (m_cmbIThickness.SelectedIndex >= 0)
            {
                newBranch.Temperature = (double)((m_cmbIThickness.SelectedItem as ComboBoxItem).Tag);
            }

            // After applying, the dialog stays open; the button reads "应用" in this mode.
            if (m_cmbHeadPos.Text != "不改变")
            {
                // With "不改变" selected this block is skipped, so the head position and head
                // connection keep their cloned values.
                NodeObject refNode = null;
                GePoint3d headPos = GePoint3d.Origin;
                // The transform of the original branch is used below, because the clone has not
                // been applied yet.
                if (!GetBranchHeadPos(ref headPos, ref refNode))
                {
                    this.Visible = true;
                    return;
                }
                // Uses the existing branch's transform to convert the picked point into its frame.
                newBranch.HPosition = headPos.Transformed(oldBranch.GetTransform(null).Inverted());

                // The origin choice and a plain screen pick leave refNode null, so only the
                // branch's own pair is submitted.
                if (refNode != null)
                {
                    NodeObject refNodeClone = refNode.Clone() as NodeObject;
                    // The node the old head reference points to is passed along with the new
                    // target.
                    newBranch.GetBranchHead().ConnectTo(refNodeClone, oldBranch.Accessor.Get(oldBranch.Href));
                    cmt.AddModify(refNode, refNodeClone);
                }
            }

            // The branch's own old/new pair is added after any referenced node's pair.
            cmt.AddModify(oldBranch, newBranch);
            //执行修改操作
            CommonTransInterface.ComboMultiTrans(cmt);
        }

        //获取要创建的位置
        private NodeObject GetHvac()
        {
            //获取当前选中节点
            NodeObject activeObj = Pelretec.FrameWork.Application.Instance().ActiveObject;

            // With no active object nothing can be created; the caller returns quietly after this
            // message.
            if (activeObj == null)
            {
                MessageBox.Show("获取当前节点时出错，无法完成创建！", "错误",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                return null;
            }

            // The type string is compared against the type manager's constants, not against a
            // class type, except in the component case below.
            string type = activeObj.Type;
            // The owner must be an HVAC node: the active node itself, a branch directly under it,
            // or a component two levels below it.
            if (type == PdmsTypeManager.HVAC)
            {
                return activeObj;
            }
            else if (type == PdmsTypeManager.BRAN && activeObj.Owner.Type == PdmsTypeManager.HVAC)
            {
                return activeObj.Owner;
            }
            else if (activeObj is PipeComponent && activeObj.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                return activeObj.Owner.Owner;
            }

            MessageBox.Show("节点选择错误，请重新选择！", "错误",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
            return null;
        }

        //获取主管道头的连接点
        private bool GetBranchHeadPos(ref GePoint3d headPos, ref NodeObject refNode)
        {
            // Branches on the displayed text, so these strings must match the items added in
            // InitControlValue exactly.
            string selType = m_cmbHeadPos.Text;

            // The origin choice needs no pick, never hides the dialog and leaves refNode as the
            // caller set it.
            if (selType == "坐标原点")
            {
                headPos = GePoint3d.Origin;
                return true;
            }
            else if (selType == "分支头")
            {
                // The dialog is hidden during the interactive pick; every cancelled pick shows it
                // again before returning false.
                this.Visible = false;
                Branch branch = HvacTrans.SelectBranch();
                if (branch == null)
                {
                    this.Visible = true;
                    return false;
                }
                // The head choice uses the picked branch's head position and connects to its head;
                // the tail choice below does the same with the tail.
                headPos = branch.HPosition;
                refNode = branch.GetBranchHead();
                return true;
            }
            else if (selType == "分支尾")
            {
                this.Visible = false;
                Branch branch = HvacTrans.SelectBranch();
                if (branch == null)
                {
                    this.Visible = true;
                    return false;
                }
                headPos = branch.TPosition;
                refNode = branch.GetBranchTail();
                return true;
            }
            else if (selType == "管嘴")
            {
                this.Visible = false;
                DesNozzle nozzle = HvacTrans.SelectDesNozzle();
                if (nozzle == null)
                {
                    this.Visible = true;
                    return false;
                }
                // The nozzle itself, not one of its points, becomes the node to connect to.
                IList<GmPPoint> ppSet = nozzle.GetConnectPointSet();

                // Only the nozzle's first connection point is used.
                headPos = ppSet[0].Axis.Location;
                refNode = nozzle;
                return true;
            }
            else if (selType == "屏幕拾取")
            {
                this.Visible = false;
                GePoint3d pt = HvacTrans.SelectPoint();
                // GePoint3d.MinValue marks a cancelled pick. A picked point leaves refNode null,
                // so nothing is connected.
                if (pt == GePoint3d.MinValue)
                {
                    this.Visible = true;
                    return false;
                }
                // On success, each pick case returns with the dialog still hidden; CreateMBranch
                // shows it again afterwards.
                headPos = pt;
            }

            // Any other text returns true with headPos unchanged.
            return true;
        }

        /// <summary>
        /// Only the two size boxes and the direction control are checked. The depth box is checked
        /// even for a round section, where both apply methods ignore it.
        /// </summary>
        public bool AllControlIsValid
        {
            get
            {
                // The getter shows an error message whenever it returns false.
                if (m_dtxtAA.IsValid && m_dtxtAB.IsValid && m_sldHeadDir.IsValid)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("输入数据有误，请重新输入！", "",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                    return false;
                }
            }
        }
        #endregion
    }
}
