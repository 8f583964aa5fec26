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
using Pelretec.HvacTransaction;
using Pelretec.HvacTransaction.HvacUI;
using Pelretec.PipeTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// An HVAC duct as a user makes it, on a project with a catalogue and a design database and
    /// the shipped run/config: NewHvac (043's pipe form, an HVAC spec of the catalogue), the spec
    /// generator (SpecGenerator) saving a duct spec, NewHvac2's main branch of rectangular ducts.
    /// </summary>
    [Collection("Application")]
    public class HvacDuctTests
    {
        static HvacDuctTests()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo ms_types = typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo ms_specPath = typeof(HvacSpecManagger).GetField("m_strSpecSavePath", BindingFlags.NonPublic | BindingFlags.Instance);

        private static T Field<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// ROOT with project SAM (a catalogue and a design database, user SYSTEM) and the shipped
        /// run/config under both spellings the code uses.
        /// </summary>
        private static string MakeProject([System.Runtime.CompilerServices.CallerFilePath] string strSource = null)
        {
            string root = TestRoot.NewWithRunConfig(strSource);
            TestRoot.MakeSamProject(root, (Module.CataModule, "CatalogueDomain."), (Module.DesignModule, "DesignDomain."));
            return root;
        }

        /// <summary>Sends the command; the modal dialog it opens gets its values from fill.</summary>
        private static void WithDialog<T>(Action open, Action<T> fill) where T : Form
        {
            bool bShown = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dlg = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null)
                {
                    return;
                }
                timer.Stop();
                bShown = true;
                fill(dlg);
            };
            timer.Start();
            open();
            timer.Dispose();
            Assert.True(bShown);
        }

        [Fact]
        public void AnHvacUnderTheZoneGetsAMainBranchOfRectangularDuctsOnASpecOfTheSpecGenerator()
        {
            string oldRoot = Application.Instance().PelretecPath;
            object oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            string root = MakeProject();
            Application.Instance().PelretecPath = root;
            string oldSpecPath = HvacSpecManagger.Instance.SpecSavePath;
            string oldHvacUI = HvacUIFactory.Instance.HvacUIConfig.OuterXml;
            ms_prjManager.SetValue(Application.Instance(), null);
            ms_classRelation.SetValue(null, null);
            ms_types.SetValue(null, null);
            // both read ROOT once per process: here the shipped files under this ROOT
            ms_specPath.SetValue(HvacSpecManagger.Instance, root + "\\Config\\HVAC\\Specs\\");
            HvacUIFactory.Instance.HvacUIConfig.Load(Path.Combine(root, "Config", "HVAC", "HvacUI.xml"));
            try
            {
                Project prj = TestRoot.LoginSam();
                // the catalogue's HVAC spec (purpose HVAC, as the catalogue's spec setting gives it)
                Module cata = prj.OpenModule(Module.CataModule);
                Spwl spwl = new Spwl();
                spwl.Name = "/DUCTS";
                Spec spec = new Spec();
                spec.Name = "/D1";
                spec.Purpose = "HVAC";
                spwl.AddSub(spec);
                cata.Root.AddSub(spwl);
                ITransaction tran = cata.Accessor.BeginTransaction();
                cata.Accessor.Save(spwl);
                tran.Commit();
                Module desi = prj.OpenModule(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                zone.Name = "/Z1";
                site.AddSub(zone);
                desi.Root.AddSub(site);
                tran = desi.Accessor.BeginTransaction();
                desi.Accessor.Save(site);
                tran.Commit();
                Application.Instance().ActiveObject = zone;

                // NewHvac: the pipe form, its spec dialog, OK
                Assert.True(CadHost.RunCommand("NewHvac"));
                PipeForm pipeForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeForm>(), f => f.Visible);
                WithDialog<PipeSpecification>(() => Field<Button>(pipeForm, "m_btnSpecSelect").PerformClick(), dlg =>
                {
                    Field<ListBox>(dlg, "m_lstboxTrade").SelectedIndex = 0;
                    Field<ListBox>(dlg, "m_listBoxSpec").SelectedIndex = 0;
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                });
                Field<Pelretec.Forms.PelretecTextBox>(pipeForm, "m_txtName").Text = "H1";
                Field<Button>(pipeForm, "m_btnOK").PerformClick();
                Pipe hvac = Assert.IsType<Pipe>(Assert.Single(zone.SubObjects));
                Assert.Equal(PdmsTypeManager.HVAC, hvac.Type);
                Assert.Equal(spec.Id, hvac.Pspec);
                Assert.Same(hvac, Application.Instance().ActiveObject);

                // SpecGenerator: a spec of one rectangular size range, saved as DUCT
                Assert.True(CadHost.RunCommand("SpecGenerator"));
                SpecGeneratorForm specForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<SpecGeneratorForm>(), f => f.Visible);
                Field<DataGridView>(specForm, "m_dateviewRect").Rows.Add(0, 2000, "RJ", 1000, 0.75, 30, 1200);
                Field<TextBox>(specForm, "m_txtName").Text = "DUCT";
                Field<Button>(specForm, "m_btnSaveAs").PerformClick();
                specForm.Close();
                Assert.Equal(0.75, HvacSpecManagger.Instance.GetHvacSpec("DUCT").GetHvacSpecItem("RECT", 400, 300, 0, 0).Gauge);

                // NewHvac2: 暖通分支 > 主分支, rectangular, on spec DUCT
                Assert.True(CadHost.RunCommand("NewHvac2"));
                HvacMainForm mainForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<HvacMainForm>(), f => f.Visible);
                Field<ListBox>(mainForm, "m_lstCategory").SelectedIndex = 0;
                Field<ListBox>(mainForm, "m_lstAvailableType").SelectedIndex = 0;
                MBranchFrom branchForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<MBranchFrom>(), f => f.Visible);
                Assert.Equal("矩形", Field<ComboBox>(branchForm, "m_cmbHConnect").Text);
                Field<TextBox>(branchForm, "m_txtName").Text = "H1/B1";
                Field<System.Windows.Forms.DoubleTextBox>(branchForm, "m_dtxtAA").Value = 400;
                Field<System.Windows.Forms.DoubleTextBox>(branchForm, "m_dtxtAB").Value = 300;
                Field<ComboBox>(branchForm, "m_cmbSpec").Text = "DUCT";
                Field<Button>(branchForm, "m_btnOk").PerformClick();
                mainForm.Close();

                Branch branch = Assert.IsType<Branch>(Assert.Single(hvac.SubObjects));
                Assert.Equal("RECT", branch.Hconnect);
                Assert.Equal("DUCT", branch.Dscode);
                Assert.Equal(300, branch.HSizeY);
                Assert.Same(branch, Application.Instance().ActiveObject);
                Assert.Equal("DUCT", HvacSpecManagger.Instance.ActiveHvacSpecName);
            }
            finally
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is PipeForm || form is SpecGeneratorForm || form is HvacMainForm || form is MBranchFrom)
                    {
                        form.Dispose();
                    }
                }
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
                Application.Instance().PelretecPath = oldRoot;
                ms_prjManager.SetValue(Application.Instance(), oldPrjManager);
                ms_classRelation.SetValue(null, null);
                ms_types.SetValue(null, null);
                ms_specPath.SetValue(HvacSpecManagger.Instance, oldSpecPath);
                HvacUIFactory.Instance.HvacUIConfig.LoadXml(oldHvacUI);
                Directory.Delete(root, true);
            }
        }
    }
}
