/*
 * Cuts the worksheets of a workbook into page-sized tables for drawing. A worksheet shorter than
 * the allowed height is passed on whole. Otherwise its visible rows are summed after the header
 * rows that come before FristInsertedRowIndex, and a cloned table trimmed to a row range is
 * emitted each time the sum would exceed the limit. The header height is counted again at the
 * start of every piece.
 */
using System;
using System.Collections.Generic;
using Pelretec.Excel;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 分割一个Worksheet到多个符合尺寸要求的对象
    /// </summary>
    class TableSpliter
    {
        /// <summary>
        /// 以工作簿为单位进行分割
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="dAllowedHeight"></param>
        /// <returns></returns>
        public List<Pelretec.Draft.DraftCommon.Table> Splite(Workbook workbook, double dAllowedHeight)
        {
            List<Pelretec.Draft.DraftCommon.Table> realTableList = new List<Pelretec.Draft.DraftCommon.Table>();
            // Pieces of all worksheets go into one list in sheet order, and each piece becomes one
            // page frame in OutputToCad.
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                this.Splite(realTableList, dAllowedHeight, sheet.Table);
            }
            return realTableList;
        }

        /// <summary>
        /// 将给定的表格拆分成指定高度的表格
        /// </summary>
        /// <param name="tableList"></param>
        /// <param name="dbHeightAllowed"></param>
        /// <param name="excelTable"></param>
        private void Splite(List<Pelretec.Draft.DraftCommon.Table> tableList, double dbHeightAllowed, Pelretec.Excel.Table excelTable)
        {
            //实际表格高度要小，就不用分割了
            if (excelTable.Height < dbHeightAllowed)
            {
                tableList.Add(new Pelretec.Draft.DraftCommon.Table(excelTable));
                return;
            }

            int nStartIndex = (int)excelTable.FristInsertedRowIndex;
            LinkedListNode<Pelretec.Excel.Row> rowNodeTraverser = excelTable.Rows.First;
            double dTempTableHeight = 0;
            int iTemp;
            //跳过标题（标题必须使用解析出来而并非首次插入区域的）
            for (iTemp = 1; iTemp < nStartIndex; iTemp++)
            {
                if (!rowNodeTraverser.Value.Hidden)
                {
                    dTempTableHeight += rowNodeTraverser.Value.Height;
                }
                rowNodeTraverser = rowNodeTraverser.Next;
            }

            double dStoreHeight = dTempTableHeight;
            int nTableStartIndex = nStartIndex;
            int nTableEndIndex = 0;
            while (rowNodeTraverser != null)
            {
                // Hidden rows are skipped unless they are the last row, which must still close the
                // final piece.
                if (rowNodeTraverser.Value.Hidden && rowNodeTraverser.Next != null)
                {
                    rowNodeTraverser = rowNodeTraverser.Next;
                    continue;
                }

                dTempTableHeight += rowNodeTraverser.Value.Hidden ? 0 : rowNodeTraverser.Value.Height;

                if (dTempTableHeight > dbHeightAllowed || rowNodeTraverser.Next == null)
                {
                    // On overflow the piece ends at the previous row, so the overflowing row opens
                    // the next piece; at the last row without overflow, that row closes the piece.
                    nTableEndIndex = dTempTableHeight > dbHeightAllowed ? (int)rowNodeTraverser.Previous.Value.Index : (int)rowNodeTraverser.Value.Index;

                    Pelretec.Excel.Table sheetRealTable = excelTable.Clone();
                    sheetRealTable.Trim(nTableStartIndex, nTableEndIndex);

                    tableList.Add(new Pelretec.Draft.DraftCommon.Table(sheetRealTable));

                    // The next budget is the header plus the row that overflowed: with header 10,
                    // limit 50 and rows of 15, the sums run 25, 40, 55, then restart at 10 + 15 =
                    // 25.
                    dTempTableHeight = dStoreHeight + rowNodeTraverser.Value.Height;
                    nTableStartIndex = nTableEndIndex + 1;

                    // When the last row itself overflowed, it was left out of the piece just cut,
                    // so it is emitted alone as the final piece.
                    if (rowNodeTraverser.Next == null && nTableEndIndex < (int)rowNodeTraverser.Value.Index)
                    {
                        Pelretec.Excel.Table lastRealTable = excelTable.Clone();
                        lastRealTable.Trim(nTableStartIndex, (int)rowNodeTraverser.Value.Index);
                        tableList.Add(new Pelretec.Draft.DraftCommon.Table(lastRealTable));
                    }
                }

                rowNodeTraverser = rowNodeTraverser.Next;
            }
        }
    }
}
