/*
 * A dialog that fills a pipe branch with fixed-length FTUB pieces, or deletes FTUB pieces from it,
 * over a range chosen in a drop-down. In fill mode the constructor reads a standard length from
 * the branch's spec. The OK button then sends the mode and the selected range to one of four fill
 * or four delete routines. Fill routines split each gap into whole standard lengths plus one
 * remainder piece, chain the pieces to one another, rotate them to match a neighbouring component,
 * queue them in a MultiCreateOperate and commit them with one CreateMultiNode call. Delete
 * routines collect FTUB sub-objects in an index range and remove them with one DeleteMultiNode
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.PipeTransaction.CableTrayTransaction
{
    /// <summary>
    /// Holds one branch and one mode (fill or delete) for its whole life; each press of OK runs one
    /// operation and leaves the dialog open.
    /// </summary>
    public class AutoFillForm : Pelretec.CommandUI.PelretecBaseForm
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_labName;
        private System.Windows.Forms.ComboBox m_cmbFillRange;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Every routine indexes this branch's SubObjects and gives new pieces this branch as their
        /// owner, so all picks are checked against it.
        /// </summary>
        private Branch m_curBranch;  //当前管件所在的Branch
        /// <summary>
        /// Stays 0 when no numeric spec text is found or in delete mode; FillFTube checks for 0
        /// before any routine divides by it.
        /// </summary>
        private double m_dSTDLength; //当前规格中定段的长度

        /// <summary>
        /// Decides in the OK handler whether the range runs a fill routine or a delete routine.
        /// </summary>
        private FILLORUNFILL m_eState;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items are in a fixed order that the switch statements in FillFTube and
        /// UnfillFTube rely on: 0 is the whole branch, 1 is between two picked components, 2 is
        /// branch head to a picked component, 3 is a picked component to branch tail. DropDownList
        /// keeps SelectedIndex on one of these.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoFillForm));
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_labName = new System.Windows.Forms.Label();
            this.m_cmbFillRange = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(12, 81);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "确定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(157, 81);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "名    称：";
            // 
            // m_labName
            // 
            this.m_labName.AutoSize = true;
            this.m_labName.Location = new System.Drawing.Point(81, 18);
            this.m_labName.Name = "m_labName";
            this.m_labName.Size = new System.Drawing.Size(0, 12);
            this.m_labName.TabIndex = 3;
            // 
            // m_cmbFillRange
            // 
            this.m_cmbFillRange.FormattingEnabled = true;
            this.m_cmbFillRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cmbFillRange.Location = new System.Drawing.Point(83, 42);
            this.m_cmbFillRange.Name = "m_cmbFillRange";
            this.m_cmbFillRange.Size = new System.Drawing.Size(149, 20);
            this.m_cmbFillRange.TabIndex = 4;
            this.m_cmbFillRange.Items.AddRange(new object[] {
            "整个分支",
            "指定管件之间",
            "分支头到指定管件",
            "分支尾到指定管件"});
            this.m_cmbFillRange.SelectedIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "填充范围：";
            // 
            // AutoFillForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 111);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cmbFillRange);
            this.Controls.Add(this.m_labName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "AutoFillForm";
            this.Text = "自动填充";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public AutoFillForm(Branch branch, FILLORUNFILL eState)
        {
            // A null branch makes the constructor return at once, before any controls are built or
            // fields are set.
            if (branch == null)
            {
                return;
            }

            InitializeComponent();

            this.m_curBranch = branch;
            this.m_labName.Text = m_curBranch.GetPdmsName();
            m_eState = eState;

            // Only fill mode needs the standard length, so only fill mode loads it here; delete
            // mode just changes the caption and label text.
            switch (eState)
            {
                case FILLORUNFILL.eFILL:
                    {
                        this.InitSTDLengthForFTube();
                    }
                    break;

                case FILLORUNFILL.eUNFILL:
                    {
                        this.Text = "自动删除";
                        this.label3.Text = "删除范围：";
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Does not call Close, so the user can run further operations from the same dialog.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (m_eState == FILLORUNFILL.eFILL)
            {
                this.FillFTube();
            }
            else
            {
                this.UnfillFTube();
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region 填充相关的函数
        private void FillFTube()
        {
            try
            {
                // Every fill path divides by the standard length, so a failed lookup is reported
                // here rather than producing a useless piece count.
                if (m_dSTDLength == 0)
                {
                    MessageBox.Show("获取定长管长度失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //开始填充
                switch (m_cmbFillRange.SelectedIndex)
                {
                    // Each case number matches the position of a combo item, so reordering the
                    // items also changes which routine runs.
                    case 0:
                        {
                            this.FillBranch();
                        }
                        break;

                    case 1:
                        {
                            this.FillBetweenComponents();
                        }
                        break;

                    case 2:
                        {
                            this.FillBetweenHeadAndComponent();
                        }
                        break;

                    case 3:
                        {
                            this.FillBetweenComponentAndTail();
                        }
                        break;

                    default:
                        break;
                }
                return;
            }
            catch (System.Exception ex)
            {
                // Logs and reports exceptions from any fill routine, including those raised during
                // interactive picking or while building pieces.
                ErrorManager.Error(ex);
                MessageBox.Show("自动填充发生错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //填充整个分支
        private void FillBranch()
        {
            // Gives the branch position for each queued piece. It also counts the pieces placed
            // ahead of the first component, so later gaps can work out where to insert.
            int index = 0;
            //填充过程中，创建的等会需要的所有操作
            MultiCreateOperate OpManager = new MultiCreateOperate();
            #region 如果该Branch中没有管件，则从头到尾填定长管及短管
            
            // The head port's bore selects both spec components for the whole branch: "FL" for
            // full-length pieces and "VL" for the remainder piece.
            GmPPoint branHeadPort = m_curBranch.GetBranchHeadPort();
            GmPPoint branTailPort = m_curBranch.GetBranchTailPort();
            Spco spref1 = this.GetSpcoForFTube("FL", branHeadPort.Bore);
            Spco spref2 = this.GetSpcoForFTube("VL", branHeadPort.Bore); 
            double dLength = 0.0f;
            int compNum = m_curBranch.SubObjects.Count;
            // Each new piece connects to preCom. Starting at the branch itself attaches the first
            // piece at the head port, and preCom then advances to the last piece created.
            NodeObject preCom = m_curBranch;

            #region 如果数目=0： 则进行正常填充(此处不会出现方向不一致，不用重新计算delta)
            // With no components there is a single gap from head port to tail port and nothing to
            // align with, so pieces are neither rotated nor offset.
            if (0 == compNum)
            {
                GeAxis3d tempAxis = branHeadPort.Axis;
                dLength = tempAxis.Location.DistanceTo(branTailPort.Axis.Location);
                if (0 == dLength)
                {
                    return;
                }

                // Example: dLength 2500 with standard length 1000 gives fnum 2 and tempVHeight
                // 500. Two FL pieces are queued at positions 0 and 1, then a VL piece of height
                // 500 at position 2.
                int fnum = (int)(dLength / m_dSTDLength);
                double tempVHeight = dLength - (fnum) * m_dSTDLength;

                for (; index < fnum; ++index)
                {
                    PipeComponent tempFTube = CreateFTube(preCom, spref1);
                    OpManager.Add(tempFTube, m_curBranch, index);
                    preCom = tempFTube;
                }
                // An exact multiple of the standard length leaves a remainder of 0, and then no VL
                // piece is made.
                if (0 != tempVHeight)
                {
                    PipeComponent tempVFTube = CreateVFTube(preCom, spref2, tempVHeight);
                    OpManager.Add(tempVFTube, m_curBranch, index);
                }

                if (!CommonTransInterface.CreateMultiNode(OpManager))
                {
                    MessageBox.Show("创建过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Activates the last piece created. With a remainder the VL piece sits at index
                // (e.g. 2 in the example above). Without one, the loop leaves index one past the
                // last FL piece, so index - 1 is used.
                CommonTransInterface.ActiveNode(m_curBranch.SubObjects[0 != tempVHeight ? index : index - 1]);
                return;
            }
            #endregion
            #region 如果数目不等于0： 先要根据第一个附件的方向计算delta值，然后，在首尾之间填充并处理中间的管件之间的连接问题
            else
            {
                //根据第一个连接管件的方向调整起始阀门方向
                PipeComponent com = (m_curBranch.SubObjects[0] as PipeComponent);
                // Point 30 of the first component gives the direction that the pieces before it
                // are rotated to match in AdjustOpenDir.
                GeDirection3d deltaDir = com.GetPoint(30).Axis.Direction;

                /////////////////////////////////////////////////////////////////////////////
                //并处理分支头到第一个附件之间的管件问题
                GeAxis3d tempAxis = branHeadPort.Axis;
                // Measures the head gap to the first component's arrive point, not to the tail
                // port.
                dLength = tempAxis.Location.DistanceTo(com.GetArrivePoint().Axis.Location);
                if (0 != dLength)
                {
                    int fnum = (int)(dLength / m_dSTDLength);
                    double tempVHeight = dLength - (fnum) * m_dSTDLength;

                    //如果dLength正好是定长的整倍数，则有可能会创建出一个高度为0的VFTUB，但没有影响（细微影响是PDMSAPI从中间截断了长度为0的管子，导致在XML中出现lp和tube。正常填充时，value=30的Branch-Head端口没有lp和tube）
                    for (; index < fnum; ++index)
                    {
                        PipeComponent tempFTube = CreateFTube(preCom, spref1);
                        AdjustOpenDir(tempFTube, deltaDir);
                        preCom = tempFTube;
                        OpManager.Add(tempFTube, m_curBranch, index);
                    }
                    if (0 != tempVHeight)
                    {
                        PipeComponent tempVFTube = CreateVFTube(preCom, spref2, tempVHeight);
                        AdjustOpenDir(tempVFTube, deltaDir);
                        OpManager.Add(tempVFTube, m_curBranch, index);
                        // Moving index past the VL piece keeps the insertion positions computed
                        // for later gaps in step with the pieces already queued.
                        index++;
                    }
                }

                //////////////////////////////////////////////////////////////////////////////////
                //第一个附件之后到倒数第二个附件
                for (int i = 0; i < compNum; ++i)
                {
                    // Each component i is paired with the branch's next component, so every gap
                    // between neighbours is filled from the component's leave side.
                    ITubeComponent temITube = (m_curBranch.SubObjects[i] as ITubeComponent);
                    ITubeComponent nextITube = m_curBranch.Next(temITube);
                    // index goes in by reference and keeps growing. A new piece's position is i +
                    // index + 1: component i has been pushed back by index queued pieces, and the
                    // piece goes right after it.
                    this.FillFTubeBetweenComponents(temITube, nextITube, OpManager, i, ref index);
                }

                // Nothing is created until this single call commits every queued piece for the
                // head gap and all component gaps.
                if (!CommonTransInterface.CreateMultiNode(OpManager))
                {
                    MessageBox.Show("创建过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Branch最后一个附件到尾端口之间的数值是如何计算的？
                //由于计算强度大，所以不在此处处理，手动处理。
                CommonTransInterface.ActiveNode(m_curBranch);
                return;
            }
            #endregion
            #endregion
        }

        //指定管件之间填充
        private void FillBetweenComponents()
        {
            // The two picks can be in either order in the branch. If the first pick lies after the
            // second, the loop below queues nothing.
            PipeComponent frCom = SelectObject("\n请选择第一个管件");
            if (null == frCom)
            {
                return;
            }

            PipeComponent toCom = SelectObject("\n请选择第二个管件");
            if (null == toCom)
            {
                return;
            }

            // These indices are positions in the branch before any insertion. The offsets computed
            // in FillFTubeBetweenComponents are based on them.
            int frComIndex = m_curBranch.GetSubObjectIndex(frCom);
            int toComIndex = m_curBranch.GetSubObjectIndex(toCom);
            // Starts at 0 because no pieces are added before the first picked component, so only
            // pieces from this run shift later positions.
            int number = 0;

            MultiCreateOperate OpManager = new MultiCreateOperate();

            // Fills each gap from the first pick up to the second. The gap after the second pick
            // is not filled.
            for (int i = frComIndex; i < toComIndex; ++i)
            {
                ITubeComponent tempITube = (m_curBranch.SubObjects[i] as ITubeComponent);
                // Takes the neighbour by list position rather than through Next, unlike the other
                // fill routines.
                ITubeComponent nextITubeCom = (m_curBranch.SubObjects[i + 1] as ITubeComponent);
                FillFTubeBetweenComponents(tempITube, nextITubeCom, OpManager, i, ref number);
            }

            if (!CommonTransInterface.CreateMultiNode(OpManager))
            {
                MessageBox.Show("创建过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }

        //分支头到指定管件之间填充
        private void FillBetweenHeadAndComponent()
        {
            PipeComponent com = SelectObject("\n请选择一个管件");
            if (null == com)
            {
                return;
            }

            int comIndex = m_curBranch.GetSubObjectIndex(com);
            int FTUBNum = 0;
            // Starts at the branch node so the first head piece connects to the head port, the
            // same way as in FillBranch.
            NodeObject refOfFT = m_curBranch; //用于填充整个BranchHead到第一个管件之间的FTUB
            ////////////////////////////////////////////////////////////////////////

            MultiCreateOperate OpManager = new MultiCreateOperate();
            GmPPoint branHeadPort = m_curBranch.GetBranchHeadPort();
            Spco spref1 = this.GetSpcoForFTube("FL", branHeadPort.Bore);
            Spco spref2 = this.GetSpcoForFTube("VL", branHeadPort.Bore); 
            // The head gap always ends at the branch's first component, whichever component was
            // picked.
            PipeComponent firstCom = m_curBranch.SubObjects[0] as PipeComponent;

            //根据第一个连接管件的方向调整起始阀门方向
            GeDirection3d deltaDir = firstCom.GetPoint(30).Axis.Direction;

            //在Branch头端口到第一个管件连接点之间创建FTUB
            GeAxis3d tempAxis = branHeadPort.Axis;
            // Uses the same head-gap measure and piece count as FillBranch. FTUBNum then carries
            // on as the running offset for the component gaps.
            double distBetHeadAndFirCom = tempAxis.Location.DistanceTo(firstCom.GetArrivePoint().Axis.Location);
            if (0 != distBetHeadAndFirCom)
            {
                int fnum = (int)(distBetHeadAndFirCom / m_dSTDLength);
                double tempVHeight = distBetHeadAndFirCom - (fnum) * m_dSTDLength;
                for (; FTUBNum < fnum; ++FTUBNum)
                {
                    PipeComponent tempFTube = CreateFTube(refOfFT, spref1);
                    AdjustOpenDir(tempFTube, deltaDir);
                    refOfFT = tempFTube;
                    OpManager.Add(tempFTube, m_curBranch, FTUBNum);
                }
                if (0 != tempVHeight)
                {
                    PipeComponent tempVFTube = CreateVFTube(refOfFT, spref2, tempVHeight);
                    AdjustOpenDir(tempVFTube, deltaDir);
                    OpManager.Add(tempVFTube, m_curBranch, FTUBNum);
                    FTUBNum++;
                }
            }

            //此处取BranceHead到第一个附件之间的FTUB、最后一个附件与BranchTail之间的FTUB正好相等
            for (int i = 0; i < comIndex; ++i)
            {
                // The loop stops at comIndex, so the last gap filled is the one that ends at the
                // picked component.
                ITubeComponent temITube = m_curBranch.SubObjects[i] as ITubeComponent;
                ITubeComponent nextITube = m_curBranch.Next(temITube);
                this.FillFTubeBetweenComponents(temITube, nextITube, OpManager, i, ref FTUBNum);
            }

            if (!CommonTransInterface.CreateMultiNode(OpManager))
            {
                MessageBox.Show("创建过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Branch最后一个附件到尾端口之间的数值是如何计算的？
            //由于计算强度大，所以不在此处处理，手动处理。
            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }

        //指定管件到分支尾端口之间填充
        private void FillBetweenComponentAndTail()
        {
            PipeComponent com = SelectObject("\n请选择一个管件");
            if (null == com)
            {
                return;
            }

            // No head gap is filled here, so number starts at 0 and only counts pieces queued
            // after the picked component.
            int comIndex = m_curBranch.GetSubObjectIndex(com);
            int number = 0;
            int totalNum = m_curBranch.SubObjects.Count;

            MultiCreateOperate OpManager = new MultiCreateOperate();

            // Runs through the last component. Its gap partner comes from Next, as in FillBranch.
            for (int i = comIndex; i < totalNum; ++i)
            {
                ITubeComponent temITube = (m_curBranch.SubObjects[i] as ITubeComponent);
                ITubeComponent nextITube = m_curBranch.Next(temITube);
                FillFTubeBetweenComponents(temITube, nextITube, OpManager, i, ref number);
            }

            if (!CommonTransInterface.CreateMultiNode(OpManager))
            {
                MessageBox.Show("创建过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Branch最后一个附件到尾端口之间的数值是如何计算的？
            //由于计算强度大，所以不在此处处理，手动处理。
            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }
        #endregion 填充相关的函数

        #region 删除相关的函数

        /// <summary>
        /// Uses the same combo index mapping as FillFTube but needs no standard length, so there is
        /// no zero-length check.
        /// </summary>
        private void UnfillFTube()
        {
            try
            {
                //开始自动删除
                switch (m_cmbFillRange.SelectedIndex)
                {
                    case 0:
                        {
                            this.UnfillBranch();
                        }
                        break;

                    case 1:
                        {
                            this.UnfillBetweenComponents();
                        }
                        break;

                    case 2:
                        {
                            this.UnfillBetweenHeadAndComponent();
                        }
                        break;

                    case 3:
                        {
                            this.UnfillBetweenComponentAndTail();
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show("自动删除发生错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //删除Branch上的所有定长管
        private void UnfillBranch()
        {
            // Both full-length and remainder pieces are created with type FTUB, so the type test
            // below collects both kinds.
            IList<NodeObject> subObjs = m_curBranch.SubObjects;
            if (null == subObjs)
            {
                return;
            }

            // Nodes are gathered first and deleted in one batch afterwards, so SubObjects is not
            // changed while it is being enumerated.
            MultiDeleteOperate OpManager = new MultiDeleteOperate();
            foreach (NodeObject node in subObjs)
            {
                if ((node as PipeComponent).Type == PdmsTypeManager.FTUB)
                {
                    OpManager.Add(node);
                }
            }

            if (!CommonTransInterface.DeleteMultiNode(OpManager))
            {
                MessageBox.Show("删除过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }

        //指定管件之间删除
        private void UnfillBetweenComponents()
        {
            PipeComponent frCom = SelectObject("\n请选择第一个管件");
            if (null == frCom)
            {
                return;
            }

            PipeComponent toCom = SelectObject("\n请选择第二个管件");
            if (null == toCom)
            {
                return;
            }

            int frComIndex = m_curBranch.GetSubObjectIndex(frCom);
            int toComIndex = m_curBranch.GetSubObjectIndex(toCom);

            MultiDeleteOperate OpManager = new MultiDeleteOperate();

            // The range includes the first pick and excludes the second. For example, picks at
            // indices 2 and 6 check indices 2 to 5.
            for (int i = frComIndex; i < toComIndex; ++i)
            {
                if ((m_curBranch.SubObjects[i] as PipeComponent).Type == PdmsTypeManager.FTUB)
                {
                    OpManager.Add(m_curBranch.SubObjects[i]);
                }
            }

            if (!CommonTransInterface.DeleteMultiNode(OpManager))
            {
                MessageBox.Show("删除过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }

        //分支头到指定管件之间删除
        private void UnfillBetweenHeadAndComponent()
        {
            PipeComponent com = SelectObject("\n请选择一个管件");
            if (null == com)
            {
                return;
            }

            int comIndex = m_curBranch.GetSubObjectIndex(com);

            MultiDeleteOperate OpManager = new MultiDeleteOperate();
            // Checks indices 0 to comIndex - 1, so the picked component itself is never deleted
            // here.
            for (int i = 0; i < comIndex; ++i)
            {
                if ((m_curBranch.SubObjects[i] as PipeComponent).Type == PdmsTypeManager.FTUB)
                {
                    OpManager.Add(m_curBranch.SubObjects[i]);
                }
            }

            if (!CommonTransInterface.DeleteMultiNode(OpManager))
            {
                MessageBox.Show("删除过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }

        //指定管件到分支尾端口之间删除
        private void UnfillBetweenComponentAndTail()
        {
            PipeComponent com = SelectObject("\n请选择一个管件");
            if (null == com)
            {
                return;
            }

            int comIndex = m_curBranch.GetSubObjectIndex(com);
            int totalNum = m_curBranch.SubObjects.Count;

            MultiDeleteOperate OpManager = new MultiDeleteOperate();

            // Unlike the head case, this range starts at the picked component itself, which is
            // deleted if it is an FTUB.
            for (int i = comIndex; i < totalNum; ++i)
            {
                if ((m_curBranch.SubObjects[i] as PipeComponent).Type == PdmsTypeManager.FTUB)
                {
                    OpManager.Add(m_curBranch.SubObjects[i]);
                }
            }

            if (!CommonTransInterface.DeleteMultiNode(OpManager))
            {
                MessageBox.Show("删除过程中出错！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CommonTransInterface.ActiveNode(m_curBranch);
            return;
        }
        #endregion

        #region 工具方法
        /// <summary>
        /// Takes the first Text child of the branch's spec whose Stext is a plain signed decimal
        /// such as "6000" or "-1.5". Text such as "6000mm" or "1e3" fails the pattern and is
        /// skipped. If nothing matches, m_dSTDLength is left as it was.
        /// </summary>
        private void InitSTDLengthForFTube()
        {

            Spec jSpec = SpecOperation.GetSpecById(m_curBranch.Pspec);
            IList<NodeObject> allText = jSpec.SubObjects;
            if (null == allText)
            {
                return;
            }

            foreach (NodeObject node in allText)
            {
                if (node is Text)
                {
                    string t = (node as Text).Stext;
                    Regex reg = new Regex(
                        @"^(-?\d+(\.\d+)?)$");
                    if (reg.IsMatch(t))
                    {
                        m_dSTDLength = double.Parse(t);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first FTUB spec component of the branch's spec with this bore whose SType
        /// equals stype. Returns null when there is no list or no match.
        /// </summary>
        private Spco GetSpcoForFTube(string stype, double bore)
        {
            IList<Spco> spcoObjects = SpecOperation.GetAllSpcoByCondition(m_curBranch.Pspec, PdmsTypeManager.FTUB, bore);
            if (null == spcoObjects)
            {
                return null;
            }

            foreach (Spco sp in spcoObjects)
            {
                if (sp.GetSType() == stype)
                {
                    return sp;
                }
            }

            return null;
        }

        //创建一个定长管
        private PipeComponent CreateFTube(NodeObject refNode, Spco spref)
        {
            // A full-length piece is a VL-style build with height 0. Only remainder pieces get an
            // explicit height.
            return CreateVFTube(refNode, spref, 0.0);
        }
        private PipeComponent CreateVFTube(NodeObject refNode, Spco spref, double dHeight)
        {
            // The piece gets the branch as owner but is not added to SubObjects here. The caller
            // queues it with a position and commits it later.
            PipeComponent com = NodeObject.CreateInstance(PdmsTypeManager.FTUB) as PipeComponent;
            com.Accessor = m_curBranch.Accessor;
            com.Owner = m_curBranch;
            com.Spref = spref.Id;
            com.Shop = spref.GetShopFlag();
            // Height is set before InitDesparam, so the design parameters are initialised from the
            // height already set.
            com.Height = dHeight;
            com.InitDesparam();
            // Connecting to refNode places the new piece at the previous piece's leave point, or
            // at the head port when refNode is the branch. This chains the pieces end to end.
            ComponentConnTrans connTrans = new ComponentConnTrans(refNode, com, true);
            connTrans.Connect(true);
            //每个FTUB自动飞截一根短管
            IList<Spco> tbe = SpecOperation.GetAllSpcoByCondition(m_curBranch.Pspec, PdmsTypeManager.TUBE, com.GetLeavePointBore());
            // If no TUBE list is returned, the piece is returned without Lstube set.
            if (null == tbe)
            {
                return com;
            }
            // Uses the first TUBE spec component whose bore matches the new piece's leave point.
            com.Lstube = tbe[0].Id;
            return com;
        }

        //调整新创建的阀门的开放方向
        private void AdjustOpenDir(PipeComponent com, GeDirection3d openDir)
        {
            // Rotates the piece about its own arrive axis. That keeps the arrive point and
            // direction fixed, so the connection made in CreateVFTube survives, while the piece's
            // point-30 direction turns towards openDir.
            GmPPoint arrPoint = com.GetArrivePoint();
            GmPPoint leavePoint = com.GetPoint(30);

            GePlane tempPlane = new GePlane(arrPoint.Axis.Location, (GeVector3d)arrPoint.Axis.Direction);
            // Both directions are projected onto the plane normal to the arrive direction, so only
            // their components around that axis count.
            GeVector3d deltaVec = tempPlane.GetOrthogonalProjection((GeVector3d)leavePoint.Axis.Direction);
            GeVector3d destVec = tempPlane.GetOrthogonalProjection((GeVector3d)openDir);
            // If openDir is parallel to the arrive axis its projection is zero, there is no angle
            // to measure, and the piece is left as built.
            if (destVec.IsEqualTo(GeVector3d.OrignAxis))
            {
                return;
            }

            // Signed angle from the piece's projected direction to the target, measured about the
            // arrive direction, so the rotation below lines them up.
            double rotateAngle = deltaVec.AngleWithRefTo(destVec, (GeVector3d)arrPoint.Axis.Direction);
            GeTransformation3d transToDest = GeTransformation3d.Rotation(new GeAxis3d(arrPoint.Axis.Location, arrPoint.Axis.Direction), rotateAngle);
            com.TransformBy(transToDest);
        }

        //在nextCom和preCom之间填充定长管（并处理定长管和管件的连接问题）
        private void FillFTubeBetweenComponents(ITubeComponent preCom, ITubeComponent nextCom, MultiCreateOperate Multioperator, int curComIndex, ref int numFTube)
        {
            NodeObject refNode = preCom as NodeObject;
            GmPPoint leavePoint = preCom.GetLeavePoint();
            GmPPoint arriPoint = nextCom.GetArrivePoint();
            // A missing leave or arrive point queues nothing and leaves numFTube unchanged, so
            // later positions are not shifted.
            if (null == leavePoint || null == arriPoint)
            {
                return;
            }

            // Pieces in this gap are aligned with the preceding component's point 31, while
            // head-gap pieces in the fill routines use point 30 of the first component.
            GeDirection3d DeltaDir = preCom.GetPoint(31).Axis.Direction;
            double distBetPorts = (leavePoint.Axis.Location).DistanceTo(arriPoint.Axis.Location);
            if (0 == distBetPorts)
            {
                return;
            }

            int fnum = (int)(distBetPorts / m_dSTDLength);
            double tempVHeight = distBetPorts - (fnum) * m_dSTDLength;
            // Spec components are chosen again for each gap from the leave bore, so gaps after a
            // change of size get pieces of matching bore.
            Spco spref1 = this.GetSpcoForFTube("FL", leavePoint.Bore);
            Spco spref2 = this.GetSpcoForFTube("VL", leavePoint.Bore); 

            // numFTube keeps its running total between gaps, so the loop counts on from it.
            // Example: curComIndex 2, numFTube 3 on entry, gap 2300, standard 1000. FL pieces go
            // to positions 6 and 7, the 300 VL piece to 8, and numFTube leaves as 6.
            int perFTubNum = fnum + numFTube;
            for (; numFTube < perFTubNum; ++numFTube)
            {
                PipeComponent tempFTube = CreateFTube(refNode, spref1);
                AdjustOpenDir(tempFTube, DeltaDir); //调整阀门方向
                refNode = tempFTube;
                Multioperator.Add(tempFTube, m_curBranch, curComIndex + numFTube + 1);
            }
            if (0 != tempVHeight)
            {
                PipeComponent tempVFTube = CreateVFTube(refNode, spref2, tempVHeight);
                AdjustOpenDir(tempVFTube, DeltaDir);  //调整阀门方向
                Multioperator.Add(tempVFTube, m_curBranch, curComIndex + numFTube + 1);
                numFTube++;
            }
        }
        #endregion 工具方法

        #region 交互式获取对象

        /// <summary>
        /// Hides the dialog while the user picks in the CAD view. It keeps prompting until a pipe
        /// component owned by the current branch is picked, or returns null on cancel or on an
        /// exception.
        /// </summary>
        private PipeComponent SelectObject(string promptMsg)
        {
            try
            {
                Visible = false;
                IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
                editor.SetFocusToCad();

                while (true)
                {
                    PromptEntityResult entRes = editor.GetEntity(promptMsg);

                    if (PromptStatus.Cancel == entRes.Status)
                    {
                        break;
                    }

                    // A pick that is not a NodeObject gives a warning and a new prompt instead of
                    // ending the selection.
                    NodeObject obj = entRes.PickObject as NodeObject;
                    if (null == obj)
                    {
                        MessageBox.Show("所选节点不是PDMAX节点，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    }
                    else
                    {
                        //如果在分支节点下是管件
                        if (obj is PipeComponent && obj.Owner == m_curBranch)
                        {
                            return obj as PipeComponent;
                        }
                        else
                        {
                            MessageBox.Show("请选择当前分支下的管件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                        }
                    }
                }

                return null;
            }
            catch (System.Exception ex)
            {
                // Errors are logged and turned into null, so callers treat them like a cancelled
                // pick and do nothing.
                ErrorManager.Error(ex);
                return null;
            }
            finally
            {
                // Runs on every exit, including the return from inside the loop, so the dialog
                // always becomes visible again.
                Visible = true;
            }
        }
        #endregion
    }
}
