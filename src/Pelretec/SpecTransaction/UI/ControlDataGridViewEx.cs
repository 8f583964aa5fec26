/*
 * Extends a data grid so that formatting, parsing, validating and setting a cell from text all go
 * through a parser chosen by the cell's ValueType. A type with no registered parser is left to the
 * grid's own handling. It also draws 1-based row numbers in the row headers and forwards
 * visibility changes of both scroll bars through one event. Subscribers can take over cell
 * selection-state changes before the base handling runs. The handlers catch their exceptions and
 * report them through ApplicationService, so a failing parser never escapes into the grid's event
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.SpecTransaction.EditService;
using Pelretec.SpecTransaction.ValueTypes;

namespace Pelretec.SpecTransaction.UI
{
    public class ControlDataGridViewEx : SimpleDataGridView
    {
        /// <summary>
        /// On by default; RowPostPaint draws nothing while this is false.
        /// </summary>
        private bool m_bDrawRowIndex = true;

        public Color BackColorOfModifiedCell
        {
            get { return m_colorModified; }
            set { m_colorModified = value; }
        }
        private Color m_colorModified = Color.LightSkyBlue;
        /// <summary>
        /// Within this class it is true only while MoveRowsAhead runs; it is public so outside code
        /// can read or set it.
        /// </summary>
        private bool m_bIsFillingData = false;
        public bool FillingData
        {
            get { return m_bIsFillingData; }
            set { m_bIsFillingData = value; }
        }
        public bool DrawRowIndex
        {
            get { return m_bDrawRowIndex; }
            set { m_bDrawRowIndex = value; }
        }

        private EditServiceBase m_editService;
        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public EditServiceBase EditService
        {
            get { return m_editService; }
            set { m_editService = value; }
        }

        /// <summary>
        /// The handlers are attached once, here; the scroll bars are the grid's own protected
        /// scroll bar controls.
        /// </summary>
        public ControlDataGridViewEx()
            : base()
        {
            this.CellValidating += new DataGridViewCellValidatingEventHandler(ControlDataGridViewEx_CellValidating);
            this.CellParsing += new DataGridViewCellParsingEventHandler(ControlDataGridViewEx_CellParsing);
            this.CellFormatting += new DataGridViewCellFormattingEventHandler(ControlDataGridViewEx_CellFormatting);
            this.RowPostPaint += new DataGridViewRowPostPaintEventHandler(ControlDataGridViewEx_RowPostPaint);
            this.RowContextMenuStripNeeded += new DataGridViewRowContextMenuStripNeededEventHandler(ControlDataGridViewEx_RowContextMenuStripNeeded);
            this.VerticalScrollBar.VisibleChanged += new EventHandler(VerticalScrollBar_VisibleChanged);
            this.HorizontalScrollBar.VisibleChanged += new EventHandler(HorizontalScrollBar_VisibleChanged);
        }

        //Set the displayed value of the cell.
        void ControlDataGridViewEx_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Header cells have negative indexes, and the placeholder new row has no value to
                // format, so both keep the grid's default formatting.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewRow row = Rows[e.RowIndex];
                    if (!row.IsNewRow)
                    {
                        DataGridViewCell cell = row.Cells[e.ColumnIndex];
                        // A null parser means no special handling, and the grid formats the value
                        // itself.
                        ITypePraser praser = ITypePraserManager.Instance.GetPraser(cell.ValueType);
                        if (praser != null)
                        {
                            e.Value = praser.FormattingTo(e.Value, cell);
                            // Setting FormattingApplied stops the grid from applying its own
                            // formatting on top of the parser's result.
                            e.FormattingApplied = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, e.Value keeps whatever it held at that point, and the grid
                // carries on with default formatting.
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //Get the parsed value of a cell.
        void ControlDataGridViewEx_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewRow row = Rows[e.RowIndex];
                    if (!row.IsNewRow)
                    {
                        DataGridViewCell cell = row.Cells[e.ColumnIndex];
                        ITypePraser praser = ITypePraserManager.Instance.GetPraser(cell.ValueType);
                        if (praser != null)
                        {
                            e.Value = praser.ParsingFrom(e.Value, cell);
                            // ParsingApplied makes the grid take e.Value as the final typed value
                            // instead of converting the text itself.
                            e.ParsingApplied = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
        //check the value entered by other from the cell
        void ControlDataGridViewEx_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewRow row = Rows[e.RowIndex];
                    if (!row.IsNewRow)
                    {
                        DataGridViewCell cell = row.Cells[e.ColumnIndex];
                        ITypePraser praser = ITypePraserManager.Instance.GetPraser(cell.ValueType);
                        if (praser != null)
                        {
                            string strMessage = string.Empty;
                            // A formatted value that is not a string reaches the parser as null.
                            if (praser.IsInputValid(e.FormattedValue as string, cell, out strMessage))
                            {
                                // Valid input clears both the row and the cell error. Invalid
                                // input only sets the row error, and e.Cancel is never set, so the
                                // user can still leave the cell.
                                cell.OwningRow.ErrorText = string.Empty;
                                cell.ErrorText = string.Empty;
                            }
                            else
                            {
                                cell.OwningRow.ErrorText = strMessage;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        void ControlDataGridViewEx_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                if (!DrawRowIndex)
                {
                    return;
                }
                // With AllowUserToAddRows on, the last row is the placeholder and gets no number.
                // For example, 5 data rows plus the placeholder make indexes 0 to 4 show "1" to
                // "5", and index 5 shows nothing.
                if (!AllowUserToAddRows
                    || (AllowUserToAddRows && e.RowIndex < Rows.Count - 1))
                {
                    // Trimming 4 pixels keeps the right-aligned number off the header's right
                    // edge.
                    Rectangle rectHeader = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, RowHeadersWidth - 4, e.RowBounds.Height);
                    TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), RowHeadersDefaultCellStyle.Font, rectHeader, RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        void ControlDataGridViewEx_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
        }

        /// <summary>
        /// Both scroll bars raise this one event with the scroll bar as sender; subscribers can
        /// tell them apart by sender or through IsHorizontalScrollBarVisible and
        /// IsVerticalScrollBarVisible.
        /// </summary>
        private event EventHandler m_eScrollBarVisibleChanged;
        public event EventHandler ScrollBarVisibleChanged
        {
            add { m_eScrollBarVisibleChanged += value; }
            remove { m_eScrollBarVisibleChanged -= value; }
        }

        public bool IsHorizontalScrollBarVisible
        {
            get { return HorizontalScrollBar.Visible; }
        }
        public bool IsVerticalScrollBarVisible
        {
            get { return VerticalScrollBar.Visible; }
        }
        void HorizontalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_eScrollBarVisibleChanged != null)
                {
                    m_eScrollBarVisibleChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        void VerticalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_eScrollBarVisibleChanged != null)
                {
                    m_eScrollBarVisibleChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Moves the given rows to the top in list order, so rows[i] ends up at index i. For
        /// example, [r7, r3] puts r7 at 0 and then r3 at 1. A row not in the grid is skipped but
        /// still uses up its index, so the next row lands one slot lower.
        /// </summary>
        public void MoveRowsAhead(List<DataGridViewRow> rows)
        {
            FillingData = true;
            for (int i = 0; i < rows.Count; i++)
            {
                DataGridViewRow row = rows[i];
                if (Rows.Contains(row))
                {
                    // The tag is captured before removal and put back after insertion, so the row
                    // keeps its tag across the move.
                    object tag = row.Tag;
                    Rows.Remove(row);
                    Rows.Insert(i, row);
                    row.Tag = tag;
                }
            }
            FillingData = false;
        }

        /// <summary>
        /// Sets a cell from text in this order: raw string for an untyped cell, then the registered
        /// parser, then the type's TypeConverter, and last the raw string.
        /// </summary>
        /// <summary>
        /// The cells' value type picks their parser. Mono's cells do not take it from their
        /// column as .NET's do, so the column's template carries it.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // Copied only when both the template and the column's ValueType exist; otherwise the
            // column is added unchanged.
            if (e.Column.CellTemplate != null && e.Column.ValueType != null)
            {
                e.Column.CellTemplate.ValueType = e.Column.ValueType;
            }
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Invalid text leaves cell.Value unchanged and only sets the row error. If a TypeConverter
        /// cannot convert the text, the exception is logged and the value is kept. For example, an
        /// int cell with no parser gets 12 from "12", while "abc" throws, is logged, and leaves the
        /// old value in place.
        /// </summary>
        protected override void OnSetCellValue(DataGridViewCell cell, string strValue)
        {
            try
            {
                if (cell.ValueType == null)
                {
                    cell.Value = strValue;
                }
                else
                {
                    ITypePraser praser = ITypePraserManager.Instance.GetPraser(cell.ValueType);
                    if (praser != null)
                    {
                        string strMessage = null;
                        if (praser.IsInputValid(strValue, cell, out strMessage))
                        {
                            cell.OwningRow.ErrorText = string.Empty;
                            cell.Value = praser.ParsingFrom(strValue, cell);
                        }
                        else
                        {
                            cell.OwningRow.ErrorText = strMessage;
                        }
                    }
                    else
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(cell.ValueType);
                        if (converter != null)
                        {
                            cell.Value = converter.ConvertFromString(strValue);
                        }
                        else
                        {
                            cell.Value = strValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// A subscriber sets bWorked to true to take over the change and skip the base handling.
        /// </summary>
        public delegate void dOnCellSelectionStateChanged(DataGridViewCell cell, ref bool bWorked);
        public event dOnCellSelectionStateChanged CellSelectionStateChanged
        {
            add { m_eCellSelectionStateChanged += value; }
            remove { m_eCellSelectionStateChanged -= value; }
        }

        private event dOnCellSelectionStateChanged m_eCellSelectionStateChanged;
        protected override void OnCellSelectionStateChanged(DataGridViewCell cell)
        {
            try
            {
                // All subscribers share this one variable through ref and run in turn, so a later
                // subscriber can set it back to false.
                bool bWorked = false;
                if (m_eCellSelectionStateChanged != null)
                {
                    m_eCellSelectionStateChanged(cell, ref bWorked);
                }
                if (bWorked)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            // Reached when no subscriber claims the change, and also after a subscriber throws.
            base.OnCellSelectionStateChanged(cell);
        }

    }
}
