/*
 * Builds a fixed-border dialog whose tab control holds SpecPage tabs, each wrapping one sub-form
 * and built with the same DraftSpec object. Callers must go through CreateIsoForm or
 * CreatePlanForm, since the constructor is protected and adds no tabs. The previous/next buttons
 * ask the selected SpecPage to step back or forward and are shown or hidden from its HasPrevPage
 * and HasNextPage answers. OK calls UpdateSpec on every tab, and both OK and Cancel close the
 * dialog through their DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.Draft.DraftModifySpec
{
	public class DraftSpecForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds only SpecPage tabs, in the order the factory methods add them; button_OK_Click
		/// relies on this when it casts every child.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Button PreTabPageBotton;
		private System.Windows.Forms.Button NextTabPageBotton;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		/// 清理所有正在使用的资源。
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DraftSpecForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.PreTabPageBotton = new System.Windows.Forms.Button();
            this.NextTabPageBotton = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // PreTabPageBotton
            // 
            this.PreTabPageBotton.AllowDrop = true;
            resources.ApplyResources(this.PreTabPageBotton, "PreTabPageBotton");
            this.PreTabPageBotton.Name = "PreTabPageBotton";
            this.PreTabPageBotton.UseVisualStyleBackColor = true;
            this.PreTabPageBotton.Click += new System.EventHandler(this.PreTabPage_Click);
            // 
            // NextTabPageBotton
            // 
            resources.ApplyResources(this.NextTabPageBotton, "NextTabPageBotton");
            this.NextTabPageBotton.Name = "NextTabPageBotton";
            this.NextTabPageBotton.UseVisualStyleBackColor = true;
            this.NextTabPageBotton.Click += new System.EventHandler(this.NextTabPage_Click);
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // DraftSpecForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.NextTabPageBotton);
            this.Controls.Add(this.PreTabPageBotton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DraftSpecForm";
            this.ResumeLayout(false);

        }
		#endregion

        #region 成员变量
        /// <summary>
        /// Each SpecPage receives this value when it is constructed, so setting Spec afterwards
        /// does not pass the new object to already built pages through this code.
        /// </summary>
        private Pelretec.Draft.Specification.DraftSpec m_DraftSpec = null;
        public Pelretec.Draft.Specification.DraftSpec Spec
        {
            get { return m_DraftSpec; }
            set { m_DraftSpec = value; }
        }
        #endregion


        /// <summary>
        /// The spec is stored before InitializeComponent runs, so Spec already returns it once the
        /// factories start building pages.
        /// </summary>
        protected DraftSpecForm(Pelretec.Draft.Specification.DraftSpec spec)
		{
			m_DraftSpec = spec;

            InitializeComponent();
        }

        #region ISO与平面DraftSpec表单
        /// <summary>
        /// Builds the axonometric variant: seven tabs (plot, axonometric content, three dimension
        /// rule pages, skew dimension rules, material report).
        /// </summary>
        public static DraftSpecForm CreateIsoForm(Pelretec.Draft.Specification.DraftSpec spec)
        {
            DraftSpecForm form = new DraftSpecForm(spec);

            form.InitIsoPages();

            return form;
        }
        /// <summary>
        /// Builds the plan variant: five tabs (plot, plan content, drawing type options, dimension
        /// rules, material report).
        /// </summary>
        public static DraftSpecForm CreatePlanForm(Pelretec.Draft.Specification.DraftSpec spec)
        {
            DraftSpecForm form = new DraftSpecForm(spec);

            form.InitPlanPages();

            return form;
        }

        #region 平面图纸设置
        private void InitPlanPages()
        {

            SpecPage pgPlot = new SpecPage(Spec);
            {
                pgPlot.Text = "图纸设置";
                pgPlot.Name = "PlotSpec";

                //图纸表单
                PlotForm form = new PlotForm(true);
                // The plan plot page passes true to PlotForm, while the ISO plot page passes
                // false.
                pgPlot.Add(form);
            }
            this.tabControl1.Controls.Add(pgPlot);


            SpecPage pgPlan = new SpecPage(Spec);
            {
                PlanContentForm form = new PlanContentForm();

                pgPlan.Text = "平面图设置";
                pgPlan.Add(form);
            }
            this.tabControl1.Controls.Add(pgPlan);

            SpecPage pg = new SpecPage(Spec);
            {
                pg.Add(new PlanContentForm2());
                pg.Text = "图纸类型选项";
            }
            this.tabControl1.Controls.Add(pg);

            //表单标注规则
            SpecPage pgDimension1 = new SpecPage(Spec);
            {
                pgDimension1.Text = "标注规则";
                pgDimension1.Name = "DimensionSpec";

                Dimension1Form dimensionForm1 = new Dimension1Form();
                pgDimension1.Add(dimensionForm1);
            }
            this.tabControl1.Controls.Add(pgDimension1);

            //表单报表设置
            SpecPage pgMaterial = new SpecPage(Spec);
            {
                pgMaterial.Text = "材料报表";
                pgMaterial.Name = "MaterialSpec";

                MaterialForm materialForm = new MaterialForm(false);
                pgMaterial.Add(materialForm);
            }
            this.tabControl1.Controls.Add(pgMaterial);

            // Sets button visibility for the first tab now, without waiting for a selection
            // change.
            CheckPrevAndNextBotton();


        }
        #endregion

        #region ISO图纸设置
        private void InitIsoPages()
        {
            //表单图纸设置
            SpecPage pgPlot = new SpecPage(Spec);
            {
                pgPlot.Text = "图纸设置";
                pgPlot.Name = "PlotSpec";

                //图纸表单
                PlotForm plotForm = new PlotForm(false);
                // Passes false here, unlike the true used by the plan variant.
                pgPlot.Add(plotForm);
            }
            this.tabControl1.Controls.Add(pgPlot);


            //表单轴测图设置
            SpecPage pgIso = new SpecPage(Spec);
            {
                IsoContentForm isoContentForm = new IsoContentForm();

                pgIso.Text = "轴测图设置";
                pgIso.Add(isoContentForm);
            }
            this.tabControl1.Controls.Add(pgIso);


            //表单标注规则
            SpecPage pgDimension1 = new SpecPage(Spec);
            {
                pgDimension1.Text = "标注规则1";
                pgDimension1.Name = "DimensionSpec1";

                Dimension1Form dimensionForm1 = new Dimension1Form();
                pgDimension1.Add(dimensionForm1);
            }
            this.tabControl1.Controls.Add(pgDimension1);

            //表单标注规则2
            SpecPage pgDimension2 = new SpecPage(Spec);
            {
                pgDimension2.Text = "标注规则2";
                pgDimension2.Name = "DimensionSpec2";

                Dimension2Form dimensionForm2 = new Dimension2Form();
                pgDimension2.Add(dimensionForm2);
            }
            this.tabControl1.Controls.Add(pgDimension2);

            //表单标注规则3
            SpecPage pgDimension3 = new SpecPage(Spec);
            {
                pgDimension3.Text = "标注规则3";
                pgDimension3.Name = "DimensionSpec3";

                Dimension3Form dimensionForm3 = new Dimension3Form();
                pgDimension3.Add(dimensionForm3);
            }
            this.tabControl1.Controls.Add(pgDimension3);

            //表单斜管件标注规则
            SpecPage pgDimension4 = new SpecPage(Spec);
            {
                pgDimension4.Text = "标注规则4";
                pgDimension4.Name = "SkewDimensionSpec";

                SkewDimensionForm dimensionForm4 = new SkewDimensionForm();
                pgDimension4.Add(dimensionForm4);
            }
            this.tabControl1.Controls.Add(pgDimension4);

            //表单报表设置
            SpecPage pgMaterial = new SpecPage(Spec);
            {
                pgMaterial.Text = "材料报表";
                pgMaterial.Name = "MaterialSpec";

                MaterialForm materialForm = new MaterialForm(false);
                pgMaterial.Add(materialForm);
            }
            this.tabControl1.Controls.Add(pgMaterial);

            // As in the plan variant, refreshes the buttons for the initially selected tab after
            // all pages exist.
            CheckPrevAndNextBotton();
        }
        #endregion
        #endregion

        #region 操作ISPEC的"下一页"和"上一页"按钮
        private void PreTabPage_Click(object sender, EventArgs e)
        {
            SpecPage page = this.tabControl1.SelectedTab as SpecPage;
            // Buttons are refreshed only when a step actually happened.
            if (page.HasPrevPage())
            {
                page.PrevPage();

                //按钮
                CheckPrevAndNextBotton();
            }
        }

        private void NextTabPage_Click(object sender, EventArgs e)
        {
            // Any exception raised while stepping forward is shown in a message box instead of
            // propagating out of the click handler.
            try
            {
                SpecPage page = this.tabControl1.SelectedTab as SpecPage;
                if (page.HasNextPage())
                {
                    page.NextPage();

                    //按钮
                    CheckPrevAndNextBotton();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CheckPrevAndNextBotton()
        {
            // If the selected tab is not a SpecPage or no tab is selected, the buttons keep their
            // current visibility.
            SpecPage page = this.tabControl1.SelectedTab as SpecPage;
            if (page != null)
            {
                PreTabPageBotton.Visible = page.HasPrevPage();
                NextTabPageBotton.Visible = page.HasNextPage();
            }
        }

        /// <summary>
        /// Each tab keeps its own position, so switching tabs must re-evaluate which buttons apply.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckPrevAndNextBotton();
        }

        #endregion

        #region OK/CANCEL按钮操作
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The loop casts every child to SpecPage, so any other control added to the tab
            // control would throw InvalidCastException; pages are updated in tab order before the
            // OK DialogResult closes the form.
            foreach (SpecPage page in this.tabControl1.Controls)
            {
                page.UpdateSpec();
            }
        }

        /// <summary>
        /// Does nothing; the dialog closes through DialogResult.Cancel, and because UpdateSpec is
        /// never called, this form does not write page edits to the spec.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
