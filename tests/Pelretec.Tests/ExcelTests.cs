using System.Collections.Generic;
using System.IO;
using Pelretec.Draft.Report;
using Pelretec.Draft.Specification;
using Pelretec.Excel;
using Xunit;

namespace Pelretec.Tests
{
    // A template that cannot be read is reported through ErrorManager, which starts the Application singleton.
    [Collection("Application")]
    public class ExcelTests
    {
        // A one-list Excel XML template: a title row, the list's header row (field names) and its
        // data row, mapped to <Tubes><统计项><Pipe/><Length/></统计项>...</Tubes>.
        private const string TEMPLATE = @"<?xml version=""1.0""?>
<?mso-application progid=""Excel.Sheet""?>
<Workbook xmlns=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:o=""urn:schemas-microsoft-com:office:office""
 xmlns:x=""urn:schemas-microsoft-com:office:excel""
 xmlns:ss=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:x2=""http://schemas.microsoft.com/office/excel/2003/xml"">
 <Styles>
  <Style ss:ID=""Default"" ss:Name=""Normal""><Alignment ss:Vertical=""Bottom""/></Style>
  <Style ss:ID=""s21""><Font ss:Bold=""1""/></Style>
 </Styles>
 <x2:MapInfo x2:HideInactiveListBorder=""false"">
  <x2:Map x2:ID=""Tubes_Map"" x2:SchemaID=""Schema1"" x2:RootElement=""Tubes"">
   <x2:Entry x2:Type=""table"" x2:ID=""1"" x2:ShowTotals=""false"">
    <x2:Range>Sheet1!R3C1:R3C2</x2:Range>
    <x2:HeaderRange>R2C1</x2:HeaderRange>
    <x2:XPath>/Tubes/统计项</x2:XPath>
    <x2:Field x2:ID=""Pipe""><x2:Range>RC</x2:Range><x2:XPath>Pipe</x2:XPath><x2:XSDType>string</x2:XSDType></x2:Field>
    <x2:Field x2:ID=""Length""><x2:Range>RC[1]</x2:Range><x2:XPath>Length</x2:XPath><x2:XSDType>double</x2:XSDType></x2:Field>
   </x2:Entry>
  </x2:Map>
 </x2:MapInfo>
 <Worksheet ss:Name=""Sheet1"">
  <Table ss:ExpandedColumnCount=""2"" ss:ExpandedRowCount=""3"" x:FullColumns=""1"" x:FullRows=""1"">
   <Column ss:Width=""80""/><Column ss:Width=""60""/>
   <Row><Cell ss:StyleID=""s21""><Data ss:Type=""String"">Tubes &amp; lengths</Data></Cell></Row>
   <Row><Cell><Data ss:Type=""String"">Pipe</Data></Cell><Cell><Data ss:Type=""String"">Length</Data></Cell></Row>
   <Row><Cell/><Cell/></Row>
  </Table>
  <WorksheetOptions xmlns=""urn:schemas-microsoft-com:office:excel""><Selected/></WorksheetOptions>
 </Worksheet>
</Workbook>";

        // A table service as the report plug-ins write one: its columns are its C<n>_ fields.
        private class TubeLengthTable : SingleMutiSchemaTableService
        {
            private static readonly string C0_Pipe = "Pipe";
            private static readonly string C1_Length = "Length";

            public override string Name
            {
                get { return "Tubes"; }
            }

            protected override void CreateRecord(List<BasalItem> basalItems)
            {
                foreach (BasalItem item in basalItems)
                {
                    Pelretec.Draft.Report.Record record = CreateBlankRecord(true);
                    record[C0_Pipe] = item.Name;
                    record[C1_Length] = item.Length;
                }
            }
        }

        // A report table fills its Excel XML template through the template's list mapping and is
        // saved as an Excel XML file: the file reads back with one row per item in place of the
        // list's header and data rows, under the template's title row.
        [Fact]
        public void AReportTableFillsItsExcelTemplateAndSavesAsExcelXml()
        {
            string strTemplate = Path.GetTempFileName();
            string strOutput = Path.GetTempFileName();
            try
            {
                File.WriteAllText(strTemplate, TEMPLATE);
                List<BasalItem> items = new List<BasalItem>();
                string[] names = { "P-1", "P-2 <main>", "P-3" };
                double[] lengths = { 12.5, 3, 7.256 };
                for (int i = 0; i < names.Length; i++)
                {
                    BasalItem item = BasalItem.CreateInstance();
                    item.Name = names[i];
                    item.Length = lengths[i];
                    items.Add(item);
                }

                Workbook book = new TubeLengthTable().Create(new MaterialSpec(), items, strTemplate);
                ExcelXmlDocument.SaveAsXML(book, strOutput);
                Workbook read = ExcelXmlDocument.PraseExcel(strOutput);

                Assert.NotNull(read);
                Table table = read.Worksheets[0].Table;
                Assert.Equal(4, table.Rows.Count);
                Assert.Equal("Tubes & lengths", table[1, 1].Value);
                Assert.Equal("s21", table[1, 1].StyleID);
                Assert.Equal("P-1", table[2, 1].Value);
                Assert.Equal("12.5", table[2, 2].Value);
                Assert.Equal("P-2 <main>", table[3, 1].Value);
                Assert.Equal("P-3", table[4, 1].Value);
                Assert.Equal("7.26", table[4, 2].Value);
                Assert.Equal(80, table.Columns.GetColumnWidth(1));
                Assert.Equal("Tubes", read.MapInfo.Maps[0].RootElement);
            }
            finally
            {
                File.Delete(strTemplate);
                File.Delete(strOutput);
            }
        }

        // A list that maps an element and an attribute of that element, as a report's data gives
        // them, fills one row per element.
        [Fact]
        public void AListMappingAnElementAndItsAttributeFillsOneRowPerElement()
        {
            string strTemplate = Path.GetTempFileName();
            try
            {
                File.WriteAllText(strTemplate, TEMPLATE.Replace("<x2:XPath>Length</x2:XPath>", "<x2:XPath>Pipe/@Bore</x2:XPath>"));
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml("<Tubes><统计项><Pipe Bore=\"50\">P-1</Pipe></统计项><统计项><Pipe Bore=\"80\">P-2</Pipe></统计项></Tubes>");

                Workbook book = ExcelXmlDocument.PraseExcel(strTemplate);
                book.PretreatmentMapping();
                book.ImportData(doc.DocumentElement);

                Table table = book.Worksheets[0].Table;
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal("P-1", table[2, 1].Value);
                Assert.Equal("50", table[2, 2].Value);
                Assert.Equal("P-2", table[3, 1].Value);
                Assert.Equal("80", table[3, 2].Value);
            }
            finally
            {
                File.Delete(strTemplate);
            }
        }

        // A table read from a template, whose first inserted row is not set, trimmed to two of its
        // rows keeps those two.
        [Fact]
        public void TrimmingATableWithNoInsertedRowKeepsTheRowsAsked()
        {
            string strTemplate = Path.GetTempFileName();
            try
            {
                File.WriteAllText(strTemplate, TEMPLATE);
                Table table = ExcelXmlDocument.PraseExcel(strTemplate).Worksheets[0].Table;

                table.Trim(2, 3);

                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("Pipe", table[1, 1].Value);
            }
            finally
            {
                File.Delete(strTemplate);
            }
        }

        // A table whose first column and title row are hidden, set to a new width and height,
        // reads back that width and height: hidden columns and rows count for nothing, as they do
        // when the size is read.
        [Fact]
        public void SettingTheSizeOfATableWithAHiddenColumnAndRowGivesTheSizeSet()
        {
            string strTemplate = Path.GetTempFileName();
            try
            {
                File.WriteAllText(strTemplate, TEMPLATE.Replace("<Column ss:Width=\"80\"/>", "<Column ss:Width=\"80\" ss:Hidden=\"1\"/>")
                    .Replace("<Row><Cell ss:StyleID", "<Row ss:Hidden=\"1\"><Cell ss:StyleID"));
                Table table = ExcelXmlDocument.PraseExcel(strTemplate).Worksheets[0].Table;

                table.Width = 120;
                table.Height = 60;

                Assert.Equal(120, table.Width, 6);
                Assert.Equal(60, table.Height, 6);
            }
            finally
            {
                File.Delete(strTemplate);
            }
        }
    }
}
