/*
 * A Windows Forms dialog that creates a duct branch under an HVAC node or edits the active branch,
 * depending on the open mode passed to its constructor. The constructor fills the combo lists. The
 * Load event then preselects values for create or modify. The OK button runs the matching routine.
 * Both routines hide the form while the user picks a reference component in the model. From that
 * component they derive the branch head's size, position, direction and connection type, and they
 * commit the changes as one combined transaction. A small struct at the end holds five descriptive
 * attributes behind plain properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.CommandUI;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.CommonTransaction;

using Graphics = System.Drawing.Graphics;
using Application = Pelretec.FrameWork.Application;
using Pelretec.PipeTransaction;





namespace Pelretec.HvacTransaction.HvacUI
{
    public class SBranchFrom : PelretecBaseForm
    {
        /// <summary>
        /// Open mode fixed at construction. The Load handler reads it to choose between
        /// InitForModify and InitForCreate, and the OK handler reads it to choose between
        /// CreateSBranch and ModifySBranch.
        /// </summary>
        private OPNEMODEL m_eOpenModel;

        #region 属性
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_txtName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox m_cmbIThickness;
        private System.Windows.Forms.ComboBox m_cmbISpec;
        private System.Windows.Forms.ComboBox m_cmbSpec;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox m_cmbHeadConnectTo;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOk;
        private System.Windows.Forms.Button m_btnPic;
        #endregion
                
        /// <summary>
        /// Any exception while building controls or filling lists is logged and shown in a message
        /// box, and the form is hidden rather than left half-initialized.
        /// </summary>
        public SBranchFrom(OPNEMODEL openModel)
        {
            try
            {
                InitializeComponent();

                m_eOpenModel = openModel;
                this.InitControlValue();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Visible = false;
            }
        }

        #region 自定义事件

        private void m_btnPic_Click(object sender, EventArgs e)
        {
            // Opens the detail drawing identified by the key "PBRAN" as a modeless window owned by
            // this form.
            DetailDrawingForm frmDrawing = new DetailDrawingForm("PBRAN");
            frmDrawing.Show(this);
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Only eCREATE leads to creation. Every other mode goes to ModifySBranch, which
                // expects InitForModify to have stored the branch in the OK button's Tag.
                if (m_eOpenModel == OPNEMODEL.eCREATE)
                    this.CreateSBranch();
                else
                    this.ModifySBranch();
            }
            catch (Exception ex)
            {
                ErrorManager.Error( ex);
                MessageBox.Show( "创建支管道时出现错误，请重试！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Visible = false;
            }
        }
        
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs after the constructor has filled the lists, so the preselection below can rely on
        /// them. Failures are logged and the form is hidden without a message box.
        /// </summary>
        private void SBranchFrom_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_eOpenModel == OPNEMODEL.eMODIFY)
                    this.InitForModify();
                else
                    this.InitForCreate();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                Visible = false;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the insulation-thickness list whenever the insulation spec changes.
        /// InitForModify and InitForCreate trigger this through their ISpec selection.
        /// </summary>
        private void m_cmbISpec_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_cmbIThickness.Items.Clear();
            // The "0" entry is re-added first so it always sits at index 0. If no spec is
            // selected, the method returns with only this entry and nothing selected.
            m_cmbIThickness.Items.Add(new ComboBoxItem("0", -100000d));

            if (m_cmbISpec.SelectedIndex < 0)
                return;

            Spec isp = (m_cmbISpec.SelectedItem as ComboBoxItem).Tag as Spec;

            SpecCriteria specCriteria = new SpecCriteria();
            // Asks the spec for its component entries, filtered by a temperature criterion that
            // combines the equal and upper conditions against 0.
            IList<Spco> listSpco = specCriteria.Add(SearchFor.eByTemp,
                0d, Pelretec.Catalogue.Interface.Condition.eEqual | Pelretec.Catalogue.Interface.Condition.eUpper)
                .List(isp)
                .GetListSpco();

            foreach (Spco spco in listSpco)
            {
                // Each entry's owning selector answer plus one becomes the thickness. For example,
                // an answer of 49 gives the item "50mm" with tag 50.
                double temp = (double)(spco.Owner as Sele).Answer + 1;
                m_cmbIThickness.Items.Add(new ComboBoxItem( temp.ToString() + "mm", temp));
            }
            m_cmbIThickness.SelectedIndex = 0;
        }

        #region 辅助方法
        /// <summary>
        /// Called from the constructor, before Load. The thickness list gets only the "0" entry
        /// here; the spec handler refills it later.
        /// </summary>
        private void InitControlValue()
        {
            //支管道规则
            List<string> SpecList = HvacSpecManagger.Instance.GetCurrentSpecList();

            foreach (string specName in SpecList)
            {
                m_cmbSpec.Items.Add(specName);
            }

            //添加保温等级
            IList<Spec> listISpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(PelretecEnum.eSPWI);
            foreach (Spec temp in listISpec)
            {
                // Specs are displayed with leading '/' characters stripped. The Spec object itself
                // rides in the item's Tag for later Id lookups.
                m_cmbISpec.Items.Add(new ComboBoxItem( temp.Name.TrimStart('/'), temp));
            }

            //初始化保温厚度
            m_cmbIThickness.Items.Add(new ComboBoxItem("0", -100000d));

            //添加连接到下拉列表项
            m_cmbHeadConnectTo.Items.Add("三通");
            m_cmbHeadConnectTo.Items.Add("分支连接件");
            m_cmbHeadConnectTo.Items.Add("鲜风机组");
            m_cmbHeadConnectTo.Items.Add("离心风机");
            // The four targets are tee, branch connector, fresh-air unit and centrifugal fan.
            // GetRefNode matches these exact strings, so renaming an item here requires the same
            // change there.
            m_cmbHeadConnectTo.SelectedIndex = 0;
        }

        private void InitForModify()
        {
            // Relies on the active object being a Branch. Any exception from the lines below is
            // caught by the Load handler, which hides the form.
            Branch modifyBranch = Application.Instance().ActiveObject as Branch;

            this.Text = "修改支管道";
            m_btnOk.Text = "应用";
            // The button's Tag carries the branch being edited to ModifySBranch.
            m_btnOk.Tag = modifyBranch;
            m_txtName.Text = modifyBranch.Name;
            // The extra "no change" entry lets ModifySBranch keep the current head connection and
            // skip picking a reference component.
            m_cmbHeadConnectTo.Items.Add("不改变");
            m_cmbHeadConnectTo.Text = "不改变";

            if (m_cmbSpec.Items.Contains(modifyBranch.Dscode))
                m_cmbSpec.Text = modifyBranch.Dscode;
            else
                m_cmbSpec.SelectedIndex = 0;

            foreach (ComboBoxItem item in m_cmbISpec.Items)
            {
                if ((item.Tag as Spec).Id == modifyBranch.Ispec)
                {
                    m_cmbISpec.SelectedItem = item;
                    break;
                }
            }
            // This loop must follow the ISpec selection, because selecting a spec rebuilds the
            // thickness items. The Tag holds a boxed double compared exactly against the branch's
            // Temperature, so a branch with Temperature -100000 selects the "0" entry.
            foreach (ComboBoxItem item in m_cmbIThickness.Items)
            {
                if ((Double)item.Tag == modifyBranch.Temperature)
                {
                    m_cmbIThickness.SelectedItem = item;
                    break;
                }
            }
        }

        private void InitForCreate()
        {
            if (m_cmbSpec.Items.Count > 0)
                m_cmbSpec.SelectedIndex = 0;
            // Selecting the first insulation spec fills the thickness list and selects its "0"
            // entry through the change handler.
            if (m_cmbISpec.Items.Count > 0)
                m_cmbISpec.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a new branch under the HVAC node resolved from the current selection. It connects
        /// the branch head to a user-picked component and commits both changes in one transaction
        /// before closing.
        /// </summary>
        private void CreateSBranch()
        {
            // 获取当前层次下的分支集
            NodeObject hvac = GetHvac();
            // On failure GetHvac has already shown a message, and the form stays open.
            if (hvac == null)
                return;

            CommonTransaction.ComboMultiTransaction transaction = new CommonTransaction.ComboMultiTransaction();

            #region 创建支管
            Branch newNode = NodeObject.CreateInstance(PdmsTypeManager.BRAN) as Branch;
            newNode.Owner = hvac;
            newNode.Name = m_txtName.Text.Trim();

            newNode.Pspec = new ObjectId(15194, 5949);
            PipeComponent refComponent = null;
            // GetRefNode re-shows the form when the pick fails. The new branch has not been added
            // to any transaction yet, so nothing is committed.
            if (!GetRefNode( ref refComponent))
            {
                return;
            }

            // 方管道的大小为引用三通附加管道的大小
            newNode.HSizeX = refComponent.GetDesparamByDkey("ABRA");
            newNode.HSizeY = refComponent.GetDesparamByDkey("BBRA");

            // 计算支管道的起始位置和相关参数
            IList<GmPPoint> ppoints = refComponent.GetConnectPointSet();
            foreach (GmPPoint ppoint in ppoints)
            {
                // Connection point number 3 supplies the head placement. If several points carry
                // that number the last one wins; if none does, the head keeps its defaults.
                if (ppoint.Number == 3)
                {
                    newNode.HPosition = ppoint.Axis.Location.Transformed(newNode.GetTransform(null).Inverted());
                    newNode.HDirection = ppoint.Axis.Direction;
                    // The tail starts at the head position pointing the opposite way, so the
                    // branch begins with zero length.
                    newNode.TPosition = newNode.HPosition;
                    newNode.TDirection = -newNode.HDirection;
                    newNode.Hconnect = ppoint.ConnectionType;
                }
            }
            // 转换管道连接类型为相应的PTUBE
            if (newNode.Hconnect == "RECT")
                newNode.Hstube = new ObjectId(15194, 5957); //ptube 'QTRJ'
            else if (newNode.Hconnect == "CIRC")       // 方变园
            {
                // A circular head uses a single size, so Y copies X. For example, 400 by 300
                // becomes 400 by 400, and the bore becomes 800.
                newNode.HSizeY = newNode.HSizeX;
                newNode.Hstube = new ObjectId(15194, 5958); //ptube 'QTYJ'
            }
            else
                newNode.Hstube = new ObjectId(15194, 5961); //ptube 'QTHB'

            // The bore is the sum of the two head sizes. For example, 500 by 300 gives 800; the
            // tail bore below copies it.
            newNode.Hbore = newNode.HSizeX + newNode.HSizeY;

            // 保温
            newNode.Tbore = newNode.Hbore;
            // Each dialog choice is applied only if its combo has a selection. Otherwise the
            // branch keeps its default for that attribute.
            if (m_cmbISpec.SelectedIndex >= 0)
                newNode.Ispec = ((m_cmbISpec.SelectedItem as ComboBoxItem).Tag as Spec).Id;
            if (m_cmbSpec.SelectedIndex >= 0)
                newNode.Dscode = m_cmbSpec.Text;
            if (m_cmbIThickness.SelectedIndex >= 0)
                newNode.Temperature = (double)(m_cmbIThickness.SelectedItem as ComboBoxItem).Tag;

            #endregion

            // 支管道连接到附加管件上
            {
                // A clone of the reference component receives the connection. It is then
                // registered as the modified version of the original, so the original object is
                // not edited in place.
                NodeObject tempComponent = refComponent.Clone() as NodeObject;
                newNode.GetBranchHead().ConnectTo( tempComponent, null );

                transaction.AddModify(refComponent, tempComponent);
                transaction.AddCreated(newNode, hvac);

                // The transaction is committed before the new branch is activated and before the
                // dialog closes.
                CommonTransInterface.ComboMultiTrans(transaction);
                CommonTransInterface.ActiveNode(newNode);

                this.Close();
            }
        }

        /// <summary>
        /// Edits a clone of the branch held in the OK button's Tag and commits it as a replacement
        /// for the original. The form is not closed, so Apply can be pressed repeatedly.
        /// </summary>
        private void ModifySBranch()
        {
            Branch oldNode = m_btnOk.Tag as Branch;
            Branch newNode = oldNode.Clone() as Branch;

            newNode.Name = m_txtName.Text;

            CommonTransaction.ComboMultiTransaction transaction = new CommonTransaction.ComboMultiTransaction();

            // With "no change" the head size and connection type stay as cloned, but the head tube
            // and bore below are still recomputed from them.
            if (m_cmbHeadConnectTo.Text != "不改变")
            {
                #region 重新计算方位
                PipeComponent refComponent = null;
                if (!GetRefNode(ref refComponent))
                {
                    return;
                }

                // 方管道的大小为引用三通附加管道的大小
                newNode.HSizeX = refComponent.GetDesparamByDkey("ABRA");
                newNode.HSizeY = refComponent.GetDesparamByDkey("BBRA");

                // 计算支管道的起始位置和相关参数
                IList<GmPPoint> ppoints = refComponent.GetConnectPointSet();
                foreach (GmPPoint ppoint in ppoints)
                {
                    if (ppoint.Number == 3)
                    {
                        // Uses the existing branch's transform, because the clone is not yet
                        // placed in the model.
                        newNode.HPosition = ppoint.Axis.Location.Transformed(oldNode.GetTransform(null).Inverted());
                        newNode.HDirection = ppoint.Axis.Direction;
                        newNode.Hconnect = ppoint.ConnectionType;
                    }
                }
                // The leave point overrides the position and direction taken from point 3 above.
                // Only Hconnect from that loop survives. Its location is brought into the branch's
                // coordinates by the same inverse transform as above.
                newNode.HPosition = refComponent.GetLeavePoint().Axis.Location.Transformed(oldNode.GetTransform(null).Inverted());
                newNode.HDirection = refComponent.GetLeavePoint().Axis.Direction;

                // 支管道连接到附加管件上
                {
                    NodeObject tempComponent = refComponent.Clone() as NodeObject;
                    // Unlike creation, the second argument passes the object the old branch head
                    // currently references, looked up through the branch's accessor.
                    newNode.GetBranchHead().ConnectTo(tempComponent, oldNode.Accessor.Get(oldNode.Href) );

                    transaction.AddModify(refComponent, tempComponent);
                }
                #endregion
            }

            #region 重新建立管径
            // 计算端口1
            if (newNode.Hconnect == "RECT")
                newNode.Hstube = new ObjectId(15194, 5957); //ptube 'QTRJ'
            else if (newNode.Hconnect == "CIRC")       // 方变园
            {
                newNode.HSizeY = newNode.HSizeX;
                newNode.Hstube = new ObjectId(15194, 5958); //ptube 'QTYJ'
            }
            else
                newNode.Hstube = new ObjectId(15194, 5961); //ptube 'QTHB'

            newNode.Hbore = newNode.HSizeX + newNode.HSizeY;

            // 保温
            if (m_cmbISpec.SelectedIndex >= 0)
                newNode.Ispec = ((m_cmbISpec.SelectedItem as ComboBoxItem).Tag as Spec).Id;
            if (m_cmbSpec.SelectedIndex >= 0)
                newNode.Dscode = m_cmbSpec.Text;
            if (m_cmbIThickness.SelectedIndex >= 0)
                newNode.Temperature = (double)(m_cmbIThickness.SelectedItem as ComboBoxItem).Tag;
            #endregion

            // The old branch and its edited clone are registered together with any
            // reference-component change, so one commit applies all of them.
            transaction.AddModify(oldNode, newNode, true);

            CommonTransInterface.ComboMultiTrans(transaction);
        }

        /// <summary>
        /// Accepts an HVAC node itself, a branch directly under one, or a pipe component two levels
        /// below one. Every other case shows an error and returns null.
        /// </summary>
        private NodeObject GetHvac()
        {
            NodeObject activeObject = Application.Instance().ActiveObject;

            if (activeObject == null)
            {
                MessageBox.Show("获取当前节点时出错，无法完成创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            string type = activeObject.Type;

            if (type == PdmsTypeManager.HVAC)     // 系统节点
            {
                return activeObject;
            }
            else if (type == PdmsTypeManager.BRAN && activeObject.Owner.Type == PdmsTypeManager.HVAC)
            {
                return activeObject.Owner;
            }
            else if (activeObject is PipeComponent && activeObject.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                return activeObject.Owner.Owner;
            }
            else
            {
                MessageBox.Show("不能在当前节点下创建支管道！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Hides the form so the user can pick a component in the model. On any failure it re-shows
        /// the form and returns false; on success the form stays hidden for the caller.
        /// </summary>
        private bool GetRefNode( ref PipeComponent refNode)
        {
            // 连接到
            this.Visible = false;
            string selectText = m_cmbHeadConnectTo.Text;
            if (selectText == "三通")
            {
                refNode = HvacTrans.SelectThreewayItem();
                if (refNode==null)
                {
                    this.Visible = true;
                    return false;
                }
            }
            else if (selectText == "分支连接件")
            {
                refNode = HvacTrans.SelectBranchConnector();
                if (refNode == null)
                {
                    this.Visible = true;
                    return false;
                }
            }
            else if (selectText == "离心风机")
            {
                refNode = HvacTrans.SelectCentrifugalFan();
                if (refNode == null)
                {
                    this.Visible = true;
                    return false;
                }
            }
            else if (selectText == "鲜风机组")
            {
                refNode = HvacTrans.SelectAirHandlingUnit();
                if (refNode == null)
                {
                    this.Visible = true;
                    return false;
                }
            }
            else
            {
                // Any other text, including the "no change" entry added for modify mode, fails
                // without prompting a pick.
                this.Visible = true;
                return false;
            }
            return true;
        }
        #endregion

        #region 系统自动生成代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // during finalization.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SBranchFrom));
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cmbIThickness = new System.Windows.Forms.ComboBox();
            this.m_cmbISpec = new System.Windows.Forms.ComboBox();
            this.m_cmbSpec = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cmbHeadConnectTo = new System.Windows.Forms.ComboBox();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnPic = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名字：";
            // 
            // m_txtName
            // 
            this.m_txtName.Location = new System.Drawing.Point(80, 6);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(154, 21);
            this.m_txtName.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "保温等级：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "保温厚度：";
            // 
            // m_cmbIThickness
            // 
            this.m_cmbIThickness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbIThickness.FormattingEnabled = true;
            this.m_cmbIThickness.Location = new System.Drawing.Point(80, 85);
            this.m_cmbIThickness.Name = "m_cmbIThickness";
            this.m_cmbIThickness.Size = new System.Drawing.Size(154, 20);
            this.m_cmbIThickness.TabIndex = 11;
            // 
            // m_cmbISpec
            // 
            this.m_cmbISpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbISpec.FormattingEnabled = true;
            this.m_cmbISpec.Location = new System.Drawing.Point(80, 59);
            this.m_cmbISpec.Name = "m_cmbISpec";
            this.m_cmbISpec.Size = new System.Drawing.Size(154, 20);
            this.m_cmbISpec.TabIndex = 9;
            this.m_cmbISpec.SelectedIndexChanged += new System.EventHandler(this.m_cmbISpec_SelectedIndexChanged);
            // 
            // m_cmbSpec
            // 
            this.m_cmbSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbSpec.FormattingEnabled = true;
            this.m_cmbSpec.Location = new System.Drawing.Point(80, 33);
            this.m_cmbSpec.Name = "m_cmbSpec";
            this.m_cmbSpec.Size = new System.Drawing.Size(154, 20);
            this.m_cmbSpec.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "等级：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "连接到：";
            // 
            // m_cmbHeadConnectTo
            // 
            this.m_cmbHeadConnectTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbHeadConnectTo.FormattingEnabled = true;
            this.m_cmbHeadConnectTo.Location = new System.Drawing.Point(80, 111);
            this.m_cmbHeadConnectTo.Name = "m_cmbHeadConnectTo";
            this.m_cmbHeadConnectTo.Size = new System.Drawing.Size(154, 20);
            this.m_cmbHeadConnectTo.TabIndex = 15;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(172, 146);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(62, 23);
            this.m_btnCancel.TabIndex = 18;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(91, 146);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(62, 23);
            this.m_btnOk.TabIndex = 17;
            this.m_btnOk.Text = "确定";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnPic
            // 
            this.m_btnPic.Location = new System.Drawing.Point(11, 146);
            this.m_btnPic.Name = "m_btnPic";
            this.m_btnPic.Size = new System.Drawing.Size(62, 23);
            this.m_btnPic.TabIndex = 16;
            this.m_btnPic.Text = "图解";
            this.m_btnPic.UseVisualStyleBackColor = true;
            this.m_btnPic.Click += new System.EventHandler(this.m_btnPic_Click);
            // 
            // SBranchFrom
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 181);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnPic);
            this.Controls.Add(this.m_cmbHeadConnectTo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_cmbIThickness);
            this.Controls.Add(this.m_cmbISpec);
            this.Controls.Add(this.m_cmbSpec);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "SBranchFrom";
            this.Text = "创建支管道";
            this.Load += new System.EventHandler(this.SBranchFrom_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }

    /// <summary>
    /// 管道属性	默认值	描述
    ///DESC	/POD	描述
    /// SHAP	/ROUND	形状
    /// Spref	/DUCT	规格参考
    /// Lstube	/DUCTSTUB	长管类型
    /// TYPE	/SDUCT	类型
    /// </summary>
    public struct DefaultAttribute
    {
        #region 属性

        /// <summary>
        /// The fields are plain backing stores without validation. In a default instance the three
        /// strings are null.
        /// </summary>
        private string m_strDesc;

        public string DESC
        {
            get { return m_strDesc; }
            set { m_strDesc = value; }
        }

        private string m_strShape;

        public string SHAP
        {
            get { return m_strShape; }
            set { m_strShape = value; }
        }

        private string m_strType;

        public string TYPE
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        private ObjectId m_idSpref;

        public ObjectId Spref
        {
            get { return m_idSpref; }
            set { m_idSpref = value; }
        }

        private ObjectId m_idLstube;

        public ObjectId Lstube
        {
            get { return m_idLstube; }
            set { m_idLstube = value; }
        }
        #endregion
    }

}
