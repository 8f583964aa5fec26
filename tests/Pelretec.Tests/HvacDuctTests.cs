using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.HvacTransaction;
using Pelretec.HvacTransaction.HvacUI;
using Pelretec.PipeTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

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

        private static readonly FieldInfo ms_specPath = typeof(HvacSpecManagger).GetField("m_strSpecSavePath", BindingFlags.NonPublic | BindingFlags.Instance);

        [Fact]
        public void AnHvacUnderTheZoneGetsAMainBranchOfRectangularDuctsOnASpecOfTheSpecGenerator()
        {
            SamProject project = new SamProject(SamProject.Cata, SamProject.Design);
            string root = project.Root;
            string oldSpecPath = HvacSpecManagger.Instance.SpecSavePath;
            string oldHvacUI = HvacUIFactory.Instance.HvacUIConfig.OuterXml;
            // both read ROOT once per process: here the shipped files under this ROOT
            ms_specPath.SetValue(HvacSpecManagger.Instance, root + "\\Config\\HVAC\\Specs\\");
            HvacUIFactory.Instance.HvacUIConfig.Load(Path.Combine(root, "Config", "HVAC", "HvacUI.xml"));
            try
            {
                Project prj = project.Project;
                // the catalogue's HVAC spec (purpose HVAC, as the catalogue's spec setting gives it)
                Module cata = prj.OpenModule(Module.CataModule);
                Spwl spwl = new Spwl();
                spwl.Name = "/DUCTS";
                Spec spec = new Spec();
                spec.Name = "/D1";
                spec.Purpose = "HVAC";
                spwl.AddSub(spec);
                Save(cata, spwl, cata.Root);
                Module desi = prj.OpenModule(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                zone.Name = "/Z1";
                site.AddSub(zone);
                Save(desi, site, desi.Root);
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
                project.Dispose();
                ms_specPath.SetValue(HvacSpecManagger.Instance, oldSpecPath);
                HvacUIFactory.Instance.HvacUIConfig.LoadXml(oldHvacUI);
            }
        }

        /// <summary>
        /// The rectangular straight's catalogue component as HvacUI.xml names it, /HVAC-RECTSTRA:
        /// its data set's design parameters (the keys the dialog writes), two points along X at
        /// 0 and LENG, and a box of LENG by A by B.
        /// </summary>
        private static void SaveRectStraight(Module cata)
        {
            CatalogueNode node = (CatalogueNode)NodeObject.CreateInstance("CATA");
            node.Name = "/HVAC";
            Section sect = (Section)NodeObject.CreateInstance("SECT");
            node.AddSub(sect);
            Category cate = (Category)NodeObject.CreateInstance("CATE");
            cate.Name = "/HVAC-RECT";
            sect.AddSub(cate);
            DataSet dtse = (DataSet)NodeObject.CreateInstance("DTSE");
            cate.AddSub(dtse);
            string[] keys = { "AARR", "BARR", "ALEA", "BLEA", "LENG", "ARRJ", "LEAJ", "SHAP", "DESC", "MATL", "GAUG" };
            for (int i = 0; i < keys.Length; i++)
            {
                Data data = (Data)NodeObject.CreateInstance("DATA");
                data.Number = i + 1;
                data.Purpose = "DESP";
                data.DKey = keys[i];
                data.Dtitle = keys[i];
                data.Dproperty = "0";
                dtse.AddSub(data);
            }
            GTPortSet ptse = (GTPortSet)NodeObject.CreateInstance("PTSE");
            cate.AddSub(ptse);
            for (int n = 1; n <= 2; n++)
            {
                GTAxialPPoint pt = (GTAxialPPoint)NodeObject.CreateInstance("PTAX");
                pt.Number = n;
                pt.Paxis = n == 1 ? "-X" : "X";
                pt.Pdistance = n == 1 ? "0" : "DESP 5";
                pt.Pconnect = "RECT";
                pt.Pbore = "DESP 1";
                pt.Pwidth = "DESP 1";
                pt.Pheight = "DESP 2";
                ptse.AddSub(pt);
            }
            GeometrySet gmse = (GeometrySet)NodeObject.CreateInstance("GMSE");
            cate.AddSub(gmse);
            GTBox box = (GTBox)NodeObject.CreateInstance("SBOX");
            box.Px = "DESP 5 / 2";
            box.Py = "0";
            box.Pz = "0";
            box.Pxlength = "DESP 5";
            box.Pylength = "DESP 1";
            box.Pzlength = "DESP 2";
            gmse.AddSub(box);
            Component scom = (Component)NodeObject.CreateInstance("SCOM");
            scom.Name = "/HVAC-RECTSTRA";
            cate.AddSub(scom);
            Save(cata, node, cata.Root);
            scom.Dtref = dtse.Id;
            scom.Ptref = ptse.Id;
            scom.Gmref = gmse.Id;
            ITransaction tran = cata.Accessor.BeginTransaction();
            cata.Accessor.Update(scom);
            tran.Commit();
        }

        [Fact]
        public void AStraightDuctMadeInItsDialogHasItsCatalogueComponentsPortsAndBox()
        {
            SamProject project = new SamProject(SamProject.Cata, SamProject.Design);
            string root = project.Root;
            string oldSpecPath = HvacSpecManagger.Instance.SpecSavePath;
            string oldHvacUI = HvacUIFactory.Instance.HvacUIConfig.OuterXml;
            ms_specPath.SetValue(HvacSpecManagger.Instance, root + "\\Config\\HVAC\\Specs\\");
            HvacUIFactory.Instance.HvacUIConfig.Load(Path.Combine(root, "Config", "HVAC", "HvacUI.xml"));
            try
            {
                Project prj = project.Project;
                SaveRectStraight(prj.OpenModule(Module.CataModule));
                // the duct spec DUCT, as the spec generator saves it
                HvacSpec duct = new HvacSpec();
                duct.SheetMaterial = "GALV";
                HvacSpecItem item = new HvacSpecItem();
                item.MaxSize = 2000;
                item.Gauge = 0.75;
                duct.RectSpecList.Add(item);
                using (FileStream stream = File.Create(Path.Combine(root, "Config", "HVAC", "Specs", "DUCT.xml")))
                {
                    new System.Xml.Serialization.XmlSerializer(typeof(HvacSpec)).Serialize(stream, duct);
                }
                // a rectangular branch of 400 x 300 heading along X, under an HVAC
                Module desi = prj.OpenModule(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                site.AddSub(zone);
                Pipe hvac = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.HVAC);
                zone.AddSub(hvac);
                Branch branch = (Branch)NodeObject.CreateInstance(PdmsTypeManager.BRAN);
                branch.Name = "/B1";
                branch.Hconnect = "RECT";
                branch.HSizeX = 400;
                branch.HSizeY = 300;
                branch.HDirection = GeDirection3d.DX;
                branch.HPosition = new GePoint3d(0, 0, 0);
                branch.Dscode = "DUCT";
                hvac.AddSub(branch);
                Save(desi, site, desi.Root);
                Application.Instance().ActiveObject = branch;

                // NewHvac2: 矩形风管 > 直管, OK with its defaults (the branch's size, 1000 long)
                Assert.True(CadHost.RunCommand("NewHvac2"));
                HvacMainForm mainForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<HvacMainForm>(), f => f.Visible);
                Field<ListBox>(mainForm, "m_lstCategory").SelectedIndex = 1;
                Field<ListBox>(mainForm, "m_lstAvailableType").SelectedIndex = 0;
                RECTSTRA dlg = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<RECTSTRA>(), f => f.Visible);
                using (DialogCloser closer = new DialogCloser())
                {
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                    Assert.Equal("", closer.Shown);
                }
                mainForm.Close();

                PipeComponent strt = Assert.IsAssignableFrom<PipeComponent>(Assert.Single(branch.SubObjects));
                Assert.Equal("STRT", strt.Type);
                Assert.Equal(0.75, strt.GetDesparamByDkey("GAUG"));
                Assert.Equal("GALV", StringOperations.DecodeFloat(strt.GetDesparamByDkey("MATL")));
                Assert.True(strt.GetLeavePoint().Axis.Location.IsEqualTo(new GePoint3d(1000, 0, 0)));
                Assert.Single(((GmSet)strt.CreateEntity()).Portions);

                desi = project.Reopen(Module.DesignModule);
                PipeComponent read = Assert.IsAssignableFrom<PipeComponent>(desi.Accessor.Get(strt.Id));
                Assert.Equal(300, read.GetDesparamByDkey("BARR"));
                Assert.True(read.GetArrivePoint().Axis.Location.IsEqualTo(new GePoint3d(0, 0, 0)));
            }
            finally
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is HvacMainForm || form is HvacComponentsBaseDialog)
                    {
                        form.Dispose();
                    }
                }
                project.Dispose();
                ms_specPath.SetValue(HvacSpecManagger.Instance, oldSpecPath);
                HvacUIFactory.Instance.HvacUIConfig.LoadXml(oldHvacUI);
            }
        }
    }
}
