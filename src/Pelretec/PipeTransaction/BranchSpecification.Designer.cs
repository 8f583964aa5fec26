using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommandUI;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.PipeTransaction.CreateAndModifyTransaction;
namespace Pelretec.PipeTransaction
{
    partial class BranchSpecification
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose() ;
            }
            base.Dispose( disposing ) ;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BranchSpecification));
            this.m_listBoxSpec = new System.Windows.Forms.ListBox();
            this.m_cmbInsulation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cmbTracing = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_lstboxTrade = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_listBoxSpec
            // 
            this.m_listBoxSpec.FormattingEnabled = true;
            this.m_listBoxSpec.ItemHeight = 12;
            this.m_listBoxSpec.Location = new System.Drawing.Point(141, 24);
            this.m_listBoxSpec.Name = "m_listBoxSpec";
            this.m_listBoxSpec.Size = new System.Drawing.Size(126, 172);
            this.m_listBoxSpec.TabIndex = 0;
            // 
            // m_cmbInsulation
            // 
            this.m_cmbInsulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbInsulation.FormattingEnabled = true;
            this.m_cmbInsulation.Location = new System.Drawing.Point(9, 134);
            this.m_cmbInsulation.Name = "m_cmbInsulation";
            this.m_cmbInsulation.Size = new System.Drawing.Size(126, 20);
            this.m_cmbInsulation.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "保温等级：";
            // 
            // m_cmbTracing
            // 
            this.m_cmbTracing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbTracing.FormattingEnabled = true;
            this.m_cmbTracing.Location = new System.Drawing.Point(9, 176);
            this.m_cmbTracing.Name = "m_cmbTracing";
            this.m_cmbTracing.Size = new System.Drawing.Size(126, 20);
            this.m_cmbTracing.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "伴热等级：";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(204, 202);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(63, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "取  消";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(9, 202);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(63, 23);
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "确  定";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // m_lstboxTrade
            // 
            this.m_lstboxTrade.FormattingEnabled = true;
            this.m_lstboxTrade.ItemHeight = 12;
            this.m_lstboxTrade.Location = new System.Drawing.Point(9, 25);
            this.m_lstboxTrade.Name = "m_lstboxTrade";
            this.m_lstboxTrade.Size = new System.Drawing.Size(126, 88);
            this.m_lstboxTrade.TabIndex = 7;
            this.m_lstboxTrade.SelectedIndexChanged += new System.EventHandler(this.m_lstboxTrade_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "行业：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(139, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "等级：";
            // 
            // BranchSpecification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(276, 232);
            this.Controls.Add(this.m_lstboxTrade);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_cmbTracing);
            this.Controls.Add(this.m_cmbInsulation);
            this.Controls.Add(this.m_listBoxSpec);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BranchSpecification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "等级选择";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ListBox m_listBoxSpec;
        private ComboBox m_cmbInsulation;
        private Label label1;
        private ComboBox m_cmbTracing;
        private Label label2;
        private Button m_btnCancel;
        private ListBox m_lstboxTrade;
        private Label label3;
        private Label label4;
        private Dictionary<string, List<Spec>> m_dicTrade2Speclist = new Dictionary<string, List<Spec>>() ;
        private Button m_btnOK;
    }

    /// <summary>
    /// 保存分支item的结构
    /// </summary>
    public struct BranchSpec
    {
        public Spec Pspec;     //分支等级
        public Spec Ispec;     //分支的保温等级
        public Spec Tspec;     //分支的伴热等级
        public BranchSpec(Spec pspec,Spec ispec,Spec tspec)
        {
            Pspec = pspec;
            Ispec = ispec;
            Tspec = tspec;
        }
    }
    /// <summary>
    ///  分支等级对话框
    /// </summary>
    public partial class BranchSpecification : PelretecBaseForm
    {
        private Branch m_branch;
        private IList<Spec> IspecList;
        private IList<Spec> TspecList;
        private bool m_bInitDlagFlag;
        public BranchSpecification(Branch branch, PelretecEnum eModule,Form form)
        {
            try
            {
                m_bInitDlagFlag = true;
                InitializeComponent();
                Owner = form;
                m_branch = branch;
                InitSpecificationAndInsulate(eModule);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                m_bInitDlagFlag = false;
            }
        }

        private void InitSpecificationAndInsulate(PelretecEnum eModule)
        {
           
            InitSpecification(eModule);
            IspecList = SpecOperation.GetAllSpec(PelretecEnum.ISPEC);
            if (IspecList != null)
            {
                foreach (Spec spec in IspecList)
                {
                    string specName = spec.Name != null
                                           ? SpecNameTrans.RemovePrefix(spec.Name)
                                           : spec.Id.ToString();
                    m_cmbInsulation.Items.Add(specName);
                }

                int iselIndex = -1;
                for (int i = 0; i < IspecList.Count; i++)
                {
                    Spec branSpecspec ;
                    if ( eModule == PelretecEnum.HVAC_BRANCH)
                    {
                        branSpecspec = ((BranchFormForHvac)Owner).BranSpec.Ispec;

                    }
                    else
                    {
                        branSpecspec = ((BranchForm)Owner).BranSpec.Ispec;
                    }
                    if (IspecList[i] == branSpecspec)
                    {
                        iselIndex = i;
                        break;
                    }
                }
                m_cmbInsulation.SelectedIndex = iselIndex;
            }

            TspecList = SpecOperation.GetAllSpec(PelretecEnum.TSPEC);
            if (TspecList != null)
            {
                foreach (Spec spec in TspecList)
                {
                    string specName = spec.Name != null
                                           ? SpecNameTrans.RemovePrefix(spec.Name)
                                           : spec.Id.ToString();
                    m_cmbTracing.Items.Add(specName);
                }

                int iselIndex = -1;
                for (int i = 0; i < TspecList.Count; i++)
                {
                    Spec branTspec ;
                    if ( eModule == PelretecEnum.HVAC_BRANCH)
                    {
                        branTspec = ((BranchFormForHvac)Owner).BranSpec.Tspec;
                    }
                    else
                    {
                        branTspec = ((BranchForm)Owner).BranSpec.Tspec;
                    }
                    if (TspecList[i] == branTspec)
                    {
                        iselIndex = i;
                        break;
                    }
                }
                m_cmbTracing.SelectedIndex = iselIndex;
            }

        }

        private void InitSpecification(PelretecEnum eSpec)
        {
            m_listBoxSpec.Items.Clear() ;
            m_lstboxTrade.Items.Clear();
            IList<Spec> specList = SpecOperation.GetAllSpec(eSpec) ;
            if (specList == null || specList.Count <= 0)
                return;

            //根据等级所属的业务类型分组
            foreach (Spec spec in specList)
            {
                Spwl spwl = spec.Owner as Spwl;
                if (spwl != null)
                {
                    string sWebName = spwl.Name != null ? SpecNameTrans.RemovePrefix(spwl.Name) : spwl.Id.ToString();
                    if (m_dicTrade2Speclist.ContainsKey(sWebName))
                    {
                        List<Spec> speclist;
                        m_dicTrade2Speclist.TryGetValue(sWebName, out speclist);
                        speclist.Add(spec);
                        m_dicTrade2Speclist.Remove(sWebName);
                        m_dicTrade2Speclist.Add(sWebName, speclist);
                    }
                    else
                    {
                        List<Spec> speclist = new List<Spec>();
                        speclist.Add(spec);
                        m_dicTrade2Speclist.Add(sWebName, speclist);
                    }
                }

            }
            //显示业务类型
            foreach (string sTrade in m_dicTrade2Speclist.Keys)
            {
                m_lstboxTrade.Items.Add(sTrade);
            }

            //指定默认选项
            Spec branSpec ;
            if (eSpec == PelretecEnum.HVAC_BRANCH )
            {
                branSpec = ((BranchFormForHvac)Owner).BranSpec.Pspec;
            }
            else
            {
                branSpec = ((BranchForm)Owner).BranSpec.Pspec; 
            }
            if (branSpec != null)
            {
                Spwl spwl = (branSpec).Owner as Spwl;
                string sWebName = spwl.Name != null ? SpecNameTrans.RemovePrefix(spwl.Name) : spwl.Id.ToString();
                m_lstboxTrade.SelectedIndex = m_lstboxTrade.FindStringExact(sWebName);
            }
            if (m_lstboxTrade.SelectedIndex < 0)
                m_lstboxTrade.SelectedIndex = 0;
            //根据业务类型显示等级
            List<Spec> Speclist = null;
            m_dicTrade2Speclist.TryGetValue(m_lstboxTrade.Text, out Speclist);
            foreach (Spec spec in Speclist)
            {
                string specName = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                m_listBoxSpec.Items.Add(specName);
            }
            //指定默认选项
            if (branSpec != null)
            {
                string specName = branSpec.Name != null ? SpecNameTrans.RemovePrefix(branSpec.Name) : branSpec.Id.ToString();
                m_listBoxSpec.SelectedIndex = m_listBoxSpec.FindStringExact(specName);
            }  
        }
        
        /// <summary>
        /// OK按钮响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_listBoxSpec.Text == "")
                {
                    MessageBox.Show("请选择等级！");
                    return;
                }
                Spec pspec = GetCurSelSpec(SPECTYPE.ePSPEC);
                Spec ispec = GetCurSelSpec(SPECTYPE.eISPEC);
                Spec tspec = GetCurSelSpec(SPECTYPE.eTSPEC);

                if (pspec.Purpose == "HVAC")
                {
                    BranchFormForHvac owner = Owner as BranchFormForHvac;
                    owner.BranSpec = new BranchSpec(pspec, ispec, tspec);
                    Close();
                    owner.InitSpec();
                }
                else
                {
                    BranchForm owner = Owner as BranchForm;
                    owner.BranSpec = new BranchSpec(pspec, ispec, tspec);
                    Close();
                    owner.InitSpec();
                }
                
            }
            catch(System.Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show("设置分支等级时出错!");
                Close();
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_lstboxTrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bInitDlagFlag)
                return;

            m_listBoxSpec.Items.Clear() ;
            string sWebName = m_lstboxTrade.Text;
            List<Spec> specs = null;  
            m_dicTrade2Speclist.TryGetValue(sWebName, out specs);
            if (specs == null)
                return;
            //显示该业务下的所有等级
            foreach (Spec spec in specs)
            {
                string specName = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                m_listBoxSpec.Items.Add(specName) ;
            }
            //指定默认选项
            Spec branspec;
            if (specs[0].Purpose == "HVAC" )
            {
               branspec = ((BranchFormForHvac)Owner).BranSpec.Pspec;
            }
            else
            {
               branspec = ((BranchForm)Owner).BranSpec.Pspec;
            }
            if (branspec != null)
            {
                string specName = branspec.Name != null ? SpecNameTrans.RemovePrefix(branspec.Name) : branspec.Id.ToString();
                m_listBoxSpec.SelectedIndex = m_listBoxSpec.FindStringExact(specName);
            }  
        }

        /// <summary>
        /// 获取当前选择分支等级
        /// </summary>
        /// <param name="eSpecType">等级类型</param>
        /// <returns></returns>
        private Spec GetCurSelSpec(SPECTYPE eSpecType)
        {
            switch (eSpecType)
            {
                case SPECTYPE.ePSPEC: //分支管壁等级
                    List<Spec> specs = null;
                    m_dicTrade2Speclist.TryGetValue(m_lstboxTrade.Text, out specs);
                    if (specs == null)
                        return null;
                    foreach (Spec spec in specs)
                    {
                        string specName = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                        if (specName == m_listBoxSpec.Text)
                        {
                            return spec;
                        }
                    }
                    return null;

                case SPECTYPE.eISPEC://分支保温等级
                    if (IspecList == null)
                        return null;
                    foreach (Spec specI in IspecList)
                    {
                        string specNameI = specI.Name != null
                                               ? SpecNameTrans.RemovePrefix(specI.Name)
                                               : specI.Id.ToString();
                        if (specNameI == m_cmbInsulation.Text)
                        {
                            return specI;
                        }
                    }
                    return null;
                case SPECTYPE.eTSPEC://分支伴热等级
                    if (TspecList == null)
                        return null;
                    foreach (Spec specT in TspecList)
                    {
                        string specNameT = specT.Name != null
                                               ? SpecNameTrans.RemovePrefix(specT.Name)
                                               : specT.Id.ToString();
                        if (specNameT == m_cmbTracing.Text)
                        {
                            return specT;
                        }
                    }
                    return null;
                default:
                    return null;
            }
        }
    }
}
