using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction.UI;
using FilePathTextBox = System.Windows.Forms.FilePathTextBox;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue tool's import of components from Excel (导入GEDI数据) with the shipped
    /// ImportConfig.xml, on a catalogue project made as in CatalogueTests.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueImportTests : IDisposable
    {
        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(Pelretec.FrameWork.ClassRelation.ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);

        private readonly string m_strOldRoot;
        private readonly object m_oldPrjManager;
        private readonly string m_strRoot;
        private Module m_module;

        public CatalogueImportTests()
        {
            m_strOldRoot = Application.Instance().PelretecPath;
            m_oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            m_strRoot = (string)typeof(CatalogueTests).GetMethod("MakeCatalogueProject", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            string config = FindRunConfig();
            Directory.CreateDirectory(Path.Combine(m_strRoot, "config"));
            File.Copy(Path.Combine(config, "ClassRelation.xml"), Path.Combine(m_strRoot, "config", "ClassRelation.xml"));
            Directory.CreateDirectory(Path.Combine(m_strRoot, "Config"));
            File.Copy(Path.Combine(config, "ImportConfig.xml"), Path.Combine(m_strRoot, "Config", "ImportConfig.xml"));
            Application.Instance().PelretecPath = m_strRoot;
            ms_prjManager.SetValue(Application.Instance(), null);
            ms_classRelation.SetValue(null, null);
            m_module = Login();
        }

        public void Dispose()
        {
            Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
            Application.Instance().PelretecPath = m_strOldRoot;
            ms_prjManager.SetValue(Application.Instance(), m_oldPrjManager);
            ms_classRelation.SetValue(null, null);
            Directory.Delete(m_strRoot, true);
        }

        private static string FindRunConfig([System.Runtime.CompilerServices.CallerFilePath] string strSource = null)
        {
            return Path.Combine(Path.GetDirectoryName(strSource), "..", "..", "run", "config");
        }

        private static Module Login()
        {
            object[] args = new object[] { null };
            Project prj = (Project)typeof(CatalogueTests).GetMethod("Login", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            return prj.OpenModule(Module.CataModule);
        }

        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// A one-sheet .xlsx whose cells are inline strings, or numbers where the text parses.
        /// </summary>
        /// <summary>Two globe valves of spec A1, of bores 50 and 100, as the configuration reads them.</summary>
        internal static readonly string[][] VALVES = new string[][]
        {
            new[] { "设计人姓名", "SPEC码", "阀门形式代码", "连接方式1", "SCOM名称", "公称直径1", "描述", "阀门的材料", "接管壁厚1", "重量(kg)", "阀门的型式", "ITEMCODE" },
            new[] { "ZHANG", "A1", "BMTJF", "FBRA", "A1-GLOBE-50", "50", "GLOBE VALVE DN50", "CS", "3.5", "12", "GLOBE", "V050" },
            new[] { "ZHANG", "A1", "BMTJF", "FBRA", "A1-GLOBE-100", "100", "GLOBE VALVE DN100", "CS", "4", "30", "GLOBE", "V100" },
        };

        internal static void WriteXlsx(string strFile, string[][] rows)
        {
            StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Length; r++)
            {
                sheet.AppendFormat("<row r=\"{0}\">", r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    string strRef = (char)('A' + c) + (r + 1).ToString();
                    double d;
                    if (double.TryParse(rows[r][c], out d))
                        sheet.AppendFormat("<c r=\"{0}\"><v>{1}</v></c>", strRef, rows[r][c]);
                    else
                        sheet.AppendFormat("<c r=\"{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c>", strRef, System.Security.SecurityElement.Escape(rows[r][c]));
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            using (ZipArchive zip = ZipFile.Open(strFile, ZipArchiveMode.Create))
            {
                Action<string, string> add = (name, text) =>
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        writer.Write(text);
                };
                add("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                add("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                add("xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                add("xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        /// <summary>
        /// The valve template the configuration names for BMTJF+FBRA: a category with a point set
        /// whose one point's bore is parameter 1, and the text that names parameter 1.
        /// </summary>
        internal static void SaveTemplate(Module module)
        {
            CatalogueNode cata = new CatalogueNode();
            cata.Name = "EXAMPLE";
            Section sect = (Section)NodeObject.CreateInstance("SECT");
            cata.AddSub(sect);
            Category cate = (Category)NodeObject.CreateInstance("CATE");
            cate.Name = "EXAMPLE-GLOBE-PENE";
            sect.AddSub(cate);
            GTPortSet ptse = new GTPortSet();
            ptse.Type = "PTSE";
            ptse.Name = "EXAMPLE-GLOBE-PENE-PT";
            GTAxialPPoint pt = new GTAxialPPoint();
            pt.Number = 1;
            pt.Pbore = "PARAM 1";
            pt.Paxis = "Y";
            pt.Pdistance = "0";
            pt.Pwidth = "0";
            pt.Pheight = "0";
            ptse.AddSub(pt);
            cate.AddSub(ptse);
            Text text = (Text)NodeObject.CreateInstance("TEXT");
            text.Name = "EXAMPLE-GLOBE-PENE-PA1";
            text.Stext = "NOMINAL BORE";
            cate.AddSub(text);
            module.Root.AddSub(cata);
            ITransaction tran = module.Accessor.BeginTransaction();
            module.Accessor.Save(cata);
            tran.Commit();
        }

        [Fact]
        public void ComponentsImportedFromExcelGoIntoTheirCategoryAndSpec()
        {
            SaveTemplate(m_module);
            string strExcel = Path.Combine(m_strRoot, "valves.xlsx");
            WriteXlsx(strExcel, VALVES);

            // The catalogue tool's import window, its type taken from ImportConfig.xml.
            FormImportGEDI form = new FormImportGEDI();
            form.Show();
            Assert.Equal("阀门(VALV)", Field<ComboBox>(form, "m_ComboBox_ImportType").Text);
            Field<FilePathTextBox>(form, "textBox_ExcelFile").Value = strExcel;
            Field<TextBox>(form, "textBox_OutputCata").Text = Path.Combine(m_strRoot, "out", "Cata.txt");
            Field<TextBox>(form, "textBox_OutputCmpd").Text = Path.Combine(m_strRoot, "out", "Cmpd.txt");
            string shown = "";
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The messages the job shows (Mono's message box keeps its text in msgbox_text).
                foreach (Form dlg in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    shown += dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg) + ";";
                    dlg.Close();
                }
            };
            timer.Start();
            Field<Button>(form, "button_Apply").PerformClick();
            timer.Dispose();
            string strLog = Field<RichTextBox>(form, "m_RichTextBox_ErrorMsg").Text;
            form.Dispose();
            Assert.Contains("导入完成!", shown);
            Assert.Contains("SCOM:2", strLog);
            Assert.Contains("SPCO:2", strLog);
            Assert.Contains("NEW SCOM /A1-GLOBE-100", File.ReadAllText(Path.Combine(m_strRoot, "out", "Cata.txt"), Encoding.GetEncoding("gb2312")));

            Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
            m_module = Login();
            Category cate = (Category)m_module.Accessor.GetFromFullName("/A1-BMTJFFBRA");
            m_module.Accessor.GetTree(cate.Id);
            CatalogueComponent scom = (CatalogueComponent)Assert.Single(cate.SubObjects, n => n.Name == "/A1-GLOBE-100");
            Assert.Equal(100.0, Assert.Single(scom.GetBoreList()));
            Spec spec = (Spec)m_module.Accessor.GetFromFullName("/A1");
            m_module.Accessor.GetTree(spec.Id);
            Assert.Equal(2, AllBelow(spec).OfType<Spco>().Count(s => s.Catref != null));
            Assert.Contains(AllBelow(spec), n => n is Spco && ((Spco)n).Catref == scom.Id);
        }

        private static System.Collections.Generic.IEnumerable<NodeObject> AllBelow(NodeObject node)
        {
            foreach (NodeObject sub in node.SubObjects)
            {
                yield return sub;
                foreach (NodeObject below in AllBelow(sub))
                {
                    yield return below;
                }
            }
        }
    }
}
