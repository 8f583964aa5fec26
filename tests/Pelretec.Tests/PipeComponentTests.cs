using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PipeTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// NewPipeComponent (message E_DESIGN/E_PIPECOMP_NEW) on a branch of a spec of the catalogue.
    /// Its handler carries the licence feature A3DModeling, which MessageCenter checks: the tests
    /// call the handler behind that check. The project (a catalogue and a design database, the
    /// shipped run/config) is made by SamProject. Runs in the collection "Application" (one
    /// Application singleton).
    /// </summary>
    [Collection("Application")]
    public class PipeComponentTests : IDisposable
    {
        private readonly SamProject m_project = new SamProject(SamProject.Cata, SamProject.Design);
        private readonly Module m_cata;
        private readonly Module m_desi;
        // The messages the job shows, and any other modal dialog by its type: closed until the test ends.
        private readonly DialogCloser m_messages = new DialogCloser(true);

        public PipeComponentTests()
        {
            m_cata = m_project.Open();
            m_desi = m_project.Open(Module.DesignModule);
        }

        public void Dispose()
        {
            m_messages.Dispose();
            foreach (Form form in System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>().ToList())
            {
                form.Dispose();
            }
            m_project.Dispose();
        }

        private static GmPPoint Port(GePoint3d location, GeDirection3d direction)
        {
            GmPPoint port = new GmPPoint();
            port.Axis = new GeAxis3d(location, direction);
            port.Bore = 100;
            return port;
        }

        /// <summary>
        /// Spec A1 of globe valves of bores 50 and 100, imported from Excel with the shipped
        /// configuration; the template's valve leaves at its point 2, 150 along -Y.
        /// </summary>
        private void ImportGlobeValves()
        {
            SaveTemplate(m_cata);
            GTPortSet ptse = (GTPortSet)m_cata.Accessor.GetFromFullName("/EXAMPLE-GLOBE-PENE-PT");
            GTAxialPPoint leave = new GTAxialPPoint();
            leave.Number = 2;
            leave.Pbore = "PARAM 1";
            leave.Paxis = "-Y";
            leave.Pdistance = "150";
            leave.Pwidth = "0";
            leave.Pheight = "0";
            Save(m_cata, leave, ptse);
            ImportValves(m_project.Root);
        }

        /// <summary>
        /// A branch of bore 100 in the spec, head at the origin facing +X, tail 1000 along X,
        /// saved in the design and made the active object; then the handler of NewPipeComponent.
        /// </summary>
        private Branch NewPipeComponentOnABranchOf(Spec spec)
        {
            Site site = new Site();
            site.Name = "/S1";
            Zone zone = new Zone();
            site.AddSub(zone);
            Pipe pipe = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.PIPE);
            pipe.Pspec = spec.Id;
            zone.AddSub(pipe);
            Branch branch = new Branch();
            branch.Pspec = spec.Id;
            pipe.AddSub(branch);
            branch.SetBranchHeadPort(Port(GePoint3d.Origin, GeDirection3d.DX));
            branch.SetBranchTailPort(Port(new GePoint3d(1000, 0, 0), GeDirection3d.DX.Reversed()));
            Save(m_desi, site, m_desi.Root);
            Application.Instance().ActiveObject = branch;

            typeof(PipeComponentForm).Assembly.GetType("Pelretec.PipeTransaction.PipeMessageHandler")
                .GetMethod("CreatePipeComponent", BindingFlags.Public | BindingFlags.Static)
                .Invoke(null, new object[] { new Pelretec.Msg.Message(PelretecEnum.E_DESIGN, PelretecEnum.E_PIPECOMP_NEW).AddParam(branch) });
            return branch;
        }

        [Fact]
        public void NewPipeComponentOffersTheImportedSpecsValvesAndMakesOneUnderTheBranch()
        {
            ImportGlobeValves();

            Branch branch = NewPipeComponentOnABranchOf((Spec)m_cata.Accessor.GetFromFullName("/A1"));
            PipeComponentForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>(), f => f.Visible);
            Assert.IsType<PipeComponentForm>(form);
            Assert.Equal("A1", form.selectSpecControl.m_specListBox.Text);
            ListBox types = Field<ListBox>(form, "m_typeListBox");
            Assert.Equal(new[] { "VALV", PdmsTypeManager.ASSEMBLIES }, types.Items.Cast<ComboBoxItem>().Select(i => (string)i.Tag));
            types.SelectedIndex = 0;
            Field<Button>(form, "m_btnCreate").PerformClick();
            // the catalogue has no connection compatibility table and the spec no tube: the
            // valve is put 100 along the head's axis, gets no leaving tube, and the user is told both
            Assert.Equal("端面类型不匹配，默认向后移动100mm;等级 A1 中没有公称直径为 100mm 的合适的直管!;", m_messages.Shown);

            PipeComponent valve = Assert.IsType<PipeComponent>(Assert.Single(branch.SubObjects));
            Spco spco = (Spco)m_cata.Accessor.Get(valve.Spref);
            Assert.Equal("/A1-GLOBE-100", m_cata.Accessor.Get(spco.Catref).Name);
            Assert.Equal("VALV", valve.Type);
            Assert.True(valve.GetArrivePoint().Axis.Location.IsEqualTo(new GePoint3d(100, 0, 0), 1e-9), "arrives at " + valve.GetArrivePoint().Axis.Location);
            Assert.Equal(valve.Id, Assert.Single(m_desi.Accessor.CreateCriteria(typeof(PipeComponent)).List<PipeComponent>()).Id);
        }

        /// <summary>A spec whose text names its kind, with one component of the type given and
        /// bore 100, saved in the catalogue.</summary>
        Spec SaveSpecOfOneComponent(string spwlName, string specName, string stext, string type)
        {
            Spwl spwl = (Spwl)NodeObject.CreateInstance(PdmsTypeManager.SPWL);
            spwl.Name = spwlName;
            Spec spec = (Spec)NodeObject.CreateInstance(PdmsTypeManager.SPEC);
            spec.Name = specName;
            spec.Question = "TYPE";
            spwl.AddSub(spec);
            Text text = (Text)NodeObject.CreateInstance(PdmsTypeManager.TEXT);
            text.Stext = stext;
            spec.AddSub(text);
            Sele sele = (Sele)NodeObject.CreateInstance(PdmsTypeManager.SELE);
            sele.Tanswer = type;
            sele.Question = "PBOR";
            spec.AddSub(sele);
            Spco spco = (Spco)NodeObject.CreateInstance(PdmsTypeManager.SPCO);
            spco.Answer = 100;
            sele.AddSub(spco);
            Save(m_cata, spwl, m_cata.Root);
            return spec;
        }

        [Fact]
        public void OnABranchOfACableTraySpecNewPipeComponentOpensTheTrayComponentForm()
        {
            // a spec whose text names it a cable-tray spec (SpecConfig's default: TRAY), with a
            // bend of bore 100
            Spec spec = SaveSpecOfOneComponent("/T", "/T1", "TRAY", "BEND");

            NewPipeComponentOnABranchOf(spec);
            Assert.Equal("", m_messages.Shown);
            PipeComponentForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeComponentFormForTray>(), f => f.Visible);
            Assert.Equal(new[] { "BEND" }, Field<ListBox>(form, "m_typeListBox").Items.Cast<ComboBoxItem>().Select(i => (string)i.Tag));
        }

        [Fact]
        public void NewPipeComponentOpenedAgainAfterAReverseInsertInsertsForwardAsItsDialogShows()
        {
            // a pipe spec (its text PIPE) with a valve of bore 100
            Spec spec = SaveSpecOfOneComponent("/P", "/P1", "PIPE", "VALV");

            Branch branch = NewPipeComponentOnABranchOf(spec);
            PipeComponentForm first = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>(), f => f.Visible);
            // the user picks reverse insertion (逆插), closes the dialog and opens it again
            Field<RadioButton>(first, "m_radBack").Checked = true;
            Assert.False(Pelretec.Design.DesignOrientation.PipeGlobalVar.Instance.Order);
            first.Close();
            typeof(PipeComponentForm).Assembly.GetType("Pelretec.PipeTransaction.PipeMessageHandler")
                .GetMethod("CreatePipeComponent", BindingFlags.Public | BindingFlags.Static)
                .Invoke(null, new object[] { new Pelretec.Msg.Message(PelretecEnum.E_DESIGN, PelretecEnum.E_PIPECOMP_NEW).AddParam(branch) });

            PipeComponentForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>(), f => f.Visible);
            Assert.True(Field<RadioButton>(form, "m_radFront").Checked);
            Assert.True(Pelretec.Design.DesignOrientation.PipeGlobalVar.Instance.Order);
        }

        [Fact]
        public void ReselectingAWholeBranchAtANewHeadBoreGivesItsComponentsThatBore()
        {
            ImportGlobeValves();
            Spec spec = (Spec)m_cata.Accessor.GetFromFullName("/A1");
            Spco[] spcos = AllBelow(spec).OfType<Spco>().ToArray();
            Spco valve50 = spcos.Single(s => m_cata.Accessor.Get(s.Catref).Name == "/A1-GLOBE-50");
            Spco valve100 = spcos.Single(s => m_cata.Accessor.Get(s.Catref).Name == "/A1-GLOBE-100");

            // a branch of bore 100 with a valve of bore 100, in the design
            Site site = new Site();
            site.Name = "/S1";
            Zone zone = new Zone();
            site.AddSub(zone);
            Pipe pipe = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.PIPE);
            pipe.Pspec = spec.Id;
            zone.AddSub(pipe);
            Branch branch = new Branch();
            branch.Pspec = spec.Id;
            branch.Hbore = 100;
            pipe.AddSub(branch);
            branch.SetBranchHeadPort(Port(GePoint3d.Origin, GeDirection3d.DX));
            branch.SetBranchTailPort(Port(new GePoint3d(1000, 0, 0), GeDirection3d.DX.Reversed()));
            PipeComponent valve = (PipeComponent)NodeObject.CreateInstance(PdmsTypeManager.VALV);
            valve.Spref = valve100.Id;
            branch.AddSub(valve);
            Save(m_desi, site, m_desi.Root);

            // the whole branch reselected at head and tail bore 50, as ModifyAllBranch's OK does
            Type transType = typeof(PipeComponentForm).Assembly.GetType("Pelretec.PipeTransaction.ReslectAllElementOfBranchTrans");
            object trans = Activator.CreateInstance(transType, branch, spec.Id, null, null, 50.0, 50.0);
            transType.GetMethod("Reselect").Invoke(trans, new object[] { true });

            Assert.Equal(50, branch.Hbore);
            Assert.Equal(valve50.Id, valve.Spref);
        }

        [Fact]
        public void AComponentMadeWithTheInsulationBoxTickedGetsTheChosenInsulationSpec()
        {
            ImportGlobeValves();
            // and an insulation spec (its text INSUL)
            Spec insulation = SaveSpecOfOneComponent("/I", "/I1", "INSUL", "INSU");

            Branch branch = NewPipeComponentOnABranchOf((Spec)m_cata.Accessor.GetFromFullName("/A1"));
            PipeComponentForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>(), f => f.Visible);
            // 保温等级: the box ticked and I1 chosen
            form.selectSpecControl.m_ckIspec.Checked = true;
            form.selectSpecControl.m_cmbIspec.SelectedItem = "I1";
            Field<ListBox>(form, "m_typeListBox").SelectedIndex = 0;
            Field<Button>(form, "m_btnCreate").PerformClick();

            PipeComponent valve = Assert.IsType<PipeComponent>(Assert.Single(branch.SubObjects));
            Assert.Equal(insulation.Id, valve.ISpec);
        }
    }
}
