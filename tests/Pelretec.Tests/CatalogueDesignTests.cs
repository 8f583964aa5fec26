using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.PipeTransaction;
using Pelretec.SpecTransaction.ImportGEDI;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// A spec made by the catalogue's import, used in the design: NewBranch's handler (message NewBRAN) offers its bores.
    /// The project (a catalogue and a design database, the shipped run/config) is made as in
    /// HvacDuctTests. Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueDesignTests
    {
        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo ms_types = typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static);

        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        private static string MakeProject([System.Runtime.CompilerServices.CallerFilePath] string strSource = null)
        {
            return (string)typeof(HvacDuctTests).GetMethod("MakeProject", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { strSource });
        }

        [Fact]
        public void NewBranchOffersTheBoresOfTheImportedSpecAndMakesTheBranch()
        {
            string oldRoot = Application.Instance().PelretecPath;
            object oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            string root = MakeProject();
            Application.Instance().PelretecPath = root;
            ms_prjManager.SetValue(Application.Instance(), null);
            ms_classRelation.SetValue(null, null);
            ms_types.SetValue(null, null);
            try
            {
                LoginInfo info = new LoginInfo();
                info.ProjectName = "SAM";
                info.ProjectType = ProjectType.ePelretecType;
                info.UserName = "SYSTEM";
                info.Password = "XXXXXX";
                Project prj = Application.Instance().OpenProject(info);
                string strMsg;
                Assert.True(prj.Login(info, out strMsg), strMsg);
                Module cata = prj.OpenModule(Module.CataModule);

                // spec A1 of valves of bores 50 and 100, imported from Excel with the shipped configuration
                CatalogueImportTests.SaveTemplate(cata);
                string strExcel = Path.Combine(root, "valves.xlsx");
                CatalogueImportTests.WriteXlsx(strExcel, CatalogueImportTests.VALVES);
                ExcelReader reader = new ExcelReader();
                Assert.True(reader.Read(strExcel));
                new PDMSTransformService(GEDIConfig.Load(Path.Combine(root, "config", "ImportConfig.xml")).Types[0]).TransToPdms(reader.Datas);
                Spec spec = (Spec)cata.Accessor.GetFromFullName("/A1");

                Module desi = prj.OpenModule(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                zone.Name = "/Z1";
                site.AddSub(zone);
                Pipe pipe = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.PIPE);
                pipe.Name = "/P1";
                pipe.Pspec = spec.Id;
                zone.AddSub(pipe);
                desi.Root.AddSub(site);
                ITransaction tran = desi.Accessor.BeginTransaction();
                desi.Accessor.Save(site);
                tran.Commit();
                Application.Instance().ActiveObject = pipe;

                string shown = "";
                Timer timer = new Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form dlg in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown += dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg) + ";";
                        dlg.Close();
                    }
                };
                timer.Start();
                new Pelretec.Msg.Message("NewBRAN").AddParam(pipe).Invoke();
                Assert.True(shown == "", shown);
                BranchForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<BranchForm>(), f => f.Visible);
                ComboBox bores = Field<ComboBox>(form, "m_cmbBore");
                Assert.Equal(new[] { "50", "100" }, bores.Items.Cast<object>().Select(o => o.ToString()));
                Field<Pelretec.Forms.PelretecTextBox>(form, "m_txtName").Text = "P1/B1";
                bores.SelectedIndex = 1;
                Field<Button>(form, "m_btnOK").PerformClick();
                timer.Dispose();
                // the spec holds valves alone: the branch gets no tube, and the user is told so
                Assert.Equal("等级 A1 中没有公称直径为 100mm 的合适的直管!;", shown);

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
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
                Application.Instance().PelretecPath = oldRoot;
                ms_prjManager.SetValue(Application.Instance(), oldPrjManager);
                ms_classRelation.SetValue(null, null);
                ms_types.SetValue(null, null);
                Directory.Delete(root, true);
            }
        }
    }
}
