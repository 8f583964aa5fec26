using System.IO;
using Pelretec.Draft.Specification;
using Xunit;

namespace Pelretec.Tests
{
    // SpecFactory reports unreadable attributes through ErrorManager, which starts the Application singleton.
    [Collection("Application")]
    public class DraftTests
    {
        // The spec editors save a drawing spec with spec.ToXml() and the draft jobs read it back
        // with SpecFactory.CreateNode(file): the root, its child settings and their values survive.
        [Fact]
        public void ADraftSpecSavedAsXmlReadsBackWithItsSettings()
        {
            DraftSpec spec = new DraftSpec();
            spec.Name = "Iso <A&B>";
            spec.DimsionSpec.TagControlType = "TUBE_True VALV_False";
            spec.PlanContent = new PlanContent();

            string strFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(strFile, spec.ToXml());
                DraftSpec read = SpecFactory.CreateNode(strFile) as DraftSpec;

                Assert.NotNull(read);
                Assert.Equal("Iso <A&B>", read.Name);
                Assert.True(read.DimsionSpec.CanShowTagBy("TUBE"));
                Assert.False(read.DimsionSpec.CanShowTagBy("VALV"));
                Assert.NotNull(read.PlanContent);
                Assert.NotSame(spec.DimsionSpec, read.DimsionSpec);
            }
            finally
            {
                File.Delete(strFile);
            }
        }

        // The department's background file name box takes a file name typed in it.
        [Fact]
        public void TheDepartmentBackgroundFileNameBoxTakesAFileName()
        {
            using (Pelretec.Draft.Transaction.DeptAttributeForm form = new Pelretec.Draft.Transaction.DeptAttributeForm())
            {
                Pelretec.Forms.PelretecTextBox box = (Pelretec.Forms.PelretecTextBox)typeof(Pelretec.Draft.Transaction.DeptAttributeForm)
                    .GetField("txtBsfname", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                box.Text = "backsheet.dwg";
                Assert.Equal("backsheet.dwg", box.GetPelretecText());
            }
        }
    }
}
