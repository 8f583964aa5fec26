namespace EquipmentTransaction.standardEquip
{
    using Pelretec.CommandUI;
    using Pelretec.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class NewStandardEuipment : PelretecBaseForm
    {
        private IContainer components;
        private Label label1;
        private PelretecTextBox pelretecTextBox1;
        private Button Apply;
        private Button Quit;
        private ImageList imageList_icon;
        private Button button_ok;
        private GroupBox groupBox2;
        private Button Properties;
        private PelretecPictureControl pelretecPictureControl1;
        private ComboBox specificationsele;
        private Label label2;
        private TreeView treeView_specData;
        private GroupBox groupBox1;

        private Pelretec.FrameWork.NodeObject m_currentNode;
        private Pelretec.FrameWork.NodeObject m_desTemplate;
        private Pelretec.FrameWork.NodeObject m_Equipment;
        private Pelretec.FrameWork.NodeObject m_currentSpco;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewStandardEuipment));
            this.label1 = new System.Windows.Forms.Label();
            this.pelretecTextBox1 = new Pelretec.Forms.PelretecTextBox();
            this.imageList_icon = new System.Windows.Forms.ImageList(this.components);
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Properties = new System.Windows.Forms.Button();
            this.specificationsele = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.treeView_specData = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pelretecPictureControl1 = new EquipmentTransaction.standardEquip.PelretecPictureControl();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "标准设备名";
            // 
            // pelretecTextBox1
            // 
            this.pelretecTextBox1.AcceptsReturn = true;
            this.pelretecTextBox1.InputType = Pelretec.Forms.TextType.Text;
            this.pelretecTextBox1.Location = new System.Drawing.Point(71, 4);
            this.pelretecTextBox1.Name = "pelretecTextBox1";
            this.pelretecTextBox1.Size = new System.Drawing.Size(177, 21);
            this.pelretecTextBox1.TabIndex = 1;
            // 
            // imageList_icon
            // 
            this.imageList_icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_icon.ImageStream")));
            this.imageList_icon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_icon.Images.SetKeyName(0, "TeklaStructures_resources_PROFILE_LIBRARY.ico");
            this.imageList_icon.Images.SetKeyName(1, "TeklaStructures_resources_PROFILE_PARAMETRIC.ico");
            this.imageList_icon.Images.SetKeyName(2, "TeklaStructures_resources_PROFILE_RULE.ico");
            // 
            // Apply
            // 
            this.Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Apply.Location = new System.Drawing.Point(171, 363);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(69, 23);
            this.Apply.TabIndex = 3;
            this.Apply.Text = "应用";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Quit.Location = new System.Drawing.Point(96, 363);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(69, 23);
            this.Quit.TabIndex = 4;
            this.Quit.Text = "取消";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // button_ok
            // 
            this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_ok.Location = new System.Drawing.Point(18, 363);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(69, 23);
            this.button_ok.TabIndex = 5;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.Properties);
            this.groupBox2.Controls.Add(this.pelretecPictureControl1);
            this.groupBox2.Location = new System.Drawing.Point(260, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 370);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "图形预览";
            // 
            // Properties
            // 
            this.Properties.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.Properties.Location = new System.Drawing.Point(68, 342);
            this.Properties.Name = "Properties";
            this.Properties.Size = new System.Drawing.Size(97, 22);
            this.Properties.TabIndex = 6;
            this.Properties.Text = "修改参数";
            this.Properties.UseVisualStyleBackColor = true;
            this.Properties.Click += new System.EventHandler(this.Properties_Click);
            // 
            // specificationsele
            // 
            this.specificationsele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.specificationsele.FormattingEnabled = true;
            this.specificationsele.Location = new System.Drawing.Point(59, 20);
            this.specificationsele.Name = "specificationsele";
            this.specificationsele.Size = new System.Drawing.Size(169, 20);
            this.specificationsele.TabIndex = 1;
            this.specificationsele.SelectedIndexChanged += new System.EventHandler(this.specificationsele_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "规范名:";
            // 
            // treeView_specData
            // 
            this.treeView_specData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_specData.ImageIndex = 0;
            this.treeView_specData.ImageList = this.imageList_icon;
            this.treeView_specData.Location = new System.Drawing.Point(6, 46);
            this.treeView_specData.Name = "treeView_specData";
            this.treeView_specData.SelectedImageIndex = 0;
            this.treeView_specData.Size = new System.Drawing.Size(230, 274);
            this.treeView_specData.TabIndex = 9;
            this.treeView_specData.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_specData_BeforeExpand);
            this.treeView_specData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_specData_AfterSelect);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.specificationsele);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.treeView_specData);
            this.groupBox1.Location = new System.Drawing.Point(12, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(242, 326);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "规范列表";
            // 
            // pelretecPictureControl1
            // 
            this.pelretecPictureControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pelretecPictureControl1.Location = new System.Drawing.Point(6, 20);
            this.pelretecPictureControl1.Name = "pelretecPictureControl1";
            this.pelretecPictureControl1.Size = new System.Drawing.Size(246, 316);
            this.pelretecPictureControl1.TabIndex = 0;
            // 
            // NewStandardEuipment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 389);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.pelretecTextBox1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(492, 423);
            this.Name = "NewStandardEuipment";
            this.Text = "创建标准设备";
            this.Load += new EventHandler(this.NewStandardEuipment_Load);
            this.FormClosing += new FormClosingEventHandler(this.NewStandardEuipment_FormClosing);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor

        public NewStandardEuipment()
        {
            InitializeComponent();
        }
        
        #endregion

        #region Other Func

        private void Properties_Click(object sender, EventArgs e)
        {
            //设备构造器
            using (EquipmentModifyProperties dlg = new EquipmentModifyProperties(true, m_currentSpco,m_currentNode))//true 这里表示为创建设备，该构造函数供创建设备使用
            {
                dlg.Tag = m_desTemplate;

                dlg.ShowDialog(this);

                m_Equipment = dlg.GetEquipment();
            }

        }
        
        /// <summary>
        /// 显示图形预览
        /// </summary>
        private void showplotView()
        {
            if (m_desTemplate == null)
            {
                return;
            }
            string plotfileName = null;
            if (m_desTemplate.GetType() == typeof(Pelretec.Design.Template.DesTemplate))
            {

                foreach (var node in m_desTemplate.SubObjects)
                {
                    if (node.GetType() == typeof(Pelretec.Design.Template.DesDdse))
                    {

                        foreach (var nd in node.SubObjects)
                        {
                            Pelretec.Design.Template.DesData data = nd as Pelretec.Design.Template.DesData;
                            if (data != null && data.Purpose == "PLOT")
                            {
                                plotfileName = data.DDProperty;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (m_desTemplate.GetType() == typeof(Pelretec.Catalogue.CatalogueDomain.Component))
            {
                Pelretec.Catalogue.CatalogueDomain.Component component = m_desTemplate as  Pelretec.Catalogue.CatalogueDomain.Component;
                Pelretec.Catalogue.CatalogueDomain.DataSet dataSet = component.DataSet ;
                foreach (var node in dataSet.SubObjects)
                {
                   
                     Pelretec.Catalogue.CatalogueDomain.Data data = node as Pelretec.Catalogue.CatalogueDomain.Data;
                     if (data != null && data.Purpose == "PLOT")
                     {
                         plotfileName = data.Dproperty;
                         break;
                     }
                }

            }

            if (plotfileName == null)
            {
                return;
            }
            plotfileName = plotfileName.ToLower();
            plotfileName = plotfileName.Replace("'", "");
            plotfileName = plotfileName.Replace("(", "");
            plotfileName = plotfileName.Replace(")", "");
            pelretecPictureControl1.LoadPicture(plotfileName);
        }

        /// <summary>
        /// 创建新的标准设备
        /// </summary>
        private bool createNewEquipment()
        {
            try
            {
                Pelretec.FrameWork.NodeObject activeNode = Pelretec.FrameWork.Application.Instance().ActiveObject;
                if (activeNode == null)
                {
                    return false;
                }

                if (activeNode.GetType() != typeof(Pelretec.Design.Equip.Equipment) && activeNode.GetType() != typeof(Pelretec.Design.Zone))
                {
                    string nodetype = activeNode.Type;
                    MessageBox.Show(String.Format("设备不能在{0}类型下创建，请选择ZONE类型节点",nodetype));
                    return false;
                }
                m_currentNode = activeNode;

                if (m_Equipment == null)//如果没有调出设备构造器 则调用一次
                {
                    if (m_desTemplate.GetType() == typeof(Pelretec.Design.Template.DesTemplate))
                    {
                        Pelretec.Design.Template.DesTemplate destemp = m_desTemplate as Pelretec.Design.Template.DesTemplate;
                        m_Equipment = StandardEquipServer.Instance.CreateDefaultEquipment(destemp, m_currentSpco, m_currentNode,false);//false 表示非调出设备构造器,不进行形状定义参数表达式处理
                    }
                    else if (m_desTemplate.GetType() == typeof(Pelretec.Catalogue.CatalogueDomain.Component))
                    {
                        Pelretec.Catalogue.CatalogueDomain.Component component = m_desTemplate as Pelretec.Catalogue.CatalogueDomain.Component;
                        m_Equipment = StandardEquipServer.Instance.CreateDefaultEquipment(component, m_currentSpco, m_currentNode);
                    }
                   
                 
                }

                if (m_Equipment != null)
                {
                    if (m_desTemplate.GetType() == typeof(Pelretec.Design.Template.DesTemplate))
                    {
                        Pelretec.Design.Equip.Equipment equ = m_Equipment as Pelretec.Design.Equip.Equipment;
                        equ.RefreshByRuler();
                    }
                }
            }
            catch (Exception e)
            {
                Pelretec.ErrorManager.Error(e);
                return false;
            }
            return true;
        }
        #endregion

        #region  button Func

        private void button_ok_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_currentSpco == null)//如果为null 则表示没有选择任何指向数据类型,直接关闭窗口
                {
                    return;
                }

                if (!createNewEquipment())
                {
                    return;
                }
                m_Equipment.Name = pelretecTextBox1.GetPelretecText().ToString();
                if (m_currentNode.GetType() == typeof(Pelretec.Design.Zone))
                {
                    //创建数据
                    Pelretec.CommonTransaction.CommonTransInterface.CreateNodeToParent(m_Equipment.DeepClone(), m_currentNode, true);//创建设备数据

                }
                else if (m_currentNode.GetType() == typeof(Pelretec.Design.Equip.Equipment))
                {
                    //创建数据
                    if (m_currentNode.Owner != null)
                    {
                        Pelretec.CommonTransaction.CommonTransInterface.InsertNodeByReference(m_Equipment.DeepClone(), m_currentNode.Owner, m_currentNode, true);//创建设备数据

                    }
                    
                }
                this.Close();
            }
            catch (Exception exc)
            {
                Pelretec.ErrorManager.Error(exc);
            }
            m_Equipment = null;

        }

       

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                if (!createNewEquipment())
                {
                    return;
                }
                m_Equipment.Name = pelretecTextBox1.GetPelretecText().ToString();

                if (m_currentNode.GetType() == typeof(Pelretec.Design.Zone))
                {
                    //创建数据
                    Pelretec.CommonTransaction.CommonTransInterface.CreateNodeToParent(m_Equipment.DeepClone(), m_currentNode, true);//创建设备数据

                }
                else if (m_currentNode.GetType() == typeof(Pelretec.Design.Equip.Equipment))
                {
                    //创建数据
                    if (m_currentNode.Owner != null)
                    {
                        Pelretec.CommonTransaction.CommonTransInterface.InsertNodeByReference(m_Equipment.DeepClone(), m_currentNode.Owner, m_currentNode, true);//创建设备数据

                    }

                }
            }
            catch (Exception exc)
            {
                Pelretec.ErrorManager.Error(exc);
            }
            m_Equipment = null;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

      
        /// <summary>
        /// 切换规范后重新设定树形结构
        /// </summary>
        private void specificationsele_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                treeView_specData.Nodes.Clear();
                Pelretec.Design.Equip.UI.ItemClass selIndex = specificationsele.SelectedItem as Pelretec.Design.Equip.UI.ItemClass;
                if (selIndex != null)
                {
                    Pelretec.Catalogue.CatalogueDomain.Spec selSpec = selIndex["Spec"] as Pelretec.Catalogue.CatalogueDomain.Spec;
                    foreach (Pelretec.FrameWork.NodeObject spco in selSpec.SubObjects)
                    {
                        TreeNode nodetree = MakeTreeNode(spco);
                        if (nodetree != null)
                        {
                            treeView_specData.Nodes.Add(nodetree);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 产生树形空间一个节点
        /// </summary>
        private TreeNode MakeTreeNode(Pelretec.FrameWork.NodeObject subNode)
        {
            TreeNode node = new TreeNode();


            if (subNode is Pelretec.Catalogue.CatalogueDomain.Sele)
            {
                Pelretec.Catalogue.CatalogueDomain.Sele sele = subNode as Pelretec.Catalogue.CatalogueDomain.Sele;

                node.Text = string.Format("\t\"{0}\"\t{1}", sele.Tanswer, sele.Description);
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            else if (subNode is Pelretec.Catalogue.CatalogueDomain.Spco)
            {
                Pelretec.Catalogue.CatalogueDomain.Spco spco = subNode as Pelretec.Catalogue.CatalogueDomain.Spco;
                if (spco.DesTemplete == null && spco.CatalogueComponent == null)//如果 两个对象都是null 那么不合法
                {
                    return null;
                }

                if (spco.DesTemplete != null)
                {
                    Pelretec.Design.Template.DesTemplate template = spco.DesTemplete as Pelretec.Design.Template.DesTemplate;
                    node.Text = string.Format("\t\"{0}\"\t{1}", spco.Tanswer, template.Description);

                }
                else if (spco.CatalogueComponent != null)
                {
                    Pelretec.Catalogue.CatalogueDomain.Component compnent = spco.CatalogueComponent as Pelretec.Catalogue.CatalogueDomain.Component;
                    if (compnent == null)
                    {
                        return null;
                    }
                    node.Text = string.Format("\t\"{0}\"\t{1}", spco.Tanswer, compnent.Description);
                }


                if (IsCanModify(subNode as Pelretec.Catalogue.CatalogueDomain.Spco))
                {
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                }
                else
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                }
            }
            else
            {
                return null;
            }
            node.Tag = subNode;//设置标志为这个指向数据类型

            if (subNode.Lock)
            {
                node.Nodes.Add("我是幕后英雄！");//为了使加号显示出来
            }


            return node;
        }

        /// <summary>
        /// 判断这个指向类型发否可以编辑
        /// </summary>
        private bool IsCanModify(Pelretec.Catalogue.CatalogueDomain.Spco spco)
        {
            if (spco.DesTemplete != null) //可能存在templete
            {
                Pelretec.Design.Template.DesTemplate templete = spco.DesTemplete as Pelretec.Design.Template.DesTemplate;
                Pelretec.Design.Template.DesDdse ddse = null;
                foreach (var subNode in templete.SubObjects)
                {
                    if (subNode is Pelretec.Design.Template.DesDdse)
                    {
                        ddse = subNode as Pelretec.Design.Template.DesDdse;
                        break;
                    }
                }
                if (ddse == null)
                {
                    return false;
                }

                foreach (Pelretec.Design.Template.DesData ddata in ddse.SubObjects)
                {
                    if (ddata.Purpose != null && ddata.Purpose == "DESP")
                    {
                        return true;
                    }
                }
            }
            else if (spco.CatalogueComponent != null)//有可能只存在catalogue
            {
                Pelretec.Catalogue.CatalogueDomain.CatalogueComponent componen = spco.CatalogueComponent;
                Pelretec.Catalogue.CatalogueDomain.DataSet dataset = componen.DataSet;
                if (dataset == null)
                {
                    return false;
                }
                foreach (Pelretec.Catalogue.CatalogueDomain.Data ddata in dataset.SubObjects)
                {
                    if (ddata.Purpose != null && ddata.Purpose == "DESP")
                    {
                        return true;
                    }
                }

            }

            return false;
        }
        #endregion

        private void NewStandardEuipment_Load(object sender, EventArgs e)
        {
            if (!InitialSpec())
            {
                return;
            }
            this.Properties.Enabled = false;
            this.Apply.Enabled = false;
            m_currentNode = this.Tag as Pelretec.FrameWork.NodeObject;
        }

        /// <summary>
        /// 初始化规范
        /// </summary>
        private bool InitialSpec()
        {

            try
            {
                System.Collections.Generic.IList<Pelretec.Catalogue.CatalogueDomain.Spec> listOfSpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(Pelretec.FrameWork.PelretecEnum.SpecTypeDesign);
                foreach (Pelretec.Catalogue.CatalogueDomain.Spec spec in listOfSpec)
                {
                    Pelretec.Design.Equip.UI.ItemClass item = new Pelretec.Design.Equip.UI.ItemClass(spec.Description);
                    item.Add("Spec", spec);
                    this.specificationsele.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
                return false;
            }

            if (this.specificationsele.Items.Count >= 1)
            {
                this.specificationsele.SelectedIndex = 0;
            }
            return true;
        }

        private void treeView_specData_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null) //当只有默认节点的时候才加载子节点
                {
                    e.Node.Nodes.Clear(); //清除假节点
                    Pelretec.FrameWork.NodeObject sele = e.Node.Tag as Pelretec.FrameWork.NodeObject;
                    if (sele != null)
                    {
                        foreach (Pelretec.FrameWork.NodeObject spco in sele.SubObjects)
                        {
                            TreeNode nodetree = MakeTreeNode(spco);
                            if (nodetree != null)
                            {
                                e.Node.Nodes.Add(nodetree);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        private void treeView_specData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                Pelretec.FrameWork.NodeObject selNode = e.Node.Tag as Pelretec.FrameWork.NodeObject;
                if (selNode == null)
                {
                    return;
                }

                if (selNode is Pelretec.Catalogue.CatalogueDomain.Sele) //判断当前指向数据类型是否存在模板
                {
                    this.Apply.Enabled = false;
                    this.Properties.Enabled = false;
                    this.pelretecPictureControl1.EraseAll();//清屏
                    m_currentSpco = null;
                    return;
                }
                else if (selNode is Pelretec.Catalogue.CatalogueDomain.Spco)
                {

                    Pelretec.Catalogue.CatalogueDomain.Spco spco = selNode as Pelretec.Catalogue.CatalogueDomain.Spco;
                     if (spco.DesTemplete != null) //可能存在templete
                     {
                         Pelretec.Design.Template.DesTemplate templete = spco.DesTemplete as Pelretec.Design.Template.DesTemplate;
                         templete.Accessor.GetTree(templete.Id);
                         m_desTemplate = templete;
                         this.showplotView();//展示预览图
                         this.Apply.Enabled = true;
                         this.Properties.Enabled = true;
                     }
                     else if (spco.CatalogueComponent != null)//有可能只存在catalogue
                     {
                         Pelretec.Catalogue.CatalogueDomain.Component component =  spco.CatalogueComponent as Pelretec.Catalogue.CatalogueDomain.Component;
                         m_desTemplate = component;
                         this.showplotView();//展示预览图
                         this.Apply.Enabled = true;
                         this.Properties.Enabled = true;
                     }
                   
                    m_currentSpco = spco;
                    m_Equipment = null;
                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        private void NewStandardEuipment_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.pelretecPictureControl1.Dispose();

        }

        
    }

   
        
}
