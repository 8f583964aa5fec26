/*
 * Each sheet becomes a list of rows of cell values held in memory, and each opened workbook is
 * kept in a list until Close.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ExcelDataReader;

// Stand-in for Excel's COM interop: the open workbooks. Open reads every sheet's cell values
// from the file (.xls or .xlsx) through ExcelDataReader; OpenXML reads an XML spreadsheet's
// (SpreadsheetML) cell values.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> m_books = new List<Workbook>();

        /// <summary>
        /// Only Filename is used; every other argument, such as ReadOnly or Password, is ignored
        /// here, whereas Excel applies them when opening.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
            object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
            object Delimiter, object Editable, object Notify, object Converter, object AddToMru,
            object Local, object CorruptLoad)
        {
            Workbook book = new Workbook();
            using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = reader.GetValue(i);
                        }
                        rows.Add(values);
                    }
                    book.Worksheets.Add(new Worksheet(rows));
                }
                while (reader.NextResult());
            }
            m_books.Add(book);
            return book;
        }

        /// <summary>
        /// Stylesheets and LoadOption are ignored in this stub.
        /// </summary>
        public Workbook OpenXML(string Filename, object Stylesheets, object LoadOption)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlDocument doc = new XmlDocument();
            doc.Load(Filename);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", ss);
            Workbook book = new Workbook();
            foreach (XmlElement sheet in doc.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                List<object[]> rows = new List<object[]>();
                foreach (XmlElement row in sheet.SelectNodes("ss:Table/ss:Row", ns))
                {
                    // A cell's ss:Index (1-based) skips the empty cells before it.
                    List<object> values = new List<object>();
                    foreach (XmlElement cell in row.SelectNodes("ss:Cell", ns))
                    {
                        string index = cell.GetAttribute("Index", ss);
                        while (index.Length > 0 && values.Count < int.Parse(index) - 1)
                        {
                            values.Add(null);
                        }
                        XmlNode data = cell.SelectSingleNode("ss:Data", ns);
                        values.Add(data == null ? null : data.InnerText);
                    }
                    rows.Add(values.ToArray());
                }
                book.Worksheets.Add(new Worksheet(rows));
            }
            m_books.Add(book);
            return book;
        }

        /// <summary>
        /// Only forgets the workbooks kept here, as no Excel process holds them.
        /// </summary>
        public void Close()
        {
            m_books.Clear();
        }
    }
}
