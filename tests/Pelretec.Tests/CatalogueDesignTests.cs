using System;
using System.Linq;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.PipeTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// A spec made by the catalogue's import, used in the design: NewBranch's handler (message NewBRAN) offers its bores.
    /// The project (a catalogue and a design database, the shipped run/config) is made by
    /// SamProject. Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueDesignTests
    {
        [Fact]
        public void NewBranchOffersTheBoresOfTheImportedSpecAndMakesTheBranch()
        {
            SamProject project = new SamProject(SamProject.Cata, SamProject.Design);
            try
            {
                Module cata = project.Open();

                // spec A1 of valves of bores 50 and 100, imported from Excel with the shipped configuration
                SaveTemplate(cata);
                ImportValves(project.Root);
                Spec spec = (Spec)cata.Accessor.GetFromFullName("/A1");

                Module desi = project.Open(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                zone.Name = "/Z1";
                site.AddSub(zone);
                Pipe pipe = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.PIPE);
                pipe.Name = "/P1";
                pipe.Pspec = spec.Id;
                zone.AddSub(pipe);
                Save(desi, site, desi.Root);
                Application.Instance().ActiveObject = pipe;

                DialogCloser messages = new DialogCloser();
                new Pelretec.Msg.Message("NewBRAN").AddParam(pipe).Invoke();
                Assert.True(messages.Shown == "", messages.Shown);
                BranchForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<BranchForm>(), f => f.Visible);
                ComboBox bores = Field<ComboBox>(form, "m_cmbBore");
                Assert.Equal(new[] { "50", "100" }, bores.Items.Cast<object>().Select(o => o.ToString()));
                Field<Pelretec.Forms.PelretecTextBox>(form, "m_txtName").Text = "P1/B1";
                bores.SelectedIndex = 1;
                Field<Button>(form, "m_btnOK").PerformClick();
                messages.Dispose();
                // the spec holds valves alone: the branch gets no tube, and the user is told so
                Assert.Equal("等级 A1 中没有公称直径为 100mm 的合适的直管!;", messages.Shown);

                Branch branch = Assert.IsType<Branch>(Assert.Single(pipe.SubObjects));
                Assert.Equal(spec.Id, branch.Pspec);
                Assert.Equal(100, branch.GetBranchHeadPort().Bore);
                Assert.Same(branch, Application.Instance().ActiveObject);
            }
            finally
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.OfType<BranchForm>().ToList())
                {
                    form.Dispose();
                }
                project.Dispose();
            }
        }
    }
}
