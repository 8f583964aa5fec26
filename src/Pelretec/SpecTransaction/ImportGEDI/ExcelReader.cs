/*
 * Reads the first worksheet of an Excel workbook into a list of rows keyed by column header. Read
 * drives Excel through COM: it finds the header row by the text in column A, counts header columns
 * until the first blank, makes the header names unique, then reads data rows until column A is
 * blank. Each row becomes a RowData dictionary tagged with its sheet row number, available through
 * Datas after Read returns true.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace Pelretec.SpecTransaction.ImportGEDI
{
    public class ExcelReader
    {
        /// <summary>
        /// 读文件
        /// </summary>
        public bool Read(string strFileName)
        {
            // Previous results are dropped first, so a failed Read leaves Datas empty.
            m_Datas.Clear();

            try
            {
                Microsoft.Office.Interop.Excel.Application m_objExcel = new ApplicationClass();

                m_objExcel.Visible = false;
                m_objExcel.UserControl = false;

                Workbooks worksheets;
                Workbook workbook;

                worksheets = m_objExcel.Workbooks;
                object mv = Missing.Value;
                // The third argument opens the workbook read-only; the Missing values leave the
                // other options at their defaults.
                workbook = worksheets.Open(strFileName, mv, true, mv, mv, mv, mv, mv, mv, mv, mv, mv, mv, mv, mv);
                if (workbook.Worksheets.Count ==0)
                {
                    m_strErrorMessage = "Excel中没有任何的数据";
                    return false;
                }

                // Excel worksheet indexes are 1-based, so this is the first sheet.
                Worksheet tmp = workbook.Worksheets[1] as Worksheet;
                Range xlRange = tmp.Cells;

                int nRow = 0;
                if (!FindRow(xlRange, out nRow))
                {
                    return false;
                }
                
                int ncol = 1;
                if (!FindColumn(xlRange, nRow, out ncol))
                {
                    return false;
                }

                List<string> clomunNameList =  GetColumnList(xlRange, nRow, ncol);


                // Data starts on the row after the header, and the column count limits how many
                // cells of each row are read.
                List<RowData> listData = ReadData(xlRange, nRow + 1, ncol, clomunNameList);

                m_Datas = listData;

                worksheets.Close();

            }

            catch (Exception)
            {
                // Any COM or Excel error makes Read return false without setting an error message.
                return false;
            }

            return true;




        }

        private bool FindRow(Range range, out int nRow)
        {
            // Scans column A from row 1 for the trimmed header text; the matching row number is
            // returned through nRow.
            nRow = 1;
            int MaxRow = int.MaxValue;
            while (nRow < MaxRow)
            {
                Range a = range[nRow, 1] as Range;
                string v = a.Text as string;
                if (v != null)
                {
                    v = v.Trim();
                    if ("设计人姓名" == v)
                    {
                        break;
                    }
                    nRow++;
                }
            }

            if (nRow == MaxRow)
            {
                m_strErrorMessage = "Excel中找不到第一列以'设计人姓名'开始的行";
                return false;
            }

            return true;
        }
        private bool FindColumn(Range range, int nRow, out int nCol)
        {
            int nMaxColumn = 256;
            nCol = 1;
            while (nCol < nMaxColumn)
            {
                string str = GetText(nRow, nCol, range);
                // Stops at the first blank header cell and steps back one, so nCol is the last
                // filled column; headers in A to D with E blank give 4.
                if (str == "")
                {
                    nCol--;
                    break;
                }

                nCol++;
            }

            // Reached only when columns 1 to 255 are all filled, so at most 254 header columns are
            // accepted.
            if (nCol == nMaxColumn)
            {
                m_strErrorMessage = string.Format("Excel列超过{0}列,请检查是否正确", nMaxColumn);
                return false;
            }

            return true;
        }


        private List<RowData> ReadData(Range range, int nStartRow, int nColCount, List<string> clomunNameList)
        {
            int MaxRow = int.MaxValue;
            List<RowData> ret = new List<RowData>();
            for (int i = nStartRow; i < MaxRow; i++)
            {
                RowData columnDic = new RowData();
                columnDic.Row = i;
                for (int j = 1; j <= nColCount; j++)
                {
                    string cell = GetText(i, j, range);

                    // A blank first cell ends the data, so rows below a gap in column A are not
                    // read.
                    if (j == 1 && cell == "")
                    {
                        return ret;
                    }

                    string key = clomunNameList[j - 1];
                    // Columns with a blank header are read but not stored.
                    if (key != "")
                    {
                        columnDic.Add(key, cell);
                    }

                }
                ret.Add(columnDic);
            }

            return ret;


        }

        private List<string> GetColumnList(Range range, int nRow, int nCol)
        {
            //读到一行
            List<string> clomunNameList = new List<string>();
            Dictionary<string, int> tmp = new Dictionary<string, int>();
            for (int j = 1; j <= nCol; j++)
            {
                string a = GetText(nRow, j, range);
                // Blank headers are kept as empty placeholders so that list index j - 1 still
                // matches column j in ReadData.
                if (a == "")
                {
                    clomunNameList.Add(a);
                }
                else if (!tmp.ContainsKey(a))
                {
                    tmp.Add(a, j);
                    clomunNameList.Add(a);
                }
                else
                {
                    // A repeated header gets the first free numeric suffix: three "Name" columns
                    // become "Name", "Name1" and "Name2".
                    int nRepeat = 1;
                    string newkey = a + nRepeat;
                    while (tmp.ContainsKey(newkey))
                    {
                        newkey = a + (++nRepeat);
                    }
                    tmp.Add(newkey, j);
                    clomunNameList.Add(newkey);
                }
            }

            return clomunNameList;
        }


        string GetText(int nRow, int nCol, Range range)
        {
            Range a = range[nRow, nCol] as Range;
            // Text gives the cell's displayed text rather than its raw value; a non-string result
            // is treated as blank.
            string v = a.Text as string;
            if (v == null)
            {
                return "";
            }
            return v.Trim();
        }

        public List<RowData> Datas
        {
            get { return m_Datas; }
        }

        private string m_strErrorMessage = "";
        private List<RowData> m_Datas = new List<RowData>();
    }

    /// <summary>
    /// Maps each unique header name to the trimmed cell text of one row; Row is the worksheet row
    /// it came from.
    /// </summary>
    public class RowData : Dictionary<string, string>
    {
        public  int Row
        {
            get
            {
                return m_nRow;
            }
            set
            {
                m_nRow = value;
            }
        }
        private int m_nRow;
    }
}
