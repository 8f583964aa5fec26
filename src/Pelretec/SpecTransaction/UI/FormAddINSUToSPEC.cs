/*
 * Dialog in which the user gives each insulation component a temperature range and a bore range
 * before it is added to a spec. Initialize fills a scrolling panel with one row per component,
 * sorted by insulation thickness, and binds the material/detail text list to the given grid and
 * category. The rows are linked, so raising one row's upper bound pushes the next row's lower
 * bound above it. On OK the rows are read back into InfoUnit objects; if any row has an upper
 * bound below its lower bound, the dialog stays open, otherwise DialogResult becomes OK and
 * callers read InfoUnits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
	public class FormAddINSUToSPEC : System.Windows.Forms.Form
	{
		#region Private Members

		Spec m_spec = null;
		List<CatalogueComponent> m_scoms = null;
		/// <summary>
		/// Builds and validates the rows. It is created once per form, but its row controls come
		/// from a pool shared by all forms.
		/// </summary>
		InsulScomEditor m_editor = null;
		/// <summary>
		/// Null until OK is pressed. CheckInputBeforeOK sets it to the editor's result, which is
		/// null when the input is rejected.
		/// </summary>
		List<InfoUnit> m_listInfoUnit = null;
		List<InfoUnitMText> m_listInfoUnitMText = null;

		#endregion

		/// <summary>
		/// Passes through to the text list control, which Initialize fills for the given category.
		/// </summary>
		public MaterialText SelectedMaterialText
		{
			get
			{
				return m_cMDTextList.SelectedMText;
			}
		}

		public DetailText SelectedDetailText
		{
			get
			{
				return m_cMDTextList.SelectedDText;
			}
		}

		/// <summary>
		/// InitializeComponent must run first so that m_panelMain exists when Initialize hands it
		/// to the editor.
		/// </summary>
		public FormAddINSUToSPEC()
		{
			InitializeComponent();
			m_editor = new InsulScomEditor();
		}

		private void FormAddINSUToSPEC_Load(object sender, EventArgs e)
		{

		}


		/// <summary>
		/// Must be called before the dialog is shown. With a null spec or component list it only
		/// writes a message and returns, leaving the panel empty. The editor sorts scoms in place,
		/// so the caller's list ends up reordered by thickness.
		/// </summary>
		public void Initialize(Spec spec, Category cate, DataGridView gid, List<CatalogueComponent> scoms)
		{
			if (spec == null || scoms == null)
			{
				ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo, "添加保温元件到等级，没有指定等级，或保温元件！");
				return;
			}
			if (spec is Spec)
			{
				m_spec = spec;
			}
			m_scoms = scoms;
			this.Text = string.Format("添加保温元件到{0}",spec.GetNavigationName());
			m_editor.Initialize(this.m_panelMain, scoms);
			m_cMDTextList.DataGridView = gid;
			m_cMDTextList.Cate = cate;
			m_cMDTextList.UpdateControl();
		}

		public List<InfoUnit> InfoUnits
		{
			get
			{
				return m_listInfoUnit;
			}
		}

		public List<InfoUnitMText> InfoUnitsMText
		{
			get
			{
				return m_listInfoUnitMText;
			}
		}

		/// <summary>
		/// 当窗口被关闭之前的检查。
		/// </summary>
		private void m_btnOK_Click(object sender, EventArgs e)
		{
			// When validation fails the method returns without setting DialogResult, so the dialog
			// stays open with the offending fields tinted. Any exception is reported and likewise
			// leaves the dialog open.
			try
			{
				bool bOk = CheckInputBeforeOK();
				if (!bOk)
				{
					return;
				}
				// Setting DialogResult closes the modal dialog.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
			}
		}

		private bool CheckInputBeforeOK()
		{
			// Recomputed on every OK press, so InfoUnits reflects only the last attempt.
			m_listInfoUnit = null;
			m_listInfoUnit = m_editor.ToInfoUnit();
			if (m_listInfoUnit == null)
			{
				MessageBox.Show(this,"输入不合法，范围的起始值必须不大于终止值。请注意颜色被改变了的部分！","添加保温元件到等级",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			return true;
		}


		#region InfoUnit

		/// <summary>
		/// One accepted row: the component it was built for and the bounds read from its four
		/// spinners.
		/// </summary>
		public class InfoUnit
		{
			public CatalogueComponent Scom = null; //要使用的元件。
			public double MinTemp = 0; //适用的最低温度
			public double MaxTemp = 0; //适用的最高温度
			public double MinBore = 0; //适用的最与管径
			public double MaxBore = 0; //适用的最大管径

			public InfoUnit()
			{
			}
		}

		public class InfoUnitMText
		{
			/// <summary>
			/// 代表创建物体的所在的Layer，当InsulMText==true时，代表保温层号，当InsulMText==false代表
			/// 倍率。
			/// </summary>
			public int Layer = 0;
			/// <summary>
			/// 标准信息。
			/// </summary>
			public string MText = null;
			/// <summary>
			/// 如果是保温，就标SpecMTexts中去，否则将倍率保存到DetailTexts中去。
			/// </summary>
			public bool InsulMText = true;

			public InfoUnitMText()
			{
			}
		}

		#endregion

		#region InsulScomEditor

		/// <summary>
		/// Lays out a header line and one InsulScomUnit row per component in a panel, and collects
		/// the rows back into InfoUnits.
		/// </summary>
		private class InsulScomEditor
		{
			/// <summary>
			/// Static pool of rows shared by every editor. It only grows, and rows are reused by
			/// index, so a reused row still holds its last spinner values.
			/// </summary>
			private static List<InsulScomUnit> ms_editUnit = new List<InsulScomUnit> ();

			Label m_labelInsulThickness = null;
			Label m_labelBoreRange = null;
			Label m_labelTempRange = null;
			List<InsulScomUnit> m_unitsInUse = new List<InsulScomUnit>();

			/// <summary>
			/// The header labels sit at y=8 and line up with the row columns: thickness at x=8,
			/// temperature at 8+60+20=88, bore at 88+150+20=258.
			/// </summary>
			public InsulScomEditor()
			{
				m_labelInsulThickness = new Label();
				m_labelInsulThickness.Text = "保温厚度";
				m_labelBoreRange= new Label();
				m_labelBoreRange.Text = "适用管径范围";
				m_labelTempRange = new Label();
				m_labelTempRange.Text = "适用温度范围";

				m_labelInsulThickness.Width = InsulScomUnit.WIDTH1;
				m_labelBoreRange.Width = InsulScomUnit.WIDTH2;
				m_labelTempRange.Width = InsulScomUnit.WIDTH2;

				m_labelInsulThickness.Location = new Point(8,8);
				m_labelTempRange.Location = new Point(m_labelInsulThickness.Location.X + InsulScomUnit.WIDTH1 + InsulScomUnit.SPACE,8);
				m_labelBoreRange.Location = new Point(m_labelTempRange.Location.X + InsulScomUnit.WIDTH2 + InsulScomUnit.SPACE,8);
			}

			public void Initialize(Panel panel,List<CatalogueComponent> scoms)
			{
				//控件的个数是不定的，所以要临时添加控件的话，
				//当临时控件被移除之后有些后续对象的坐标都会被更改，
				//对于这种明显的规律性更改，我的处理方法就是事先准备
				//一大堆控件备用，使用前请先清空备用控件的坐标！如果
				//这样的方法仍然不行，则请独立实现对应的窗口！
				while (ms_editUnit.Count < scoms.Count)
				{
					// Grows the pool until there is a row for every component; rows beyond
					// scoms.Count stay off the panel.
					ms_editUnit.Add(new InsulScomUnit());
				}

				panel.SuspendLayout();
				// Removes any rows from a previous call before the current set is added.
				panel.Controls.Clear();
				panel.Controls.Add(m_labelInsulThickness);
				panel.Controls.Add(m_labelTempRange);
				panel.Controls.Add(m_labelBoreRange);

				// Rows follow ascending thickness, so the chaining below pushes thicker
				// components' ranges above thinner ones'.
				scoms.Sort(CatalogueComponentComparer);

				m_unitsInUse.Clear();
				for (int i = 0; i < scoms.Count; ++ i)
				{
					InsulScomUnit unit = ms_editUnit[i];
					// Each row sits one pitch (Height+8) below the previous one, and row 0 gets 3
					// extra pixels under the header. For a height of 21, row 0 lands at y=32 and
					// row 1 at y=58.
					unit.Location = new Point(8,(unit.Height+8)*(i+1) + (i==0?3:0));
					unit.AddToPanel(panel,scoms[i],GetInsulThickness(scoms[i]));
					// The last row gets no successor, which ends the cascade of bound adjustments.
					unit.NextUnit = i<scoms.Count-1?ms_editUnit[i+1]:null;
					m_unitsInUse.Add(unit);
				}

				panel.ResumeLayout();
			}

			/// <summary>
			/// Keeps looping after a failure so that every row's ToInfoUint runs and recolours its
			/// fields, then returns null if any row was rejected.
			/// </summary>
			public List<InfoUnit> ToInfoUnit()
			{
				bool okay = true;
				List<InfoUnit> list = new List<InfoUnit>();
				InfoUnit inf = null;
				foreach(InsulScomUnit unit in m_unitsInUse)
				{
					inf = unit.ToInfoUint();
					if(inf == null)
					{
						if (okay)
						{
							okay = false;
						}
						
					}
					list.Add(inf);
				}
				if(!okay)
					return null;
				return list;
			}
			
			/// <summary>
			/// The thickness is the component's first parameter converted to double. It is 0 when
			/// the component or its parameter list is missing or empty.
			/// </summary>
			private double GetInsulThickness(CatalogueComponent scom)
			{
				double thick = 0;
				if(scom != null && scom.Param != null && scom.Param.Count > 0)
				{
					thick = Convert.ToDouble(scom.Param[0]);
				}
				return thick;
			}

			private int CatalogueComponentComparer(CatalogueComponent scom1, CatalogueComponent scom2)
			{
				double thick1 = GetInsulThickness(scom1);
				double thick2 = GetInsulThickness(scom2);
				return thick1.CompareTo(thick2);
			}
		}

		#endregion

		#region InsulScomUnit

		/// <summary>
		/// One row of controls: a read-only thickness box plus min/max spinners for temperature and
		/// for bore.
		/// </summary>
		private class InsulScomUnit
		{
			public const int SPACE = 20;
			public const int WIDTH1 = 60;
			public const int WIDTH2 = 150;

			TextBox TBoxInsuThickness = null;
			NumericUpDown NumBoreMin = null;
			NumericUpDown NumBoreMax = null;
			NumericUpDown NumTempMin = null;
			NumericUpDown NumTempMax = null;
			Label Label1 = null;
			Label Label2 = null;

			CatalogueComponent ScomTag = null;
			
			/// <summary>
			/// The following row in sorted order, or null for the last row. The editor sets it on
			/// each Initialize.
			/// </summary>
			public InsulScomUnit NextUnit = null;

			public int Height
			{
				get
				{
					return TBoxInsuThickness.Height;
				}
			}

			/// <summary>
			/// Setting the text box position lays out the rest from left to right. Spinners are
			/// (150-10-6)/2=67 wide, so a row at x=8 puts temperature min at 88, the dash at 158,
			/// temperature max at 171, bore min at 258, the dash at 328 and bore max at 341.
			/// </summary>
			public Point Location
			{
				get
				{
					return TBoxInsuThickness.Location;
				}
				set
				{
					TBoxInsuThickness.Location = value;
					NumTempMin.Location = new Point(value.X + SPACE + TBoxInsuThickness.Width, value.Y);
					this.Label1.Location = new Point(NumTempMin.Location.X + NumTempMin.Width + 3, value.Y);
					NumTempMax.Location = new Point(Label1.Location.X + Label1.Width + 3, value.Y);

					NumBoreMin.Location = new Point(NumTempMax.Location.X + SPACE + NumTempMax.Width, value.Y);
					Label2.Location = new Point(NumBoreMin.Location.X + NumBoreMin.Width + 3,value.Y);
					NumBoreMax.Location = new Point(Label2.Location.X + Label2.Width + 3, value.Y);
				}
			}
			public InsulScomUnit()
			{
				TBoxInsuThickness = new TextBox();
				TBoxInsuThickness.Text = "0";
				TBoxInsuThickness.ReadOnly = true;
				NumTempMin = new NumericUpDown();
				NumTempMax = new NumericUpDown();
				NumTempMin.Minimum = NumTempMax.Minimum = new decimal(-273);
				NumTempMin.Maximum = NumTempMax.Maximum = new decimal (2500);
				
				NumBoreMin = new NumericUpDown();
				NumBoreMax = new NumericUpDown();
				NumBoreMin.Minimum = NumBoreMax.Minimum = new decimal (1);
				NumBoreMin.Maximum = NumBoreMax.Maximum = new decimal (2000);
				Label1 = new Label();
				Label2 = new Label();
				Label1.Text = Label2.Text = "-";
				Label1.Width = Label2.Width = 10;

				TBoxInsuThickness.Width = WIDTH1;
				NumBoreMin.Width = NumBoreMax.Width = NumTempMin.Width = NumTempMax.Width= (WIDTH2-Label1.Width-6)/2;

				Location = new Point(0,0);

				// Attached last, so the value change caused by raising the bore spinners' Minimum
				// above the default 0 raises no handler.
				NumBoreMin.ValueChanged += new EventHandler(NumBoreMin_ValueChanged);
				NumBoreMax.ValueChanged += new EventHandler(NumBoreMax_ValueChanged);
				NumTempMin.ValueChanged += new EventHandler(NumTempMin_ValueChanged);
				NumTempMax.ValueChanged += new EventHandler(NumTempMax_ValueChanged);
			}

			/// <summary>
			/// Keeps the next row's lower bound strictly above this row's upper bound, capped at
			/// its Maximum. That change fires the next row's NumTempMin handler, so one edit can
			/// cascade through all later rows. For example, raising this max to 100 while the next
			/// min is 90 sets that min to 101, and if that row's max is at most 101 it becomes 102.
			/// </summary>
			private void NumTempMax_ValueChanged(object sender, EventArgs e)
			{
				if (this.NextUnit != null && NextUnit.NumTempMin.Value <= NumTempMax.Value)
				{
					NextUnit.NumTempMin.Value = Math.Min(NumTempMax.Value + 1, NextUnit.NumTempMin.Maximum); 
				}
			}

			/// <summary>
			/// Keeps this row's upper bound above its lower bound. At the 2500 cap both can end up
			/// equal, which ToInfoUint still accepts.
			/// </summary>
			private void NumTempMin_ValueChanged(object sender, EventArgs e)
			{
				if (NumTempMax.Value <= NumTempMin.Value)
				{
					NumTempMax.Value = Math.Min(NumTempMin.Value + 1, NumTempMax.Maximum);
				}
			}

			/// <summary>
			/// Same chaining as the temperature handlers, for bores between 1 and 2000.
			/// </summary>
			private void NumBoreMax_ValueChanged(object sender, EventArgs e)
			{
				if (this.NextUnit != null && NextUnit.NumBoreMin.Value <= NumBoreMax.Value)
				{
					NextUnit.NumBoreMin.Value = Math.Min(NumBoreMax.Value + 1, NextUnit.NumBoreMin.Maximum);
				}
			}

			private void NumBoreMin_ValueChanged(object sender, EventArgs e)
			{
				if (NumBoreMax.Value <= NumBoreMin.Value)
				{
					NumBoreMax.Value = Math.Min(NumBoreMin.Value + 1, NumBoreMax.Maximum);
				}
			}

			/// <summary>
			/// Only the component and the thickness text are refreshed; the spinner values are left
			/// as they were.
			/// </summary>
			public void AddToPanel(Panel panel,CatalogueComponent scom,double dThick)
			{
				panel.Controls.Add(TBoxInsuThickness);
				panel.Controls.Add(NumTempMin);
				panel.Controls.Add(Label1);
				panel.Controls.Add(NumTempMax);
				panel.Controls.Add(NumBoreMin);
				panel.Controls.Add(Label2);
				panel.Controls.Add(NumBoreMax);

				ScomTag = scom;
				TBoxInsuThickness.Text = dThick.ToString();
			}

			/// <summary>
			/// 转换为信息单元。
			/// </summary>
			/// <returns>返回信息单元，如果输入值不合法，则返回null，
			/// 但并不恢复默认值。</returns>
			public InfoUnit ToInfoUint()
			{
				InfoUnit info = new InfoUnit();
				info.Scom = this.ScomTag;
				
				// Bore is checked first, and a bad bore returns before the temperature pair is
				// checked or recoloured. The Info colour flags a bad pair, and Window restores a
				// good one.
				if(NumBoreMax.Value < NumBoreMin.Value)
				{
					NumBoreMax.BackColor = NumBoreMin.BackColor = System.Drawing.SystemColors.Info;
					return null;
				}
				else
				{
					NumBoreMax.BackColor = NumBoreMin.BackColor = System.Drawing.SystemColors.Window;
					info.MaxBore = (double) NumBoreMax.Value;
					info.MinBore = (double) NumBoreMin.Value;
				}

				if(NumTempMax.Value < NumTempMin.Value)
				{
					NumTempMax.BackColor = NumTempMin.BackColor = System.Drawing.SystemColors.Info;
					return null;
				}
				else
				{
					NumTempMax.BackColor = NumTempMin.BackColor = System.Drawing.SystemColors.Window;
					info.MaxTemp = (double) NumTempMax.Value;
					info.MinTemp = (double) NumTempMin.Value;
				}

				return info;
			}
		}

		#endregion

		#region 构件初始化

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Equal minimum and maximum widths fix the form's width at 465, while its height can range
		/// from 200 to 1024. The auto-scrolling panel fills the group box, so a long list of rows
		/// scrolls.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_panelMain = new System.Windows.Forms.Panel();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_cMDTextList = new Pelretec.SpecTransaction.UI.ControlMDTextList();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.m_panelMain);
			this.groupBox2.Location = new System.Drawing.Point(12, 93);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(433, 254);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "保温元件";
			// 
			// m_panelMain
			// 
			this.m_panelMain.AutoScroll = true;
			this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panelMain.Location = new System.Drawing.Point(3, 17);
			this.m_panelMain.Name = "m_panelMain";
			this.m_panelMain.Size = new System.Drawing.Size(427, 234);
			this.m_panelMain.TabIndex = 0;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOK.Location = new System.Drawing.Point(289, 353);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 5;
			this.m_btnOK.Text = "确定(&O)";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(370, 353);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 5;
			this.m_btnCancel.Text = "取消(&C)";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			// 
			// m_cMDTextList
			// 
			this.m_cMDTextList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cMDTextList.Location = new System.Drawing.Point(15, 23);
			this.m_cMDTextList.Name = "m_cMDTextList";
			this.m_cMDTextList.SelectedDText = null;
			this.m_cMDTextList.SelectedMText = null;
			this.m_cMDTextList.Size = new System.Drawing.Size(433, 51);
			this.m_cMDTextList.TabIndex = 6;
			// 
			// FormAddINSUToSPEC
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(457, 388);
			this.Controls.Add(this.m_cMDTextList);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.groupBox2);
			this.MaximumSize = new System.Drawing.Size(465, 1024);
			this.MinimumSize = new System.Drawing.Size(465, 200);
			this.Name = "FormAddINSUToSPEC";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "添加保温元件到等级";
			this.Load += new System.EventHandler(this.FormAddINSUToSPEC_Load);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox2;
		private Panel m_panelMain;
		private Button m_btnOK;
		private Button m_btnCancel;
		private ControlMDTextList m_cMDTextList;

		#endregion
	}
}
