/*
 * Loads the first worksheet of an Excel workbook through OLE DB and turns a chosen row into text
 * for expression evaluation. The constructor first reads the sheet into a DataSet. It then finds
 * the header cell that matches the index name, works out where numeric data starts and collects a
 * bracketed name for each column. Last, it builds bracketed letter ids such as [A] or [AB].
 * GetExpressValue and GetColumnsIndex both depend on these two lists, so they only give results
 * after construction has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Pelretec.Plugin.Checker2D3D
{
    public class ExcelData
    {
        /// <summary>
        /// Filled by ReadTable; the sheet is stored as the table "table1".
        /// </summary>
        private DataSet m_dataset;
        private DataTable m_table;
        private string m_title;
        private int m_startRow;
        private List<string> m_columnNames = new List<string>();
        private List<string> m_columnIds = new List<string>();

        /// <summary>
        /// ReadTable must run before ReadColumns, which reads m_dataset. indexName is compared with
        /// cells after they are bracketed, uppercased and stripped of whitespace, so it must
        /// already be in that form.
        /// </summary>
        public ExcelData(string filename, string indexName)
        {
            ReadTable(filename);
            ReadColumns(indexName);
            // Letter ids are made for every column, even those whose header name was dropped.
            // Example: i = 0 gives [A]; i = 27 gives 'A' + 1 = B, prefixed by 'A' - 1 + 1 = A, so
            // [AB].
            for (int i = 0; i < m_table.Columns.Count; i++)
            {
                string identify = "" + (char)('A' + i % 26);
                if (i >= 26)
                {
                    identify = ((char)('A' - 1 + i / 26)) + identify;
                }
                identify = '[' + identify + ']';
                m_columnIds.Add(identify);
            }
        }

        /// <summary>
        /// Cells are scanned row by row, left to right, and the first match wins, so a duplicate
        /// index cell further on is ignored.
        /// </summary>
        private void ReadColumns(string indexName)
        {
            m_table = m_dataset.Tables[0];
            // With HDR=Yes the sheet's first row becomes the DataTable column names, so the title
            // is the first column's header with whitespace removed, and data rows start from the
            // row after it.
            m_title = m_table.Columns[0].ToString().Replace("\n", "").Replace(" ", "").Replace("    ", "");
            for (int i = 0; i < m_table.Rows.Count; i++)
            {
                for (int j = 0; j < m_table.Columns.Count; j++)
                {
                    string cell = string.Format("[{0}]", m_table.Rows[i].ItemArray[j].ToString());
                    cell = cell.ToUpper().Trim().Replace("\n", "").Replace(" ", "").Replace("    ", "");
                    if (cell == indexName)
                    {
                        // The first row below the index cell whose value in the same column parses
                        // as an int marks where data begins.
                        for (int n = i + 1; n < m_table.Rows.Count; n++)
                        {
                            string temp = m_table.Rows[n].ItemArray[j].ToString().Trim();
                            int val;
                            if (temp != "" && int.TryParse(temp, out val))
                            {
                                m_startRow = n;
                                break;
                            }
                        }

                        // Header text can span several rows. For each column, this walks up from
                        // the row just above the data toward the index row, takes the first
                        // non-blank cell and falls back to the index row itself. Example: index at
                        // row 2, data at row 5: rows 4 and 3 are tried, then row 2.
                        for (int k = 0; k < m_table.Columns.Count; k++)
                        {
                            int n = m_startRow - 1;
                            while (n > i && m_table.Rows[n].ItemArray[k].ToString().Trim().Length == 0)
                            {
                                n--;
                            }
                            string val = m_table.Rows[n].ItemArray[k].ToString().ToUpper().Trim();
                            val = val.Replace("\n", "").Replace(" ", "").Replace("    ", "");
                            m_columnNames.Add(string.Format("[{0}]", val));
                        }

                        // Only trailing empty names are dropped, so positions in m_columnNames
                        // still line up with DataTable column positions.
                        for (int n = m_columnNames.Count - 1; n >= 0 && m_columnNames[n] == "[]"; n--)
                        {
                            m_columnNames.RemoveAt(n);
                        }
                        return;
                    }
                }
            }
            throw new Exception(string.Format("找不到索引所在的列{0}", indexName));
        }

        private void ReadTable(string filename)
        {
            // HDR=Yes treats the first row as column names, and IMEX=1 reads mixed-type columns as
            // text.
            string constr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
            OleDbConnection conn = new OleDbConnection(constr);
            conn.Open();
            try
            {
                // Only the first row of the schema is used, and TABLE_NAME is looked up by column
                // name rather than by position.
                DataTable schemaTable = conn.GetSchema("tables");
                if (schemaTable.Rows.Count < 1 || schemaTable.Rows[0].ItemArray.Length < 1)
                {
                    return;
                }
                string sheetName = null;
                int i;
                for (i = 0; i < schemaTable.Columns.Count; i++)
                {
                    if (schemaTable.Columns[i].ColumnName == "TABLE_NAME")
                    {
                        sheetName = schemaTable.Rows[0].ItemArray[i].ToString();
                        break;
                    }
                }

                string sql = string.Format("select * from [{0}]", sheetName);
                // The adapter opens its own connection from the same connection string.
                OleDbDataAdapter myCommand = new OleDbDataAdapter(sql, constr);
                m_dataset = new DataSet();
                myCommand.Fill(m_dataset, "table1");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }

        public int StartRow
        {
            get
            {
                return m_startRow;
            }
        }

        /// <summary>
        /// -1 means no table was loaded; otherwise the count includes the header rows above
        /// StartRow.
        /// </summary>
        public int Count 
        {
            get
            {
                if (m_table == null)
                {
                    return -1;
                }
                return m_table.Rows.Count;
            }
        }

        public string Title
        {
            get
            {
                return m_title;
            }
        }

        public DataSet Data
        {
            get
            {
                return m_dataset;
            }
        }

        /// <summary>
        /// index is a DataTable row number, valid from StartRow up to Count - 1. All whitespace is
        /// removed from the expression, header names are replaced first and letter ids second, each
        /// by the cell's text. Example: if column 0 is named [LEN] and holds 300, "[LEN] * 2"
        /// becomes "300*2", and so does "[A]*2".
        /// </summary>
        public string GetExpressValue(string excel, int index)
        {
            if (index < m_startRow || index >= this.Count)
            {
                throw new Exception(string.Format("数据共{0}行, 第{1}行数据不存在. ", this.Count, index)); 
            }
            string expression = excel.Replace("\n", "").Replace(" ", "").Replace("    ", "");
            DataRow row = m_table.Rows[index];
            for (int i = 0; i < m_columnNames.Count && i < row.ItemArray.Length; i ++)
            {
                expression = expression.Replace(m_columnNames[i], row.ItemArray[i].ToString());
            }
            for (int i = 0; i < m_columnIds.Count && i < row.ItemArray.Length; i++)
            {
                expression = expression.Replace(m_columnIds[i], row.ItemArray[i].ToString());
            }
            return expression;
        }

        /// <summary>
        /// Returns the positions of columns referenced in excelCol by name or by letter id, each
        /// position listed once. Name matches come first, in column order, followed by id matches
        /// not already listed. Matching is a plain substring test.
        /// </summary>
        public List<int> GetColumnsIndex(string excelCol)
        {
            List<int> index = new List<int>();
            for (int i = 0; i < m_columnNames.Count; i++)
            {
                string col = m_columnNames[i];
                if (excelCol.Contains(col) && index.IndexOf(i) < 0)
                {
                     index.Add(i);
                }
            }
            for (int i = 0; i < m_columnIds.Count; i ++)
            {
                string col = m_columnIds[i];
                if (excelCol.Contains(col) && index.IndexOf(i) < 0)
                {
                    index.Add(i);
                }
            }
            return index;
        }

        public void SavetoExcel(string Path)
        {
            //连接字符串
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties=Excel 8.0;";

            OleDbConnection connection = new OleDbConnection(strConn);

            connection.Open();
            OleDbCommand cmd = new OleDbCommand();

            cmd.Connection = connection;
            connection.Close();
        }
    }
}
