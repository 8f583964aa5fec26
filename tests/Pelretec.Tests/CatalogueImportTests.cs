using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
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
        private readonly SamProject m_project = new SamProject(SamProject.Cata);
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
            Assert.Equal("阀门(VALV)", Field<ComboBox>(form, "m_ComboBox_ImportType").Text);
            Field<FilePathTextBox>(form, "textBox_ExcelFile").Value = strExcel;
            Field<TextBox>(form, "textBox_OutputCata").Text = Path.Combine(m_project.Root, "out", "Cata.txt");
            Field<TextBox>(form, "textBox_OutputCmpd").Text = Path.Combine(m_project.Root, "out", "Cmpd.txt");
            DialogCloser messages = new DialogCloser();
            Field<Button>(form, "button_Apply").PerformClick();
            messages.Dispose();
            string strLog = Field<RichTextBox>(form, "m_RichTextBox_ErrorMsg").Text;
            form.Dispose();
            Assert.Contains("导入完成!", messages.Shown);
            Assert.Contains("SCOM:2", strLog);
            Assert.Contains("SPCO:2", strLog);
            Assert.Contains("NEW SCOM /A1-GLOBE-100", File.ReadAllText(Path.Combine(m_project.Root, "out", "Cata.txt"), Encoding.GetEncoding("gb2312")));

            m_module = m_project.Reopen();
            Category cate = (Category)m_module.Accessor.GetFromFullName("/A1-BMTJFFBRA");
            m_module.Accessor.GetTree(cate.Id);
            CatalogueComponent scom = (CatalogueComponent)Assert.Single(cate.SubObjects, n => n.Name == "/A1-GLOBE-100");
            Assert.Equal(100.0, Assert.Single(scom.GetBoreList()));
            Spec spec = (Spec)m_module.Accessor.GetFromFullName("/A1");
            m_module.Accessor.GetTree(spec.Id);
            Assert.Equal(2, AllBelow(spec).OfType<Spco>().Count(s => s.Catref != null));
            Assert.Contains(AllBelow(spec), n => n is Spco && ((Spco)n).Catref == scom.Id);
        }
    }
}
