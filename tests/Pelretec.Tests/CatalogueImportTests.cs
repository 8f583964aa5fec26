/*
 * Drives three import and export paths of the catalogue tool against a fresh catalogue project:
 * the GEDI Excel import window, the DBF reader, and the PDP window's export. Each window is driven
 * through its private controls with the Field helper, and its button is clicked while a
 * DialogCloser collects the messages it shows. The project is then reopened so that the assertions
 * read what was stored. The constructor opens the project and Dispose removes it; tests that write
 * reassign m_module after reopening.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction.PdpDataManage;
using Pelretec.SpecTransaction.UI;
using FilePathTextBox = System.Windows.Forms.FilePathTextBox;
using Xunit;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue tool's import of components from Excel (导入GEDI数据) with the shipped
    /// ImportConfig.xml, on a catalogue project made by SamProject.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueImportTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own project.
        /// </summary>
        private readonly SamProject m_project = new SamProject(SamProject.Cata);
        /// <summary>
        /// Reassigned after Reopen so that later reads go through the reopened module.
        /// </summary>
        private Module m_module;

        public CatalogueImportTests()
        {
            m_module = m_project.Open();
        }

        public void Dispose()
        {
            m_project.Dispose();
        }

        [Fact]
        public void ComponentsImportedFromExcelGoIntoTheirCategoryAndSpec()
        {
            SaveTemplate(m_module);
            string strExcel = Path.Combine(m_project.Root, "valves.xlsx");
            WriteXlsx(strExcel, VALVES);

            // The catalogue tool's import window, its type taken from ImportConfig.xml.
            FormImportGEDI form = new FormImportGEDI();
            form.Show();
            // The import type is preselected from the configuration when the window is shown,
            // before any input is given.
            Assert.Equal("阀门(VALV)", Field<ComboBox>(form, "m_ComboBox_ImportType").Text);
            Field<FilePathTextBox>(form, "textBox_ExcelFile").Value = strExcel;
            Field<TextBox>(form, "textBox_OutputCata").Text = Path.Combine(m_project.Root, "out", "Cata.txt");
            Field<TextBox>(form, "textBox_OutputCmpd").Text = Path.Combine(m_project.Root, "out", "Cmpd.txt");
            // The closer is made just before the click and disposed just after it, so Shown holds
            // exactly the messages raised by the import.
            DialogCloser messages = new DialogCloser();
            Field<Button>(form, "button_Apply").PerformClick();
            messages.Dispose();
            // The log is read before the form is disposed, since it lives in one of the form's
            // controls.
            string strLog = Field<RichTextBox>(form, "m_RichTextBox_ErrorMsg").Text;
            form.Dispose();
            Assert.Contains("导入完成!", messages.Shown);
            // The log reports two components and two spec entries, one for each valve row.
            Assert.Contains("SCOM:2", strLog);
            Assert.Contains("SPCO:2", strLog);
            Assert.Contains("NEW SCOM /A1-GLOBE-100", File.ReadAllText(Path.Combine(m_project.Root, "out", "Cata.txt"), Encoding.GetEncoding("gb2312")));

            // Reopening makes the checks below read from the database, not from objects still held
            // in memory.
            m_module = m_project.Reopen();
            Category cate = (Category)m_module.Accessor.GetFromFullName("/A1-BMTJFFBRA");
            // GetTree loads the category's subtree, so SubObjects holds the imported components
            // before it is searched.
            m_module.Accessor.GetTree(cate.Id);
            CatalogueComponent scom = (CatalogueComponent)Assert.Single(cate.SubObjects, n => n.Name == "/A1-GLOBE-100");
            Assert.Equal(100.0, Assert.Single(scom.GetBoreList()));
            Spec spec = (Spec)m_module.Accessor.GetFromFullName("/A1");
            m_module.Accessor.GetTree(spec.Id);
            // AllBelow walks the whole spec, because the spec entries may sit below intermediate
            // nodes; exactly two of them must carry a catalogue reference.
            Assert.Equal(2, AllBelow(spec).OfType<Spco>().Count(s => s.Catref != null));
            Assert.Contains(AllBelow(spec), n => n is Spco && ((Spco)n).Catref == scom.Id);
        }

        /// <summary>
        /// A dBASE table of the columns given (name, type letter, width), each row its field texts.
        /// </summary>
        private static void WriteDbf(string strFile, (string Name, char Type, int Width)[] columns, params string[][] rows)
        {
            // The 32-byte header: bytes 4 to 7 hold the record count, bytes 8 and 9 the header
            // length, bytes 10 and 11 the record length; the version and date bytes stay zero.
            byte[] head = new byte[32];
            BitConverter.GetBytes(rows.Length).CopyTo(head, 4);
            // The header length is 32 for the header, plus 32 for each field descriptor, plus 1
            // for the 0x0D terminator: with two columns, 33 + 64 = 97.
            BitConverter.GetBytes((short)(33 + 32 * columns.Length)).CopyTo(head, 8);
            // The record length is one deletion-flag byte plus the field widths: for MADE(8) and
            // ITEM(4) it is 1 + 12 = 13.
            BitConverter.GetBytes((short)(1 + columns.Sum(c => c.Width))).CopyTo(head, 10);
            using (BinaryWriter writer = new BinaryWriter(File.Create(strFile)))
            {
                writer.Write(head);
                foreach ((string Name, char Type, int Width) column in columns)
                {
                    byte[] field = new byte[32];
                    // Each descriptor holds the ASCII name from byte 0, the type letter at byte 11
                    // and the width at byte 16; the other bytes stay zero.
                    Encoding.ASCII.GetBytes(column.Name).CopyTo(field, 0);
                    field[11] = (byte)column.Type;
                    field[16] = (byte)column.Width;
                    writer.Write(field);
                }
                // 0x0D ends the field descriptors, and the header length written above counts it.
                writer.Write((byte)0x0D);
                foreach (string[] row in rows)
                {
                    // A space as the first byte marks the record as not deleted.
                    writer.Write((byte)' ');
                    for (int i = 0; i < columns.Length; i++)
                        writer.Write(Encoding.ASCII.GetBytes(row[i].PadRight(columns[i].Width)));
                }
                // 0x1A is the end-of-file marker after the last record.
                writer.Write((byte)0x1A);
            }
        }

        [Fact]
        public void ADbfTableKeepsTheFieldsAfterADateColumnUnderTheirColumns()
        {
            string strFile = Path.Combine(m_project.Root, "valve.dbf");
            // The date column comes first, so a reader that mis-sized 'D' fields would shift ITEM
            // out of its column.
            WriteDbf(strFile, new[] { ("MADE", 'D', 8), ("ITEM", 'C', 4) }, new[] { "20240101", "GATE" });
            DbfReader reader = new DbfReader();
            reader.Read(strFile);
            // The date comes back as its raw text "20240101", and the character field follows it
            // unchanged.
            Assert.Equal(new object[] { "20240101", "GATE" }, Assert.Single(reader.Records));
        }

        [Fact]
        public void ExportingAPdpStandardMakesASectionAndAComponentTypeForItsItem()
        {
            // The PDSOFT catalogue folder: its root index, an empty table, and one standard valve.
            string strEdb = Path.Combine(m_project.Root, "EDB");
            Directory.CreateDirectory(strEdb);
            // The root index lists attribute names with table paths; the first three point at the
            // empty table and "valve" at the valve table.
            WriteDbf(strEdb + "\\OVERALL.DBF", new[] { ("ATTRIBUTE", 'C', 10), ("DB_NAME", 'C', 16) },
                new[] { "ref_tab", ">EDB\\NONE.DBF" }, new[] { "standard", ">EDB\\NONE.DBF" },
                new[] { "instru_idx", ">EDB\\NONE.DBF" }, new[] { "valve", ">EDB\\VALVE.DBF" });
            // A table with a header and no rows.
            WriteDbf(strEdb + "\\NONE.DBF", new[] { ("ITEM", 'C', 4) });
            // One standard gate valve row, with a one-byte logical column set to "T".
            WriteDbf(strEdb + "\\VALVE.DBF", new[] { ("STD_NAME", 'C', 7), ("ITEM", 'C', 4), ("MANU_TAG", 'L', 1) },
                new[] { "GB12234", "GATE", "T" });

            PdpFormMain form = new PdpFormMain();
            // The private database manager is replaced through reflection with one built on the
            // test folder, and this happens before Show, so the window is shown with the test
            // data.
            FieldInfo manager = typeof(PdpFormMain).GetField("m_sysDbManager", BindingFlags.NonPublic | BindingFlags.Instance);
            manager.SetValue(form, Activator.CreateInstance(manager.FieldType, strEdb));
            form.Show();
            TreeView tree = Field<TreeView>(form, "treeView_main");
            // The export acts on the selection, which is the first child of the tree's second root
            // node.
            tree.SelectedNode = tree.Nodes[1].Nodes[0];
            DialogCloser messages = new DialogCloser();
            Field<Button>(form, "button_convertToPelretec").PerformClick();
            messages.Dispose();
            form.Dispose();
            Assert.Contains("导出成功", messages.Shown);

            // After reopening, the export must have made one catalogue holding one section, named
            // from the item and the standard.
            m_module = m_project.Reopen();
            Catalogue.CatalogueDomain.Catalogue cata = Assert.Single(m_module.Root.SubObjects.OfType<Catalogue.CatalogueDomain.Catalogue>());
            m_module.Accessor.GetTree(cata.Id);
            Assert.Equal("/GATE(GATE)-GB12234", Assert.IsType<Section>(Assert.Single(cata.SubObjects)).Name);
            // The component type goes under a CMPW node at the root, under the same name with
            // "_wt" appended.
            NodeObject cmpw = Assert.Single(m_module.Root.SubObjects, n => n.Type == "CMPW");
            m_module.Accessor.GetTree(cmpw.Id);
            Assert.Equal("/GATE(GATE)-GB12234_wt", Assert.Single(cmpw.SubObjects).Name);
        }
    }
}
