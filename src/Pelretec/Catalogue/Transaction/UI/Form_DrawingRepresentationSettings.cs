/*
 * A settings window that edits the list of drawing representations in a grid and loads and saves
 * it through DrawingRepresentationConfigurationExchanger. The base Form_PersistentSettings drives
 * new, open and save, and gets the exchanger from the PersistenceExchanger property. AfterNew and
 * AfterOpen rebind the grid to whatever configuration the exchanger now holds, because starting
 * afresh or reading replaces that object. The nested DrawingRepresentationExchanger defines the
 * seven grid columns and converts between a grid row and a DrawingRepresentation, addressing cells
 * by column index. Edits only mark the form as changed; the grid's rows are copied back to the
 * model when saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Forms;

namespace Pelretec.Catalogue.Transaction.UI
{
	public partial class Form_DrawingRepresentationSettings : Form_PersistentSettings
	{
		#region attributes

		/// <summary>
		/// This exchanger owns the configuration shown in the grid. DrawingRepresentationDictionary
		/// reads its current configuration on every access, so the grid always follows the
		/// exchanger's latest object.
		/// </summary>
		private DrawingRepresentationConfigurationExchanger DrawingRepresentationConfigurationExchanger;

		#endregion

		public Form_DrawingRepresentationSettings(DrawingRepresentationConfiguration theDrawingRepresentationConfig)
		{
			InitializeComponent();
			this.DrawingRepresentationConfigurationExchanger = new DrawingRepresentationConfigurationExchanger(theDrawingRepresentationConfig);
			// This must run after the exchanger exists, because filling the grid reads the
			// exchanger's configuration.
			Initialize_DGV_DrawingRepresentation();
		}

		private void Initialize_DGV_DrawingRepresentation()
		{
			try
			{
				DGV_DrawingRepresentation.RowHeadersWidth = 30;

				// The row exchanger has to be set before SetColumns, which takes its column list.
				DGV_DrawingRepresentation.Exchanger = new DrawingRepresentationExchanger();
				DGV_DrawingRepresentation.DynamicDefaultTag = new DrawingRepresentation("", "", 0, 0, Obstruction.eHard, true, false);
				DGV_DrawingRepresentation.SetColumns((DGV_DrawingRepresentation.Exchanger as DrawingRepresentationExchanger).Columns);

				Fill_DGV_DrawingRepresentation();

				// The handler is attached after the first fill, so any CellValueChanged raised
				// while the initial rows load does not mark the form as changed.
				DGV_DrawingRepresentation.CellValueChanged += new DataGridViewCellEventHandler(DGV_DrawingRepresentation_CellValueChanged);
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		private void Fill_DGV_DrawingRepresentation()
		{
			try
			{
				// The grid has to be rebound whenever the exchanger's configuration object is
				// replaced, as in AfterNew or after a read. Otherwise it would keep showing the
				// old list.
				DGV_DrawingRepresentation.Model = DrawingRepresentationDictionary.DrawingRepresentationList;
				DGV_DrawingRepresentation.UpdateView();
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		private void DGV_DrawingRepresentation_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Flags unsaved edits for the base form.
			this.IsContentChanged = true;
		}

		#region abstract implementation

		protected override void AfterNew()
		{
			// A new, empty configuration replaces the current one, and the grid is then rebound
			// through AfterOpen.
			this.DrawingRepresentationConfigurationExchanger.DrawingRepresentationConfig = new DrawingRepresentationConfiguration();
			AfterOpen();
		}

		protected override void AfterOpen()
		{
			Fill_DGV_DrawingRepresentation();
		}

		/// <summary>
		/// The grid commits by table: its rows go to the configuration before it is written.
		/// </summary>
		protected override void Save(string uri)
		{
			// Without this step, edits that exist only in the grid would not reach
			// DrawingRepresentationList, and Write would save the earlier entries.
			DGV_DrawingRepresentation.UpdateModel();
			base.Save(uri);
		}

		protected override PersistenceExchanger PersistenceExchanger
		{
			get { return this.DrawingRepresentationConfigurationExchanger; }
		}

		#endregion

		#region data symbol key dictionary exchanger

		private DrawingRepresentationConfiguration DrawingRepresentationDictionary
		{
			get
			{
				return this.DrawingRepresentationConfigurationExchanger.DrawingRepresentationConfig;
			}
		}

		/// <summary>
		/// Maps DrawingRepresentation objects to grid rows and back. The cell indexes it uses are 0
		/// for the name, 1 for the description, 2 and 3 for the lower and upper levels, 4 for the
		/// obstruction, and 5 and 6 for the flags. These indexes follow the order of the list built
		/// in Columns, so reordering that list changes the meaning of every index below.
		/// </summary>
		private class DrawingRepresentationExchanger : IDataGridViewRowExchanger
		{
			#region attributes

			/// <summary>
			/// Built on the first access to Columns and reused after that, so the column objects
			/// are created only once.
			/// </summary>
			private List<DataGridViewColumn> m_Columns;

			/// <summary>
			/// 名称
			/// </summary>
			private DataGridViewTextBoxColumn Column_Keyword;

			/// <summary>
			/// 描述
			/// </summary>
			private DataGridViewTextBoxColumn Column_Description;

			/// <summary>
			/// 最小图形级别
			/// </summary>
			private DataGridViewTextBoxColumn Column_LowerDrawingLevel;

			/// <summary>
			/// 最大图形级别
			/// </summary>
			private DataGridViewTextBoxColumn Column_UpperDrawingLevel;

			/// <summary>
			/// 空间占有特性
			/// </summary>
			private DataGridViewComboBoxColumn Column_Obstruction;

			/// <summary>
			/// 中心线标记
			/// </summary>
			private DataGridViewCheckBoxColumn Column_CentreLineFlag;

			/// <summary>
			/// 实体标记
			/// </summary>
			private DataGridViewCheckBoxColumn Column_TubeFlag;

			#endregion

			#region implement abstract data members

			public override List<DataGridViewColumn> Columns
			{
				get
				{
					if (m_Columns == null)
					{
						Column_Keyword = SimpleDataGridView.ColumnTag.NewTextBoxColumn();
						Column_Keyword.HeaderText = "名字";
						Column_Keyword.Name = "Column_Keyword";

						Column_Description = SimpleDataGridView.ColumnTag.NewTextBoxColumn();
						Column_Description.HeaderText = "描述";
						Column_Description.Name = "Column_Description";

						Column_LowerDrawingLevel = SimpleDataGridView.ColumnTag.NewTextBoxColumn();
						Column_LowerDrawingLevel.HeaderText = "最小图形级别";
						Column_LowerDrawingLevel.Name = "Column_LowerDrawingLevel";
						Column_LowerDrawingLevel.ValueType = typeof(Int32);
						Column_LowerDrawingLevel.CellTemplate.ValueType = typeof(Int32);

						Column_UpperDrawingLevel = SimpleDataGridView.ColumnTag.NewTextBoxColumn();
						Column_UpperDrawingLevel.HeaderText = "最大图形级别";
						Column_UpperDrawingLevel.Name = "Column_UpperDrawingLevel";
						Column_UpperDrawingLevel.ValueType = typeof(Int32);
						Column_UpperDrawingLevel.CellTemplate.ValueType = typeof(Int32);

						Column_Obstruction = SimpleDataGridView.ColumnTag.NewComboBoxColumn();
						Column_Obstruction.HeaderText = "空间占有特性";
						// These are the same three labels the configuration file uses. ItemToRow
						// and RowToItem map them to and from the Obstruction values.
						Column_Obstruction.Items.AddRange("不占有", "软占有", "硬占有");
						Column_Obstruction.Name = "Column_Obstruction";

						Column_CentreLineFlag = SimpleDataGridView.ColumnTag.NewCheckBoxColumn();
						Column_CentreLineFlag.HeaderText = "中心线标记";
						Column_CentreLineFlag.Name = "Column_CentreLineFlag";
						Column_CentreLineFlag.ValueType = typeof(Boolean);

						Column_TubeFlag = SimpleDataGridView.ColumnTag.NewCheckBoxColumn();
						Column_TubeFlag.HeaderText = "实体标记";
						Column_TubeFlag.Name = "Column_TubeFlag";
						Column_TubeFlag.ValueType = typeof(Boolean);

						m_Columns = new List<DataGridViewColumn>(new DataGridViewColumn[] 
							{ 
								Column_Keyword, Column_Description, Column_LowerDrawingLevel, Column_UpperDrawingLevel, Column_Obstruction, Column_CentreLineFlag, Column_TubeFlag
							}
						);
					}

					return m_Columns;
				}
			}

			public override void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
			{
				try
				{
					// Only the two level columns are converted. For example, typed text "12"
					// becomes the int 12, which RowToItem later unboxes. Non-numeric or empty
					// input throws, the error is reported, and ParsingApplied stays false.
					if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
					{
						e.Value = int.Parse(e.Value.ToString());
					}

					e.ParsingApplied = true;
				}
				catch (Exception ex)
				{
					ErrorManager.Error(ex);
				}
			}

			public override void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
			{
				try
				{
					// Levels are shown as text. A null value shows as unchecked in the two flag
					// columns and as empty text in every other column.
					if (e.Value != null)
					{
						if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
						{
							e.Value = e.Value.ToString();
						}
					}
					else
					{
						switch (e.ColumnIndex)
						{
							case 5:
							case 6:
								{
									e.Value = false;
									break;
								}

							default:
								{
									e.Value = string.Empty;
									break;
								}
						}
					}
					e.FormattingApplied = true;
				}
				catch (Exception ex)
				{
					ErrorManager.Error(ex);
				}
			}

			#endregion

			#region interface

			public override object NewItem()
			{
				return new DrawingRepresentation();
			}

			public override void ItemToRow(object data, DataGridViewRow row)
			{
				try
				{
					DrawingRepresentation drawingRepresentation = data as DrawingRepresentation;

					// Data of any other type leaves the row untouched.
					if (drawingRepresentation == null)
					{
						return;
					}

					row.Cells[0].Value = drawingRepresentation.Keyword;
					row.Cells[1].Value = drawingRepresentation.Description;
					row.Cells[2].Value = drawingRepresentation.LowerDrawingLevel;
					row.Cells[3].Value = drawingRepresentation.UpperDrawingLevel;
					// Anything other than None or eSoft shows as the third label, the same choice
					// Write makes when storing the value.
					if (drawingRepresentation.Obstruction == Obstruction.None)
					{
						row.Cells[4].Value = "不占有";
					}
					else if (drawingRepresentation.Obstruction == Obstruction.eSoft)
					{
						row.Cells[4].Value = "软占有";
					}
					else
					{
						row.Cells[4].Value = "硬占有";
					}
					row.Cells[5].Value = drawingRepresentation.CentreLineFlag;
					row.Cells[6].Value = drawingRepresentation.TubeFlag;

				}
				catch (Exception ex)
				{
					ErrorManager.Error(ex);
				}
			}

			public override void RowToItem(DataGridViewRow row, object data)
			{
				try
				{
					DrawingRepresentation drawingRepresentation = data as DrawingRepresentation;

					if (drawingRepresentation == null)
					{
						return;
					}

					// Empty cells get defaults: empty text for the name and description, -1 for
					// each level, None for the obstruction and false for both flags.
					if (row.Cells[0].Value != null)
					{
						drawingRepresentation.Keyword = row.Cells[0].Value as string;
					}
					else
					{
						drawingRepresentation.Keyword = "";
					}

					if (row.Cells[1].Value != null)
					{
						drawingRepresentation.Description = row.Cells[1].Value as string;
					}
					else
					{
						drawingRepresentation.Description = "";
					}

					if (row.Cells[2].Value != null)
					{
						// The cast needs a boxed int, which the Int32 column type and
						// OnCellParsing supply. Any other value throws here, so this field and the
						// fields after it keep their previous values.
						drawingRepresentation.LowerDrawingLevel = (int)row.Cells[2].Value;
					}
					else
					{
						drawingRepresentation.LowerDrawingLevel = -1;
					}

					if (row.Cells[3].Value != null)
					{
						drawingRepresentation.UpperDrawingLevel = (int)row.Cells[3].Value;
					}
					else
					{
						drawingRepresentation.UpperDrawingLevel = -1;
					}

					string obstruction = row.Cells[4].Value as string;
					if (obstruction != null)
					{
						// An unrecognised label becomes None, and so does an empty cell.
						if (obstruction == "软占有")
						{
							drawingRepresentation.Obstruction = Obstruction.eSoft;
						}
						else if (obstruction == "硬占有")
						{
							drawingRepresentation.Obstruction = Obstruction.eHard;
						}
						else
						{
							drawingRepresentation.Obstruction = Obstruction.None;
						}
					}
					else
					{
						drawingRepresentation.Obstruction = Obstruction.None;
					}

					if (row.Cells[5].Value != null)
					{
						drawingRepresentation.CentreLineFlag = (bool)row.Cells[5].Value;
					}
					else
					{
						drawingRepresentation.CentreLineFlag = false;
					}

					if (row.Cells[6].Value != null)
					{
						drawingRepresentation.TubeFlag = (bool)row.Cells[6].Value;
					}
					else
					{
						drawingRepresentation.TubeFlag = false;
					}
				}
				catch (Exception ex)
				{
					ErrorManager.Error(ex);
				}
			}

			#endregion
		}

		#endregion
	}
}
