/*
 * Drives the HVAC commands end to end through the CAD host on a fresh SamProject that has a
 * catalogue and a design database. Each test points the HvacSpecManagger and HvacUIFactory
 * singletons at that project's ROOT, runs a command, and fills the forms it opens through their
 * private fields. It then asserts on the design objects that were made, and on what a reopened
 * module reads back. The spec path, the UI XML, Application.Instance().ActiveObject and the open
 * forms are shared process state, so each test restores or disposes them in a finally block. The
 * tests belong to the xUnit "Application" collection, so they never run in parallel with the other
 * classes in that collection.
 */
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
        /// <summary>
        /// Runs once, before the first test here, so the commands of the assembly holding
        /// DaldaZo.InitPelretecProject are loaded into the host before any RunCommand call.
        /// </summary>
        static HvacDuctTests()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        /// <summary>
        /// Handle on the singleton's private spec folder field. The tests write this field directly
        /// to redirect the spec manager and write the old value back afterwards.
        /// </summary>
        private static readonly FieldInfo ms_specPath = typeof(HvacSpecManagger).GetField("m_strSpecSavePath", BindingFlags.NonPublic | BindingFlags.Instance);

        [Fact]
        public void AnHvacUnderTheZoneGetsAMainBranchOfRectangularDuctsOnASpecOfTheSpecGenerator()
        {
            // The project is disposed in the finally block only after the forms that use it are
            // disposed, and before the singletons are restored.
            SamProject project = new SamProject(SamProject.Cata, SamProject.Design);
            string root = project.Root;
            // Both values are kept so the finally block can put the singletons back for later
            // tests. The UI config is kept as XML text because Load replaces the document's
            // content in place.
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
                // Spec world /DUCTS with one spec /D1 of purpose HVAC; the pipe form's spec dialog
                // then offers it as the first trade's first spec.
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
                // NewHvac creates the HVAC under the active object, which is why the zone's single
                // sub-object is checked afterwards.
                Application.Instance().ActiveObject = zone;

                // NewHvac: the pipe form, its spec dialog, OK
                Assert.True(CadHost.RunCommand("NewHvac"));
                // Assert.Single with a predicate needs exactly one visible PipeForm; it fails if
                // the command opened none or left an older one showing.
                PipeForm pipeForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeForm>(), f => f.Visible);
                // The click opens PipeSpecification, and the second delegate works that dialog
                // while it is shown.
                WithDialog<PipeSpecification>(() => Field<Button>(pipeForm, "m_btnSpecSelect").PerformClick(), dlg =>
                {
                    Field<ListBox>(dlg, "m_lstboxTrade").SelectedIndex = 0;
                    Field<ListBox>(dlg, "m_listBoxSpec").SelectedIndex = 0;
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                });
                Field<Pelretec.Forms.PelretecTextBox>(pipeForm, "m_txtName").Text = "H1";
                Field<Button>(pipeForm, "m_btnOK").PerformClick();
                // The new HVAC is a Pipe of type HVAC whose Pspec is the Id of /D1, and it becomes
                // the active object.
                Pipe hvac = Assert.IsType<Pipe>(Assert.Single(zone.SubObjects));
                Assert.Equal(PdmsTypeManager.HVAC, hvac.Type);
                Assert.Equal(spec.Id, hvac.Pspec);
                Assert.Same(hvac, Application.Instance().ActiveObject);

                // SpecGenerator: a spec of one rectangular size range, saved as DUCT
                Assert.True(CadHost.RunCommand("SpecGenerator"));
                SpecGeneratorForm specForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<SpecGeneratorForm>(), f => f.Visible);
                // One rectangular size row whose 0.75 is the gauge read back below: a 400 by 300
                // rectangle falls in this row, so GetHvacSpecItem returns it.
                Field<DataGridView>(specForm, "m_dateviewRect").Rows.Add(0, 2000, "RJ", 1000, 0.75, 30, 1200);
                Field<TextBox>(specForm, "m_txtName").Text = "DUCT";
                // Save As writes the spec under the folder set on the spec manager above, so the
                // manager can find it by the name DUCT.
                Field<Button>(specForm, "m_btnSaveAs").PerformClick();
                specForm.Close();
                Assert.Equal(0.75, HvacSpecManagger.Instance.GetHvacSpec("DUCT").GetHvacSpecItem("RECT", 400, 300, 0, 0).Gauge);

                // NewHvac2: 暖通分支 > 主分支, rectangular, on spec DUCT
                Assert.True(CadHost.RunCommand("NewHvac2"));
                HvacMainForm mainForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<HvacMainForm>(), f => f.Visible);
                // Category 0, type 0 of the shipped HvacUI.xml opens the main-branch dialog; its
                // connection combo starts at rectangular.
                Field<ListBox>(mainForm, "m_lstCategory").SelectedIndex = 0;
                Field<ListBox>(mainForm, "m_lstAvailableType").SelectedIndex = 0;
                MBranchFrom branchForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<MBranchFrom>(), f => f.Visible);
                Assert.Equal("矩形", Field<ComboBox>(branchForm, "m_cmbHConnect").Text);
                Field<TextBox>(branchForm, "m_txtName").Text = "H1/B1";
                // A is 400 and B is 300; B comes back as the branch's HSizeY, and the spec name
                // becomes the branch's Dscode.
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
                // Applying the branch also makes DUCT the spec manager's active HVAC spec.
                Assert.Equal("DUCT", HvacSpecManagger.Instance.ActiveHvacSpecName);
            }
            finally
            {
                // ToList copies OpenForms first, because disposing a form removes it from that
                // collection, and changing a collection during its enumeration throws.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only the forms these commands open are disposed; any other open form is left
                    // alone.
                    if (form is PipeForm || form is SpecGeneratorForm || form is HvacMainForm || form is MBranchFrom)
                    {
                        form.Dispose();
                    }
                }
                project.Dispose();
                // Restored after the project is gone, so the next test starts from the
                // process-wide settings.
                ms_specPath.SetValue(HvacSpecManagger.Instance, oldSpecPath);
                HvacUIFactory.Instance.HvacUIConfig.LoadXml(oldHvacUI);
            }
        }

        /// <summary>
        /// The catalogue components as HvacUI.xml names them, each in a category of its own: the
        /// rectangular straight /HVAC-RECTSTRA and the oval-to-round transition /HVAC-TRANFORD,
        /// each with a data set of the design parameters (the keys the dialogs write), two points
        /// along X at 0 and LENG, and a box of LENG by A by B (a snout from A to the outlet's
        /// diameter for the transition).
        /// </summary>
        private static void SaveHvacComponents(Module cata)
        {
            // Builds catalogue /HVAC with one section and two categories, one per dialog: RECTSTRA
            // and TRANFORD.
            CatalogueNode node = (CatalogueNode)NodeObject.CreateInstance("CATA");
            node.Name = "/HVAC";
            Section sect = (Section)NodeObject.CreateInstance("SECT");
            node.AddSub(sect);
            Component rect = SaveHvacCategory(sect, "RECT", "RECTSTRA", "RECT", "RECT");
            Component tran = SaveHvacCategory(sect, "TRAN", "TRANFORD", "OVAL", "CIRC");
            Save(cata, node, cata.Root);
            // The Dtref, Ptref and Gmref references are set after the tree is saved, from the one
            // data, port and geometry set beside each component, and written back inside one
            // committed transaction.
            ITransaction transaction = cata.Accessor.BeginTransaction();
            foreach (Component scom in new[] { rect, tran })
            {
                // Single throws if a category held more or fewer than one set of a kind;
                // SaveHvacCategory adds exactly one of each.
                scom.Dtref = scom.Owner.SubObjects.OfType<DataSet>().Single().Id;
                scom.Ptref = scom.Owner.SubObjects.OfType<GTPortSet>().Single().Id;
                scom.Gmref = scom.Owner.SubObjects.OfType<GeometrySet>().Single().Id;
                cata.Accessor.Update(scom);
            }
            transaction.Commit();
        }

        /// <summary>
        /// Makes category /HVAC-shape holding a data set, a two-point port set, one primitive and
        /// the component /HVAC-dialog. It returns the component unsaved, with its references still
        /// unset.
        /// </summary>
        private static Component SaveHvacCategory(Section sect, string shape, string dialog, string arrive, string leave)
        {
            Category cate = (Category)NodeObject.CreateInstance("CATE");
            cate.Name = "/HVAC-" + shape;
            sect.AddSub(cate);
            DataSet dtse = (DataSet)NodeObject.CreateInstance("DTSE");
            cate.AddSub(dtse);
            // The keys are numbered 1 to 11 in this order, so DESP 1 is AARR, DESP 2 is BARR, DESP
            // 3 is ALEA and DESP 5 is LENG.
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
            // Point 1 sits at distance 0 facing -X and takes the arrive connection; point 2 sits
            // at LENG facing X and takes the leave connection. For TRAN that gives OVAL in and
            // CIRC out.
            for (int n = 1; n <= 2; n++)
            {
                GTAxialPPoint pt = (GTAxialPPoint)NodeObject.CreateInstance("PTAX");
                pt.Number = n;
                pt.Paxis = n == 1 ? "-X" : "X";
                pt.Pdistance = n == 1 ? "0" : "DESP 5";
                pt.Pconnect = n == 1 ? arrive : leave;
                // the round outlet's size is its diameter, ALEA
                pt.Pbore = n == 2 && leave == "CIRC" ? "DESP 3" : "DESP 1";
                pt.Pwidth = pt.Pbore;
                pt.Pheight = n == 2 && leave == "CIRC" ? "DESP 3" : "DESP 2";
                ptse.AddSub(pt);
            }
            GeometrySet gmse = (GeometrySet)NodeObject.CreateInstance("GMSE");
            cate.AddSub(gmse);
            // The transition gets a snout along X from diameter A at 0 to ALEA at LENG.
            if (leave == "CIRC")
            {
                GTSnout snout = (GTSnout)NodeObject.CreateInstance("LSNO");
                snout.Paaxis = "X";
                snout.Pbaxis = "Y";
                snout.Pbdistance = "0";
                snout.Ptdistance = "DESP 5";
                snout.Pbdiameter = "DESP 1";
                snout.Ptdiameter = "DESP 3";
                snout.Poffset = "0";
                gmse.AddSub(snout);
            }
            else
            {
                GTBox box = (GTBox)NodeObject.CreateInstance("SBOX");
                // The box is centred at LENG / 2, so it spans the two ports. For example, with
                // LENG 1000 the centre is at 500 and the box runs from 0 to 1000 by A by B.
                box.Px = "DESP 5 / 2";
                box.Py = "0";
                box.Pz = "0";
                box.Pxlength = "DESP 5";
                box.Pylength = "DESP 1";
                box.Pzlength = "DESP 2";
                gmse.AddSub(box);
            }
            // The component is named after the dialog, /HVAC-RECTSTRA or /HVAC-TRANFORD.
            Component scom = (Component)NodeObject.CreateInstance("SCOM");
            scom.Name = "/HVAC-" + dialog;
            cate.AddSub(scom);
            return scom;
        }

        /// <summary>
        /// On a project with the catalogue's HVAC components and the duct spec DUCT (as the spec
        /// generator saves it), a branch of 400 x 300 heading along X from the origin under an
        /// HVAC, active; NewHvac2, the category and type picked in its main window, then test on
        /// the component dialog it opens.
        /// </summary>
        private static void WithComponentDialog<T>(string hconnect, int category, Action<SamProject, Branch, T> test) where T : HvacComponentsBaseDialog
        {
            // Uses the same redirect-and-restore pattern as the main-branch test; the component
            // catalogue and the duct spec are added before any command runs.
            SamProject project = new SamProject(SamProject.Cata, SamProject.Design);
            string root = project.Root;
            string oldSpecPath = HvacSpecManagger.Instance.SpecSavePath;
            string oldHvacUI = HvacUIFactory.Instance.HvacUIConfig.OuterXml;
            ms_specPath.SetValue(HvacSpecManagger.Instance, root + "\\Config\\HVAC\\Specs\\");
            HvacUIFactory.Instance.HvacUIConfig.Load(Path.Combine(root, "Config", "HVAC", "HvacUI.xml"));
            try
            {
                Project prj = project.Project;
                SaveHvacComponents(prj.OpenModule(Module.CataModule));
                // A spec of GALV sheet with one rectangular item of gauge 0.75 up to size 2000.
                // These are the GAUG and MATL values the straight test expects.
                HvacSpec duct = new HvacSpec();
                duct.SheetMaterial = "GALV";
                HvacSpecItem item = new HvacSpecItem();
                item.MaxSize = 2000;
                item.Gauge = 0.75;
                duct.RectSpecList.Add(item);
                // File.Create overwrites any DUCT.xml already in this project's spec folder.
                using (FileStream stream = File.Create(Path.Combine(root, "Config", "HVAC", "Specs", "DUCT.xml")))
                {
                    new System.Xml.Serialization.XmlSerializer(typeof(HvacSpec)).Serialize(stream, duct);
                }
                Module desi = prj.OpenModule(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                site.AddSub(zone);
                Pipe hvac = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.HVAC);
                zone.AddSub(hvac);
                Branch branch = (Branch)NodeObject.CreateInstance(PdmsTypeManager.BRAN);
                branch.Name = "/B1";
                // The branch runs along +X from the origin, 400 by 300. Its Hconnect comes from
                // the caller, so the same setup serves rectangular, oval and round branches.
                branch.Hconnect = hconnect;
                branch.HSizeX = 400;
                branch.HSizeY = 300;
                branch.HDirection = GeDirection3d.DX;
                branch.HPosition = new GePoint3d(0, 0, 0);
                branch.Dscode = "DUCT";
                hvac.AddSub(branch);
                Save(desi, site, desi.Root);
                // NewHvac2 acts on the active object, so the branch must be active before the
                // command runs.
                Application.Instance().ActiveObject = branch;

                Assert.True(CadHost.RunCommand("NewHvac2"));
                HvacMainForm mainForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<HvacMainForm>(), f => f.Visible);
                // The index selects the category in the shipped config; callers pass 1 for
                // straights and 4 for transitions.
                Field<ListBox>(mainForm, "m_lstCategory").SelectedIndex = category;
                Field<ListBox>(mainForm, "m_lstAvailableType").SelectedIndex = 0;
                // The picked type must have opened exactly one visible dialog of the expected type
                // T.
                T dlg = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<T>(), f => f.Visible);
                // The test runs inside the try block, so forms are disposed and singletons
                // restored even when an assertion fails.
                test(project, branch, dlg);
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

        [Fact]
        public void AStraightDuctMadeInItsDialogHasItsCatalogueComponentsPortsAndBox()
        {
            // NewHvac2: 矩形风管 > 直管, OK with its defaults (the branch's size, 1000 long)
            WithComponentDialog<RECTSTRA>("RECT", 1, (project, branch, dlg) =>
            {
                using (DialogCloser closer = new DialogCloser())
                {
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                    Assert.Equal("", closer.Shown);
                }

                // With the defaults, the straight runs 1000 along X from the branch head. Its
                // gauge and material come from the DUCT spec, and its one geometry portion comes
                // from the catalogue box.
                PipeComponent strt = Assert.IsAssignableFrom<PipeComponent>(Assert.Single(branch.SubObjects));
                Assert.Equal("STRT", strt.Type);
                Assert.Equal(0.75, strt.GetDesparamByDkey("GAUG"));
                Assert.Equal("GALV", StringOperations.DecodeFloat(strt.GetDesparamByDkey("MATL")));
                Assert.True(strt.GetLeavePoint().Axis.Location.IsEqualTo(new GePoint3d(1000, 0, 0)));
                Assert.Single(((GmSet)strt.CreateEntity()).Portions);

                // Reopening reads the component from the stored database, so these checks cover
                // what was saved, not just the objects in memory.
                Module desi = project.Reopen(Module.DesignModule);
                PipeComponent read = Assert.IsAssignableFrom<PipeComponent>(desi.Accessor.Get(strt.Id));
                Assert.Equal(300, read.GetDesparamByDkey("BARR"));
                Assert.True(read.GetArrivePoint().Axis.Location.IsEqualTo(new GePoint3d(0, 0, 0)));
            });
        }

        [Fact]
        public void AnOvalToRoundTransitionMadeInItsDialogGoesFromTheOvalBranchToARoundOutlet()
        {
            // NewHvac2: 变径风管 > 扁圆变圆, outlet diameter 250, 300 long by default
            WithComponentDialog<TRANFORD>("OVAL", 4, (project, branch, dlg) =>
            {
                // The outlet diameter ALEA is set through the dialog's field, found by its
                // upper-cased key.
                dlg.FindControlByName("ALEA").Text = "250";
                using (DialogCloser closer = new DialogCloser())
                {
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                    Assert.Equal("", closer.Shown);
                }

                PipeComponent trns = Assert.IsAssignableFrom<PipeComponent>(Assert.Single(branch.SubObjects));
                Assert.Equal("TRNS", trns.Type);
                // The connection types come from the TRAN category's port set: OVAL arrives and
                // CIRC leaves.
                Assert.Equal("OVAL", trns.GetArrivePoint().ConnectionType);
                Assert.Equal("CIRC", trns.GetLeavePoint().ConnectionType);
                Assert.True(trns.GetLeavePoint().Axis.Location.IsEqualTo(new GePoint3d(300, 0, 0)));
                Assert.Single(((GmSet)trns.CreateEntity()).Portions);

                Module desi = project.Reopen(Module.DesignModule);
                PipeComponent read = Assert.IsAssignableFrom<PipeComponent>(desi.Accessor.Get(trns.Id));
                Assert.Equal(trns.Spref, read.Spref);
                // AARR 400 is the branch's HSizeX, read back from the database.
                Assert.Equal(400, read.GetDesparamByDkey("AARR"));
                Assert.Equal(250, read.GetDesparamByDkey("ALEA"));
            });
        }

        [Fact]
        public void ARoundMainBranchAppliedInItsModifyDialogStaysRound()
        {
            // 修改 in the main window on a round branch: the main-branch dialog shows 圆形, and
            // 应用 keeps the branch round
            WithComponentDialog<RECTSTRA>("CIRC", 1, (project, branch, dlg) =>
            {
                // The straight's dialog is not used here; the main window stays open for Modify.
                dlg.Close();
                // the branch's spec in the spec list, as the spec generator saves it
                Assert.True(HvacSpecManagger.Instance.Save(HvacSpecManagger.Instance.GetHvacSpec("DUCT"), "DUCT"));
                HvacMainForm mainForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<HvacMainForm>(), f => f.Visible);
                // The branch is still the active object, so Modify opens the main-branch dialog on
                // it.
                Field<Button>(mainForm, "m_btnModifyCE").PerformClick();
                MBranchFrom branchForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<MBranchFrom>(), f => f.Visible);
                Assert.Equal("圆形", Field<ComboBox>(branchForm, "m_cmbHConnect").Text);
                using (DialogCloser closer = new DialogCloser())
                {
                    Field<Button>(branchForm, "m_btnOk").PerformClick();
                    Assert.Equal("", closer.Shown);
                }

                Module desi = project.Reopen(Module.DesignModule);
                // The stored branch must still read CIRC after the dialog is applied.
                Assert.Equal("CIRC", Assert.IsType<Branch>(desi.Accessor.Get(branch.Id)).Hconnect);
            });
        }

        [Fact]
        public void AfterModifyingAStraightTheNextTypePickedOpensItsDialogToCreate()
        {
            // 修改 on a straight opens its dialog to modify it; 变径风管 > 扁圆变圆 picked next
            // opens that dialog to create a fitting, not to modify the straight
            WithComponentDialog<RECTSTRA>("RECT", 1, (project, branch, dlg) =>
            {
                using (DialogCloser closer = new DialogCloser())
                {
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                    Assert.Equal("", closer.Shown);
                }
                // The new straight is made active, so Modify opens its own dialog rather than the
                // branch's.
                Application.Instance().ActiveObject = Assert.Single(branch.SubObjects);
                HvacMainForm mainForm = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<HvacMainForm>(), f => f.Visible);
                Field<Button>(mainForm, "m_btnModifyCE").PerformClick();
                Assert.Equal(OPNEMODEL.eMODIFY, Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<RECTSTRA>(), f => f.Visible).OpenModel);

                using (DialogCloser closer = new DialogCloser())
                {
                    // The category change and type pick run inside a DialogCloser.
                    Field<ListBox>(mainForm, "m_lstCategory").SelectedIndex = 4;
                    Field<ListBox>(mainForm, "m_lstAvailableType").SelectedIndex = 0;
                }
                // The transition dialog must open in create mode, even though the last dialog
                // opened was modifying the straight.
                Assert.Equal(OPNEMODEL.eCREATE, Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<TRANFORD>(), f => f.Visible).OpenModel);
            });
        }

        [Fact]
        public void ASubBranchConnectedToACentrifugalFanPicksAFanAndToAFreshAirUnitAnAirHandlingUnit()
        {
            // Only the types matter here; the scripted editor hands these two objects out as
            // picks.
            PipeComponent fan = new PipeComponent();
            fan.Type = PdmsTypeManager.HFAN;
            PipeComponent ahu = new PipeComponent();
            ahu.Type = PdmsTypeManager.AHU;
            ScriptedEditor editor = new ScriptedEditor();
            editor.PickEntity(fan);
            editor.PickEntity(ahu);
            using (SamProject project = new SamProject(SamProject.Cata, SamProject.Design))
            using (SBranchFrom form = new SBranchFrom(OPNEMODEL.eCREATE))
            {
                // Installs the scripted editor for the picks, and Release in the finally block
                // removes it again even if an assertion fails.
                ScriptedDocumentManager.Use(editor);
                try
                {
                    // GetRefNode is private, so it is invoked by reflection. args carries its out
                    // parameter, which holds the picked node after each call.
                    MethodInfo getRefNode = typeof(SBranchFrom).GetMethod("GetRefNode", BindingFlags.NonPublic | BindingFlags.Instance);
                    object[] args = { null };
                    // 连接到: 离心风机 picks a fan (HFAN), 鲜风机组 an air handling unit (AHU)
                    Field<ComboBox>(form, "m_cmbHeadConnectTo").Text = "离心风机";
                    // The picks come back in queued order, so the first call gets the fan and the
                    // second gets the AHU.
                    Assert.True((bool)getRefNode.Invoke(form, args));
                    Assert.Same(fan, args[0]);
                    Field<ComboBox>(form, "m_cmbHeadConnectTo").Text = "鲜风机组";
                    Assert.True((bool)getRefNode.Invoke(form, args));
                    Assert.Same(ahu, args[0]);
                }
                finally
                {
                    ScriptedDocumentManager.Release();
                }
            }
        }

        [Fact]
        public void ASubBranchModifiedToConnectToATeeOfAnHvacOffTheOriginHasItsHeadAtTheTeesOutlet()
        {
            WithComponentDialog<RECTSTRA>("RECT", 1, (project, branch, dlg) =>
            {
                using (DialogCloser closer = new DialogCloser())
                {
                    Field<Button>(dlg, "m_btnOK").PerformClick();
                }
                // the straight stands for the tee; the HVAC is moved 500 up from the origin
                PipeComponent tee = Assert.IsAssignableFrom<PipeComponent>(Assert.Single(branch.SubObjects));
                // Retyping the straight as THRE lets it be picked as a tee. Moving the HVAC to z
                // 500 puts the owner off the origin.
                tee.Type = PdmsTypeManager.THRE;
                ((DesignNodeObject)branch.Owner).Pos = new GePoint3d(0, 0, 500);
                Branch sub = (Branch)NodeObject.CreateInstance(PdmsTypeManager.BRAN);
                sub.Name = "/B2";
                // /B2 is saved under the same HVAC as the first branch.
                Save(project.Open(Module.DesignModule), sub, branch.Owner);
                Application.Instance().ActiveObject = sub;
                ScriptedEditor editor = new ScriptedEditor();
                editor.PickEntity(tee);
                ScriptedDocumentManager.Use(editor);
                try
                {
                    // 修改支管道: 连接到 三通, the tee picked, 应用
                    using (DialogCloser closer = new DialogCloser())
                    using (SBranchFrom form = new SBranchFrom(OPNEMODEL.eMODIFY))
                    {
                        // The form is shown before its fields are set and OK is clicked.
                        form.Show();
                        Field<ComboBox>(form, "m_cmbHeadConnectTo").Text = "三通";
                        Field<Button>(form, "m_btnOk").PerformClick();
                        Assert.Equal("", closer.Shown);
                    }
                }
                finally
                {
                    ScriptedDocumentManager.Release();
                }

                // The sub-branch's head port must land exactly on the tee's leave point, even
                // though the HVAC has been moved.
                Assert.True(sub.GetBranchHeadPort().Axis.Location.IsEqualTo(tee.GetLeavePoint().Axis.Location));
            });
        }
    }
}
