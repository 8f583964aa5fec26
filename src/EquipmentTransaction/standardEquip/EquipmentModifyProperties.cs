/*
 * A Windows Forms dialog for editing equipment parameters. On load it reads a template node from
 * Tag and builds one editor control per parameter, taken from a DesTemplate's DDSE data or a
 * catalogue Component's DataSet. It places the controls on tab pages and can show an optional
 * picture, either beside them or below them. Apply_Click then reads the controls back into a new
 * Equipment or SubEquipment. The caller must set Tag before the form loads, and reads the result
 * through GetEquipment after the dialog closes. m_controlList, m_control and m_destemplate are
 * shared by the build, layout, Apply and reset steps.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using RalriNo;
using Pelretec.Design.Template;
using Pelretec.Design.Equip;
using Pelretec.Design.Equip.UI;

namespace EquipmentTransaction.standardEquip
{
	/// <summary>
	/// EquipmentModifyProperties 的摘要说明。
	/// </summary>
	public class EquipmentModifyProperties : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the template description; its height is used as the vertical offset for the table
        /// and the picture in every size and layout calculation.
        /// </summary>
        private System.Windows.Forms.Label m_TemplateName;

		/// <summary>
		/// Chooses whether Apply_Click builds an Equipment (true) or a SubEquipment (false).
		/// </summary>
		private bool m_IsEquipment=true;
		/// <summary>
		/// Supplies the Accessor of the new equipment and is stored in every SBRE list item under
		/// the "PARENT" key.
		/// </summary>
		private NodeObject m_ParentNode=null;
		/// <summary>
		/// Comes from Tag in the Load handler; only an exact DesTemplate or Component produces
		/// controls.
		/// </summary>
		private NodeObject m_destemplate=null;
		/// <summary>
		/// Holds the editor controls in creation order; CreateTableControl splits them into pages
		/// of 14, and Apply_Click and the default button walk the same list.
		/// </summary>
		private List<EquipBaseControl> m_controlList=new List<EquipBaseControl>();
		private System.Windows.Forms.TabControl m_tableControl=new TabControl();
        /// <summary>
        /// The picture control created for PLOT data. It is never placed in m_controlList, and when
        /// several PLOT entries exist it ends up referring to the last one created.
        /// </summary>
        private PelretecPictureControl m_control = null;
        /// <summary>
        /// Stays null until Apply_Click succeeds; it is reset to null when Apply fails.
        /// </summary>
        private Pelretec.Design.Equip.Equipment m_Equipment=null;
        /// <summary>
        /// The Id of this node becomes the Spref of the built equipment.
        /// </summary>
        private NodeObject m_currentSpco = null;
        private System.Windows.Forms.Button Apply;
        private System.Windows.Forms.Button Quit;
        private System.Windows.Forms.Button defaultbutton;


		/// <summary>
		/// Only stores the arguments; the template itself is passed through Tag, which is read in
		/// the Load handler, so Tag must be set before the form is shown.
		/// </summary>
		public EquipmentModifyProperties(bool isEquipment,NodeObject spco,NodeObject parent)
		{
            m_currentSpco=spco;
			m_ParentNode=parent;
            m_IsEquipment = isEquipment;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The picture control is disposed first, before the designer container and the base
            // form.
            if (m_control != null)
            {
                m_control.Dispose();
            }
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.m_TemplateName = new System.Windows.Forms.Label();
            this.Apply = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.defaultbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_TemplateName
            // 
            this.m_TemplateName.AutoSize = true;
            this.m_TemplateName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_TemplateName.Location = new System.Drawing.Point(5, 3);
            this.m_TemplateName.Name = "m_TemplateName";
            this.m_TemplateName.Size = new System.Drawing.Size(2, 14);
            this.m_TemplateName.TabIndex = 0;
            // 
            // Apply
            // 
            this.Apply.Location = new System.Drawing.Point(12, 23);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(75, 23);
            this.Apply.TabIndex = 1;
            this.Apply.Text = "提交";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(211, 23);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(75, 23);
            this.Quit.TabIndex = 2;
            this.Quit.Text = "取消";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // defaultbutton
            // 
            this.defaultbutton.Location = new System.Drawing.Point(112, 23);
            this.defaultbutton.Name = "defaultbutton";
            this.defaultbutton.Size = new System.Drawing.Size(75, 23);
            this.defaultbutton.TabIndex = 3;
            this.defaultbutton.Text = "恢复默认";
            this.defaultbutton.UseVisualStyleBackColor = true;
            this.defaultbutton.Click += new System.EventHandler(this.defaultbutton_Click);
            // 
            // EquipmentModifyProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 47);
            this.Controls.Add(this.defaultbutton);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.m_TemplateName);
            this.MaximizeBox = false;
            this.Name = "EquipmentModifyProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改属性";
            this.Load += new System.EventHandler(this.EquipmentModifyProperties_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
        #endregion
        #region 依据desTemplate生成界面数据

        /// <summary>
        /// Returns null unless Apply_Click has completed, so a cancelled dialog or a failed Apply
        /// yields null.
        /// </summary>
        public Equipment GetEquipment()
        {
            return m_Equipment;
        }

        /// <summary>
        /// 从模板中查找参数
        /// </summary>
        /// <returns></returns>
        private NodeObject ExtractDDseFromTMPL()
        {
            //搜寻ddse参数
            foreach (NodeObject obj in m_destemplate.SubObjects)
            {
                // The type match is exact, so a subclass of DesDdse is not found. The first match
                // is returned, and null is returned when the template has none.
                if (obj.GetType() == typeof(DesDdse))
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据数据创建对应的控件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private EquipBaseControl createEquiControl(DesData data)
        {
            // Null input, including a sub object that is not DesData, gives null, and the caller
            // skips it.
            if (data == null)
            {
                return null;
            }
            // PLOT and unknown purposes return null, as does any exception, which is logged; in
            // those cases the parameter simply gets no editor.
            try
            {
                // A DESP entry without valid values becomes a free-text editor whose initial value
                // is the default evaluated by the expression parser.
                if (data.Purpose == "DESP" && data.SubObjects.Count == 0)
                {
                    EditorLabelControl control = new EditorLabelControl();
                    control.FormTitle = data.DTitle;
                    control.EditValue = RalriNo.ExpParser.ParseExp(data.DDDfault).ToString();
                    control.DataNumber = data.Number;
                    return control;
                }
                else if (data.Purpose == "DESP" && data.SubObjects.Count != 0)
                {
                    // A DESP entry with valid values becomes a list of parsed values. DigitalFlag
                    // makes Apply_Click read it back as a number, and no item is preselected here.
                    ListBoxLabelControl control = new ListBoxLabelControl();
                    control.FormTitle = data.DTitle;
                    foreach (NodeObject obj in data.SubObjects)
                    {
                        DesVvalue validValue = obj as DesVvalue;
                        string value = RalriNo.ExpParser.ParseExp(validValue.ValidValue).ToString();
                        control.AddList(value);
                    }
                    control.DataNumber = data.Number;
                    control.DigitalFlag = true;
                    return control;
                }
                else if (data.Purpose == "SPRE")
                {
                    // An SPRE entry lists the catalogue components its valid values refer to. Each
                    // item shows the component name and keeps the raw valid-value string under
                    // "SPCO"; references that do not resolve to an Spco with a component are
                    // dropped.
                    ListBoxLabelControl control = new ListBoxLabelControl();
                    control.FormTitle = data.DTitle;
                    // The index of the item matching the default; it stays -1 when no listed item
                    // matches.
                    int nIndex = -1;
                    foreach (NodeObject obj in data.SubObjects)
                    {
                        DesVvalue validValue = obj as DesVvalue;
                        string itemName = validValue.ValidValue;
                        Spco spco = QueryNodeName(itemName) as Spco;
                        if (spco != null)
                        {
                            NodeObject component = spco.CatalogueComponent;
                            if (component != null)
                            {
                                ItemClass item = new ItemClass(component.Name);
                                item.Add("SPCO", itemName);
                                int ret = control.AddList(item);
                                control.FormDesData = data;
                                // The raw strings are compared, so a valid value counts as the
                                // default only when it is written exactly like DDDfault.
                                if (itemName == data.DDDfault)
                                {
                                    nIndex = ret;
                                }
                            }
                        }
                    }
                    // When the default is not among the valid values, the default itself is
                    // resolved and appended as an extra item that becomes the selection. This item
                    // stores the Spco Id as text rather than the raw name.
                    if (nIndex == -1)
                    {
                        Spco spco = QueryNodeName(data.DDDfault) as Spco;
                        if (spco != null)
                        {
                            NodeObject component = spco.CatalogueComponent;
                            if (component != null)
                            {
                                ItemClass item = new ItemClass(component.Name);
                                item.Add("SPCO", spco.Id.ToString());
                                nIndex = control.AddList(item);
                            }
                        }
                    }
                    control.setIndex(nIndex);
                    return control;
                }
                else if (data.Purpose == "SBRE")
                {
                    // An SBRE entry offers sub-equipment choices. Each item carries the template,
                    // the Spco and the parent node so the button control can build the
                    // sub-equipment; an Spco whose template is not a DesTemplate is skipped.
                    ListBoxButtonControl control = new ListBoxButtonControl();
                    control.FormTitle = data.DTitle;
                    control.SetData(data);
                    int nIndex = -1;
                    foreach (NodeObject obj in data.SubObjects)
                    {
                        DesVvalue validValue = obj as DesVvalue;
                        if (validValue != null)
                        {
                            string itemName = validValue.ValidValue;
                            Spco spco = QueryNodeName(itemName) as Spco;
                            if (spco != null)
                            {
                                DesTemplate tmpl = spco.DesTemplete as DesTemplate;
                                if (tmpl != null)
                                {
                                    ItemClass item = new ItemClass(tmpl.Description);
                                    item.Add("TMPL", tmpl);
                                    item.Add("SPCO", spco);
                                    item.Add("PARENT",m_ParentNode);
                                    int ret = control.AddList(item);
                                    
                                    if (itemName == data.DDDfault)
                                    {
                                        nIndex = ret;
                                    }
                                }
                            }
                        }
                    }
                    // This is the same default fallback as for SPRE: an unlisted default is
                    // appended and selected, provided it resolves to an Spco with a DesTemplate.
                    if (nIndex == -1)
                    {
                        Spco spco = QueryNodeName(data.DDDfault) as Spco;
                        if (spco != null)
                        {
                            DesTemplate tmpl = spco.DesTemplete as DesTemplate;
                            if (tmpl != null)
                            {
                                ItemClass item = new ItemClass(tmpl.Description);
                                item.Add("TMPL", tmpl);
                                item.Add("SPCO", spco);
                                item.Add("PARENT",m_ParentNode);
                                nIndex = control.AddList(item);
                            }
                        }
                    }
                    control.setIndex(nIndex);
                    return control;
                }
                else if (data.Purpose == "PLOT")
                {
                    // The file name is normalised by lower-casing it and removing quotes and
                    // parentheses, so ('Pic.BMP') becomes pic.bmp. The picture is added straight
                    // to the form and null is returned, which keeps it out of the parameter list.
                    string strFile = data.DDProperty;
                    strFile = strFile.ToLower();
                    strFile = strFile.Replace("'", "");
                    strFile = strFile.Replace("(", "");
                    strFile = strFile.Replace(")", "");
                    PelretecPictureControl control = new PelretecPictureControl();
                    control.LoadPicture(strFile);
                    m_control = control;
                    
                    this.Controls.Add(m_control);
                    return null;
                }
            }
            catch (Exception e)
            {
                Pelretec.ErrorManager.Error(e);
            }
            return null;
        }
        /// <summary>
        /// 根据nodename查找对象
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        private NodeObject QueryNodeName(string strName)
        {
            try
            {
                // Strips the reference wrapping, so "(ID 42)" becomes "ID 42" and then "42" before
                // the lookup.
                strName = strName.Replace("(", "");
                strName = strName.Replace(")", "");
                strName = strName.Replace("ID ", "");
                strName = strName.Trim();
                // Every call opens the catalogue module of the active project and looks the name
                // up through its accessor. Any failure, including a null name, is logged and
                // returns null.
                Module module = Pelretec.FrameWork.Application.Instance().ActiveProject.OpenModule(Module.CataModule);
                PersistAccessor accessor = module.Accessor;
                return accessor.Get(strName);
            }
            catch (Exception e)
            {
                Pelretec.ErrorManager.Error(e);
            }
            return null;
        }

        #endregion

        #region 依据自动换行生成控件的过程和控件自适应机制

        /// <summary>
        /// 按照限定的行数来创建一个tableControl
        /// </summary>
        private void CreateTableControl()
        {
            // Tracks the widest title across all pages so every control can be aligned to the same
            // title column.
            int width = 0;
            // Makes 14 controls per page; for example, 30 controls give pages 参数表1 to 参数表3 holding
            // 14, 14 and 2 controls.
            for (int i = 0; i < m_controlList.Count; i += 14)
            {
                TabPage page = new TabPage();
                string pageName = String.Format("参数表{0}", i / 14 + 1);
                page.Text = pageName;
                m_tableControl.Controls.Add(page);
                // hl and hr grow by the same heights: hl positions each control, and hr is the
                // total height of the page.
                int hl = 0;
                int hr = 0;
                for (int k = i; k < m_controlList.Count && (k - i < 14); k++)
                {
                    EquipBaseControl control = m_controlList[k];
                    control.Location = new Point(0, hl);
                    hl += control.Size.Height;
                    page.Controls.Add(control);
                    if (control.TitleWidth > width)
                    {
                        width = control.TitleWidth;
                    }
                    hr += control.Size.Height;
                }
                // The tab control grows to fit the tallest page plus 26 pixels for the tab strip,
                // and it never shrinks here.
                if (m_tableControl.Height < (hr + 26))
                {
                    m_tableControl.Height = hr + 26;
                }
            }
            
            //调整各个控件的宽度
            int maxWidth = 0;
            // Alignment waits until every title width is known. The tab control then takes the
            // width of the widest aligned control.
            foreach (EquipBaseControl control in m_controlList)
            {
                control.AjustControlPosition(width);
                Size size = control.Size;
                if (size.Width > maxWidth)
                {
                    maxWidth = control.Size.Width;
                }
            }
            m_tableControl.Width = maxWidth;
        }

        /// <summary>
        /// 调整窗口大小
        /// </summary>
        private void ResetFormSize()
        {
            // Starts from the current minimum height, which is kept only when the branches below
            // do not replace it.
            int height=this.MinimumSize.Height;
            int width=0;
            int tmp = 0;
            if (m_control != null)
            {
                // With five or more controls the picture sits beside the table. The height is the
                // larger of the two plus 50, plus the button and label heights, and the width is
                // their sum plus 12.
                if (m_controlList.Count >= 5)
                {
                     tmp = m_tableControl.Height;
                    if (tmp<m_control.Height)
                    {
                        tmp= m_control.Height;

                    }
                    height = tmp + 50 + Apply.Height + m_TemplateName.Height;
                    width = m_tableControl.Width + m_control.Width+12;
                    tmp = tmp + 50 + Apply.Height + m_TemplateName.Height;
                }
                else
                {
                     // With fewer than five controls the picture sits below the table. The width
                     // is the largest of the table, the picture and the three buttons side by
                     // side, plus 10.
                     tmp = m_tableControl.Width;
                    if (tmp < m_control.Width)
                    {
                        tmp = m_control.Width;
                    }
                    if (tmp < Apply.Width + Quit.Width + defaultbutton.Width)
                    {
                        tmp = Apply.Width + Quit.Width + defaultbutton.Width;
                    }
                    height = m_tableControl.Height + m_control.Height + 50 + Apply.Height + m_TemplateName.Height;
                    width = tmp + 10;
                    tmp = m_tableControl.Height + m_control.Height + 50 + Apply.Height + m_TemplateName.Height;
                }
            }
            else
            {
                // Without a picture only the table and the button row are sized.
                height =  m_tableControl.Height + 50 + Apply.Height + m_TemplateName.Height;
                width = m_tableControl.Width + 10;
                tmp = m_tableControl.Height + 50 + Apply.Height + m_TemplateName.Height;
            }
            
            // Only the minimum height is raised, and the form height never drops below its current
            // value because the larger of tmp and Size.Height is used.
            MinimumSize = new Size(MinimumSize.Width, height);
            Size = new Size(width, tmp > Size.Height ? tmp : Size.Height);
        }

        /// <summary>
        /// 窗口重新布局
        /// </summary>
        private void LayOutFormControl()
        {
            // Puts the table directly under the template label.
            m_tableControl.Location = new Point(0, m_TemplateName.Height);
            if (m_control != null)
            {
                if (m_controlList.Count >= 5)
                {
                    // In the side layout the picture fills the width left of the table, with a
                    // 2-pixel gap.
                    m_control.Width = this.Width - m_tableControl.Width-12;
                    
                    m_control.Location = new Point(m_tableControl.Width+2,  m_TemplateName.Height);
                    // The picture height is the form height less 50 and less the button and label
                    // heights.
                    m_control.Height = this.Height - 50 -  +Apply.Height-m_TemplateName.Height;
                }
                else
                {
                    // In the stacked layout the picture spans the form and starts one pixel below
                    // the table.
                    m_control.Width = this.Width - 10;
                    m_control.Location = new Point(0, m_tableControl.Height+m_TemplateName.Height+1);
                    m_control.Height = this.Height - 50  - Apply.Height-m_tableControl.Height - m_TemplateName.Height;
                }
            }
            else
            {
                // Without a picture the table is stretched to the form width less 10.
                m_tableControl.Width = this.Width - 10;
            }
            // Apply goes at the left, Quit at the right and the default button in the centre, all
            // on one row at Height - 2 * button height - 15; with a height of 300 and 23-pixel
            // buttons that is y = 239.
            Apply.Location = new Point(5, Height - 2 * Apply.Height - 15);
            Quit.Location = new Point(Width - Apply.Width - 15, Height - 2 * Apply.Height - 15);
            defaultbutton.Location = new Point(this.Width / 2 - Apply.Width / 2 - 7, Height - 2 * Apply.Height - 15);

        }

        /// <summary>
        /// 创建表格/调整字段
        /// </summary>
        private void AjustControlPosition()
        {
            // The order matters: the table is filled before sizing because ResetFormSize reads its
            // size, and layout uses the final form size. The minimum is then locked to that size,
            // so the user can only enlarge the form.
            this.SuspendLayout(); 
            
            Controls.Add(m_tableControl);
            CreateTableControl();
            ResetFormSize();
            LayOutFormControl();
            this.MinimumSize = new System.Drawing.Size(Width, Height);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Guards against a nested layout pass when a resize happens while LayOutFormControl is
        /// already running.
        /// </summary>
        private bool OnResizeFlag = false;
        protected override void OnResize(EventArgs e)
        {
            if (OnResizeFlag == false)
            {
                OnResizeFlag = true;
                LayOutFormControl();
                OnResizeFlag = false;
            }
        }

        /// <summary>
        /// 创建界面控制
        /// </summary>
        private bool createEdites()
        {
            // Returns false when the template is not a DesTemplate or has no DDSE; the label text
            // is set before the DDSE check, and the Load handler ignores the result.
            DesTemplate tmpl = m_destemplate as DesTemplate;
            if (tmpl == null)
            {
                return false;
            }
            m_TemplateName.Text = tmpl.Description;
            DesDdse ddse = ExtractDDseFromTMPL() as DesDdse;
            if (ddse == null)
            {
                return false;
            }
            this.SuspendLayout();
            foreach (NodeObject obj in ddse.SubObjects)
            {
                EquipBaseControl control = createEquiControl(obj as DesData);
                if (control != null)
                {
                    m_controlList.Add(control);
                }
            }
            this.ResumeLayout(false);
            return true;
        }

        /// <summary>
        /// 创建概要模板界面
        /// </summary>
        private void createEditesForPelretec()
        {
            // Only called when the template is exactly a Component, so this cast yields a non-null
            // value.
            Pelretec.Catalogue.CatalogueDomain.Component tmpl = m_destemplate as Pelretec.Catalogue.CatalogueDomain.Component;

            m_TemplateName.Text = tmpl.Description;
            Pelretec.Catalogue.CatalogueDomain.DataSet ddse = tmpl.DataSet;
            // A missing or empty data set leaves no controls, but layout still runs afterwards.
            if (ddse == null  || ddse.SubObjects.Count == 0)
            {
                return;
            }
            this.SuspendLayout();
            foreach (NodeObject obj in ddse.SubObjects)
            {
                Pelretec.Catalogue.CatalogueDomain.Data data = obj as Pelretec.Catalogue.CatalogueDomain.Data;
                // Only DESP and PLOT entries are handled. DESP here evaluates Dproperty, not a
                // default value, and never builds a value list.
                if (data.Purpose == "DESP")
                {
                    EditorLabelControl control = new EditorLabelControl();
                    control.FormTitle = data.Dtitle;
                    control.EditValue = RalriNo.ExpParser.ParseExp(data.Dproperty).ToString();
                    control.DataNumber = data.Number;
                    m_controlList.Add(control);
                }
                else if (data.Purpose == "PLOT")
                {
                    PelretecPictureControl control = new PelretecPictureControl();
                    // The path goes to the picture control without the normalisation applied in
                    // createEquiControl.
                    control.LoadPicture(data.Dproperty);
                    m_control = control;
                    this.Controls.Add(m_control);
                }
            }
            this.ResumeLayout(false);
        }

        private void EquipmentModifyProperties_Load(object sender, EventArgs e)
        {
            // The template arrives through Tag; without it the form keeps only the label and the
            // buttons, and no layout runs.
            m_destemplate = this.Tag as NodeObject;
            if (m_destemplate == null)
            {
                return;
            }
            // Exact type checks are used; any other node type builds no controls, but
            // AjustControlPosition still runs.
            if (m_destemplate.GetType() == typeof(Pelretec.Design.Template.DesTemplate))
            {
                createEdites();
            }
            else if (m_destemplate.GetType() == typeof(Pelretec.Catalogue.CatalogueDomain.Component))
            {
                createEditesForPelretec();
            }
            AjustControlPosition();
        }
        #endregion

        #region 按钮
        private void Apply_Click(object sender, EventArgs e)
        {
            // Without a template Apply does nothing and the dialog stays open.
            if (m_destemplate == null)
            {
                return;
            }
            if (m_IsEquipment)
            {
                m_Equipment = new Pelretec.Design.Equip.Equipment();
            }
            else
            {
                m_Equipment = new Pelretec.Design.Equip.SubEquipment();
            }
            try
            {
                // A null parent or Spco throws here, which the catch turns into a message box.
                // InitDesparam runs before any AddDespParam call.
                m_Equipment.Accessor = m_ParentNode.Accessor;
                m_Equipment.Spref = m_currentSpco.Id;
                m_Equipment.InitDesparam();
                // Node selections from non-numeric lists are gathered into one new DDSE, which is
                // attached only when it has at least one node.
                DesDdse ddse = new DesDdse();
                foreach (Control control in m_controlList)
                {
                    if (control is EditorLabelControl)
                    {
                        EditorLabelControl inputControl = control as EditorLabelControl;
                        // DataNumber is treated as one-based, so number 3 fills parameter slot 2;
                        // negative numbers are skipped.
                        if (inputControl.DataNumber >= 0)
                        {
                            m_Equipment.AddDespParam(inputControl.GetValue(), inputControl.DataNumber - 1);
                        }
                    }
                    else if (control is ListBoxLabelControl)
                    {
                        ListBoxLabelControl inputControl = control as ListBoxLabelControl;
                        // DigitalFlag is set only for DESP value lists; SPRE lists return the
                        // selected node instead.
                        if (inputControl.DigitalFlag)
                        {
                            m_Equipment.AddDespParam(inputControl.GetValueForDouble(), inputControl.DataNumber - 1);
                        }
                        else
                        {
                            NodeObject node = inputControl.GetValueForNode();
                            if (node!= null)
                            {
                                ddse.AddSub(node);
                            }
                        }
                    }
                    else if (control is ListBoxButtonControl)
                    {
                        ListBoxButtonControl inputControl = control as ListBoxButtonControl;
                        // The SBRE control builds the chosen sub-equipment, which is added when it
                        // is not null.
                        NodeObject obj = inputControl.GetSubEquipment();
                        if (obj != null)
                        {
                            m_Equipment.AddSub(obj);
                        }
                    }
                }
                if (ddse.SubObjects.Count > 0)
                {
                    m_Equipment.AddSub(ddse);
                }
                if (m_destemplate.GetType() == typeof(Pelretec.Design.Template.DesTemplate))
                {
                    // A deep clone of the template is attached, not the template node itself.
                    m_Equipment.AddSub(m_destemplate.DeepClone());
                }
                //补充component的几个数据组
                else if (m_destemplate.GetType() == typeof(Pelretec.Catalogue.CatalogueDomain.Component))
                {
                    Pelretec.Catalogue.CatalogueDomain.Component component=m_destemplate as Pelretec.Catalogue.CatalogueDomain.Component;
                    NodeObject geometry=component.GeometrySet;
                    if (geometry==null)
                    {
                        // Without a geometry set the dialog returns here without closing, and
                        // m_Equipment is cleared.
                        m_Equipment = null;
                        return;
                    }
                    // Each geometry primitive is run through a DesignProcessor whose strategy is
                    // bound to the new equipment. All results go under a fresh DesTemplate named
                    // after the component description.
                    PelretecEquipContextHandleStrategy handle = new PelretecEquipContextHandleStrategy();
                    handle.PropEquipment = m_Equipment;
                    DesTemplate templ=new DesTemplate();
                    templ.Name=component.Description;
                    m_Equipment.AddSub(templ);
                    DesignProcessor processor = new DesignProcessor(handle);
                    foreach (NodeObject obj in geometry.SubObjects)
                    {
                        IList<NodeObject> finalList = processor.Process(obj);
                        foreach (NodeObject item in finalList)
                        {
                            templ.AddSub(item);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On any failure the message is shown and the result is cleared, and the dialog
                // stays open for another try or Quit.
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                m_Equipment = null;
                return;
            }
            // The dialog closes only after a successful build.
            this.Close();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel down zooms the picture by 0.5 and wheel up by 1.5; without a picture the wheel
            // has no effect beyond the base handler.
            if (m_control == null)
            {
                return;
            }
            if (e.Delta < 0)
            {
                m_control.Zoom(0.5);
            }
            else
            {
                m_control.Zoom(1.5);
            }
        }

        #endregion
        #region 默认按钮
        private void defaultbutton_Click(object sender, EventArgs e)
        {
            // Every editor in the list is reset to its default value; the picture control is not
            // in the list and is unaffected.
            foreach (object control in m_controlList)
            {
                if (control is EquipBaseControl)
                {
                    EquipBaseControl temp = control as EquipBaseControl;
                    temp.setDefault();
                }
            }
        }
        #endregion

        private void Quit_Click(object sender, EventArgs e)
        {
            // Closes without touching m_Equipment, which is still null at this point because a
            // successful Apply would already have closed the form.
            Close();
        }
	}
}
