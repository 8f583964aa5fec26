using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

// Stand-in for Excel's COM interop: the open workbooks. Open reads every sheet's cell values
// from the file (.xls or .xlsx) through ExcelDataReader.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> m_books = new List<Workbook>();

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

        public void Close()
        {
            m_books.Clear();
        }
    }
}
