using System;
using System.Linq;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Transaction.UI;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Xunit;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// The spec commands of the catalogue module (008 SpecTransactionHander), sent as the
    /// commands send them, on a project whose catalogue database is made by SamProject.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class SpecTests
    {
        [Fact]
        public void NewSpecCreatesAPipeSpecInTheSelectedSpecWorld()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
                Spwl spwl = new Spwl();
                spwl.Name = "SPWL-1";
                CatalogueData.Save(module, spwl, module.Root);

                // The command NewSPEC sends the active node; the handler opens the name dialog.
                new Message("CATA.newSPEC").AddParam(spwl).Invoke();
                FormNewSpwl form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<FormNewSpwl>(), f => f.Visible);
                Assert.Same(spwl, form.TheOwner);
                Field<TextBox>(form, "m_tBoxName").Text = "A1";
                Field<TextBox>(form, "m_tBoxDescription").Text = "CS 150#";
                Field<Button>(form, "m_btnOK").PerformClick();
                Assert.False(form.Visible);

                module = project.Reopen();
                Spwl readSpwl = Assert.IsType<Spwl>(Assert.Single(module.Root.SubObjects));
                module.Accessor.GetTree(readSpwl.Id, 1);
                Spec readSpec = Assert.IsType<Spec>(Assert.Single(readSpwl.SubObjects));
                Assert.Equal("/A1", readSpec.Name);
                Assert.Equal("CS 150#", readSpec.Description);
                Assert.True(readSpec.IsType(PelretecEnum.MODULE_CATALOGUE_PIPE_SPEC));
            }
        }
    }
}
