using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Transaction.UI;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Msg;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The spec commands of the catalogue module (008 SpecTransactionHander), sent as the
    /// commands send them, on a project whose catalogue database is made as in CatalogueTests.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class SpecTests
    {
        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);

        private static object CallCatalogueTests(string strMethod, object[] args)
        {
            MethodInfo method = typeof(CatalogueTests).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Static);
            return method.Invoke(null, args);
        }

        private static Project Login()
        {
            object[] args = new object[] { null };
            return (Project)CallCatalogueTests("Login", args);
        }

        private static T Field<T>(object form, string strName)
        {
            return (T)form.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void NewSpecCreatesAPipeSpecInTheSelectedSpecWorld()
        {
            string oldRoot = Application.Instance().PelretecPath;
            object oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            string root = (string)CallCatalogueTests("MakeCatalogueProject", new object[0]);
            Application.Instance().PelretecPath = root;
            ms_prjManager.SetValue(Application.Instance(), null);
            try
            {
                Project prj = Login();
                Module module = prj.OpenModule(Module.CataModule);
                Spwl spwl = new Spwl();
                spwl.Name = "SPWL-1";
                module.Root.AddSub(spwl);
                ITransaction tran = module.Accessor.BeginTransaction();
                module.Accessor.Save(spwl);
                tran.Commit();

                // The command NewSPEC sends the active node; the handler opens the name dialog.
                new Message("CATA.newSPEC").AddParam(spwl).Invoke();
                FormNewSpwl form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<FormNewSpwl>(), f => f.Visible);
                Assert.Same(spwl, form.TheOwner);
                Field<TextBox>(form, "m_tBoxName").Text = "A1";
                Field<TextBox>(form, "m_tBoxDescription").Text = "CS 150#";
                Field<Button>(form, "m_btnOK").PerformClick();
                Assert.False(form.Visible);
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);

                prj = Login();
                module = prj.OpenModule(Module.CataModule);
                Spwl readSpwl = Assert.IsType<Spwl>(Assert.Single(module.Root.SubObjects));
                module.Accessor.GetTree(readSpwl.Id, 1);
                Spec readSpec = Assert.IsType<Spec>(Assert.Single(readSpwl.SubObjects));
                Assert.Equal("/A1", readSpec.Name);
                Assert.Equal("CS 150#", readSpec.Description);
                Assert.True(readSpec.IsType(PelretecEnum.MODULE_CATALOGUE_PIPE_SPEC));
            }
            finally
            {
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
                Application.Instance().PelretecPath = oldRoot;
                ms_prjManager.SetValue(Application.Instance(), oldPrjManager);
                ms_classRelation.SetValue(null, null);
                Directory.Delete(root, true);
            }
        }
    }
}
