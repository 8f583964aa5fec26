using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.AslModeller;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Message = Pelretec.Msg.Message;
using Frmw = Pelretec.Design.StructDomain.FrameWork;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The structure commands' handler (047 StructMessageHandle), one job a family: a structure
    /// made through its name dialog, a ladder built by the ladder modeller, a beam placed between
    /// two picked points, a panel drawn point by point, and a wall fitting asked of a node that is
    /// no wall. The structure, the ladder and the beam are read back from the design database.
    /// </summary>
    [Collection("Application")]
    public class StructureTests : IDisposable
    {
        private static object Field(Type type, object obj, string strName)
        {
            return type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private const string Prj = "STRT";
        private readonly object m_oldPrjManager = ms_prjManager.GetValue(Application.Instance());
        private readonly TestRoot m_root;
        private readonly LoginInfo m_info;
        private Project m_project;
        private Module m_module;
        private Zone m_zone;

        /// <summary>
        /// A ROOT whose class relations hold the structure's types, with a project made by the
        /// launcher and a design database made by the admin; logged in, with the zone /S1/Z1
        /// saved in it.
        /// </summary>
        public StructureTests()
        {
            string types = "";
            foreach (string type in new[] { "Zone", "Site", "StructDomain.Struct STRU", "StructDomain.FrameWork FRMW", "StructDomain.SubStruct SUBS",
                "StructDomain.StructSection SCTN", "StructDomain.Pane PANE", "StructDomain.Ploo PLOO",
                "Primitives.GTDesBox BOX", "Primitives.GTDesCylinder CYLI", "Primitives.GTDesCircularTorus CTOR", "Primitives.GTDesRectangularTorus RTOR",
                "Primitives.GTDesDish DISH", "Primitives.GTDesCone CONE", "Primitives.GTDesSnout SNOU", "Primitives.GTDesPyramid PYRA" })
            {
                string[] parts = type.Split(' ');
                string code = parts.Length > 1 ? parts[1] : parts[0].ToUpper();
                types += "<" + code + " ClassName=\"Pelretec.Design." + parts[0] + "\" Module=\"DESI\" />";
            }
            m_root = new TestRoot("<ClassRelation><Types>" + types + "</Types><Relations>" +
                "<ZONE><STRU Name=\"结构\" Command=\"STRU\" ClassName=\"Pelretec.Design.StructDomain.Struct\" /></ZONE>" +
                "<STRU><FRMW Name=\"框架\" Command=\"FRMW\" ClassName=\"Pelretec.Design.StructDomain.FrameWork\" /></STRU>" +
                "<FRMW><SCTN Name=\"型钢\" Command=\"SCTN\" ClassName=\"Pelretec.Design.StructDomain.StructSection\" />" +
                "<PANE Name=\"板\" Command=\"PANE\" ClassName=\"Pelretec.Design.StructDomain.Pane\" /></FRMW>" +
                "</Relations><STypes/></ClassRelation>");
            ms_prjManager.SetValue(Application.Instance(), null);
            m_info = TestRoot.MakeProject(Prj, "DESIGN1");

            Site site = new Site();
            site.Name = "/S1";
            m_zone = new Zone();
            m_zone.Name = "/Z1";
            Open();
            Assert.True(CommonTransInterface.CreateNodeToParent(site, m_module.Root, false));
            Assert.True(CommonTransInterface.CreateNodeToParent(m_zone, site, false));
        }

        private void Open()
        {
            m_project = TestRoot.Login(m_info);
            m_module = m_project.OpenModule(Module.DesignModule);
        }

        /// <summary>The project closed and opened again: the zone as read from the design database.</summary>
        private Zone Reopen()
        {
            Application.Instance().CloseProject(Prj, ProjectType.ePelretecType);
            ms_prjManager.SetValue(Application.Instance(), null);
            Open();
            return (Zone)m_module.Root.SubObjects.OfType<Site>().Single().SubObjects.Single();
        }

        public void Dispose()
        {
            Application.Instance().CloseProject(Prj, ProjectType.ePelretecType);
            m_root.Dispose();
            ms_prjManager.SetValue(Application.Instance(), m_oldPrjManager);
        }

        /// <summary>
        /// Runs the action; each message box it shows (a modal form of Mono's) is read and closed.
        /// Their texts, in order.
        /// </summary>
        private static List<string> Boxes(Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        shown.Add((string)Field(box.GetType(), box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        private static T Create<T>(NodeObject owner, string strName) where T : NodeObject, new()
        {
            T node = new T();
            node.Name = strName;
            Assert.True(CommonTransInterface.CreateNodeToParent(node, owner, false));
            return node;
        }

        [Fact]
        public void NewStruOpensTheNameDialogWhoseOkMakesTheStructureUnderTheZone()
        {
            Application.Instance().ActiveObject = m_zone;

            // the command NewStru sends the active node and the type it makes
            new Message("NewStru").AddParam(m_zone).AddParam(PdmsTypeManager.STRU).Invoke();
            Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => f.Visible && f.GetType().Name == "NewStructTransaction");
            Assert.Equal("/Z1_ST001", ((TextBox)Field(form.GetType(), form, "m_txtName")).Text);
            ((Button)Field(form.GetType(), form, "m_btnOK")).PerformClick();

            Assert.False(form.Visible);
            Struct stru = Assert.IsType<Struct>(Assert.Single(Reopen().SubObjects));
            Assert.Equal("/Z1_ST001", stru.Name);
        }

        [Fact]
        public void NewLadderBuildsTheNamedFrontExitLadderWithItsBoltedHandrailPlatesAndPipes()
        {
            Application.Instance().ActiveObject = m_zone;

            Assert.Empty(Boxes(delegate { new Message("NewLadder").Invoke(); }));
            ladder form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<ladder>(), f => f.Visible);
            ((TextBox)Field(typeof(ladder), form, "Ladder_Name")).Text = "/LAD1";
            // the straight ladder (front exit), 2000 high, 200 clear of the wall: at most 2300
            // high, the default bolted handrail (JF) takes its short form
            ((TabControl)Field(typeof(ladder), form, "ladderSelect_tabControl")).SelectedIndex = 1;
            ((Control)Field(typeof(ladder), form, "m_dtxtFEHeight")).Text = "2000";
            ((Control)Field(typeof(ladder), form, "m_dtxtFEClearance")).Text = "200";
            Assert.Empty(Boxes(((Button)Field(typeof(ladder), form, "Lad_button_ok")).PerformClick));

            // read back from the design database
            Struct stru = Assert.IsType<Struct>(Assert.Single(Reopen().SubObjects));
            Assert.Equal("/LAD1", stru.Name);
            List<NodeObject> parts = stru.SubObjects.SelectMany(s => s.SubObjects).ToList();
            // HEI 2000, CLE 200 and the defaults HC 535, HI 76, HD 38: each side plate runs
            // CLE + HI + HD/2 = 295 along Y and is centred on its given point, a soft obstruction
            // on levels 2 to 4, as the handrail's other forms give their plates
            GTDesBox plate = parts.OfType<GTDesBox>().Single(b => b.Xlength == 6 && b.Zlength == 535 && b.GetPos().X > 0);
            Assert.True(plate.GetPos().IsEqualTo(new GePoint3d(319, 147.5, 2267.5), 1e-6), "plate at " + plate.GetPos());
            Assert.Equal(295, plate.Ylength, 6);
            Assert.Equal(new[] { 2, 2, 4 }, new[] { plate.Obstruct, plate.LowerBoundOfLevels, plate.UpperBoundOfLevels });
            // the 165 long pipes of the lower rail run from their top end at X 488 and -323
            // towards -X, so they stand mirrored about the ladder's middle
            double[] pipes = parts.OfType<GTDesCylinder>().Where(c => c.Height == 165).Select(c => Math.Round(c.GetPos().X, 6)).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { -405.5, 405.5 }, pipes);
        }

        [Fact]
        public void NewBeamPlacesABeamBetweenThePickedPointsWithTheProfileOfTheFramesBeams()
        {
            // a catalogue module, kept in memory, holding the section profile the frame's first
            // beam refers to
            PelretecAccessor cataAccessor = new PelretecAccessor();
            World cataWorld = new World();
            cataWorld.Accessor = cataAccessor;
            ((Dictionary<string, Module>)typeof(Project).GetField("m_ModuleDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_project))
                .Add(Module.CataModule, new Module(m_project, Module.CataModule, cataWorld, cataAccessor));
            Spco profile = new Spco();
            profile.Id = new ObjectId("=7/12");
            cataWorld.AddSub(profile);
            cataAccessor.HashCache[profile.Id] = profile;
            Frmw frmw = Create<Frmw>(Create<Struct>(m_zone, "/ST1"), "/FR1");
            StructSection first = new StructSection();
            first.Purpose = "BEAM";
            first.Spref = profile.Id;
            first.Jusline = "TOS";
            Assert.True(CommonTransInterface.CreateNodeToParent(first, frmw, false));
            Application.Instance().ActiveObject = frmw;
            IGrDocument document = Application.DocumentManager.CurrentDocument;
            IEditor editor = document.Editor;
            // the drawing's editor, with the beam's point prompts answered and then cancelled
            ScriptedEditor points = new ScriptedEditor(editor);
            points.PickPointsThenCancel(new GePoint3d(0, 0, 3000), new GePoint3d(6000, 0, 3000));
            document.Editor = points;
            try
            {
                Assert.Empty(Boxes(delegate { new Message("NewBeam").Invoke(); }));
            }
            finally
            {
                document.Editor = editor;
            }

            StructSection beam = Assert.IsType<StructSection>(frmw.SubObjects.Last());
            Assert.NotSame(first, beam);
            Assert.Equal("BEAM", beam.Purpose);
            Assert.Equal(profile.Id, beam.Spref);
            Assert.Equal("TOS", beam.Jusline);
            Assert.True(beam.StartPosition.IsEqualTo(new GePoint3d(0, 0, 3000), 1e-9), "start at " + beam.StartPosition);
            Assert.True(beam.EndPosition.IsEqualTo(new GePoint3d(6000, 0, 3000), 1e-9), "end at " + beam.EndPosition);
            Assert.True(beam.StartDrn.IsEqualTo(GeDirection3d.DX) && beam.EndDrn.IsEqualTo(GeDirection3d.DX.Reversed()));
            // read back from the design database
            StructSection saved = Assert.Single(Reopen().SubObjects.Single().SubObjects.Single().SubObjects.OfType<StructSection>(), s => s.Id == beam.Id);
            Assert.Equal(profile.Id, saved.Spref);
            Assert.True(saved.EndPosition.IsEqualTo(new GePoint3d(6000, 0, 3000), 1e-9), "saved end at " + saved.EndPosition);
        }

        [Fact]
        public void NewPaneDrawsAPanelThroughTheTypedCornersUnderTheFrame()
        {
            Frmw frmw = Create<Frmw>(Create<Struct>(m_zone, "/ST1"), "/FR1");
            Application.Instance().ActiveObject = frmw;

            // the corners, then F(inish)
            CadHost.Type("0,0,0 2000,0,0 2000,1500,0 F");
            Assert.Empty(Boxes(delegate { new Message("NewPane").Invoke(); }));

            Pane pane = Assert.IsType<Pane>(Assert.Single(frmw.SubObjects));
            Assert.Equal(3, pane.SubObjects.SelectMany(l => l.SubObjects).Count());
        }

        [Fact]
        public void NewPaneKeepsItsCornersWhenTheThirdIsTakenBackAndTypedAgain()
        {
            Frmw frmw = Create<Frmw>(Create<Struct>(m_zone, "/ST1"), "/FR1");
            Application.Instance().ActiveObject = frmw;

            // three corners away from the origin, the third taken back (Z) and typed again, then F
            CadHost.Type("1000,1000,0 3000,1000,0 3000,2500,0 Z 3000,2500,0 F");
            Assert.Empty(Boxes(delegate { new Message("NewPane").Invoke(); }));

            Pane pane = Assert.IsType<Pane>(Assert.Single(frmw.SubObjects));
            GeTransformation3d trans = pane.GetTransform(null);
            List<GePoint3d> corners = pane.SubObjects.SelectMany(l => l.SubObjects).OfType<StructVertex>().Select(v => trans * v.Pos).ToList();
            GePoint3d[] typed = { new GePoint3d(1000, 1000, 0), new GePoint3d(3000, 1000, 0), new GePoint3d(3000, 2500, 0) };
            Assert.Equal(3, corners.Count);
            for (int i = 0; i < 3; i++)
                Assert.True(corners[i].IsEqualTo(typed[i], 1e-6), "corner " + i + " at " + corners[i]);
        }

        [Fact]
        public void NewWfitAskedOfANodeThatIsNoWallOnlySaysSo()
        {
            Application.Instance().ActiveObject = m_zone;
            List<string> shown = Boxes(delegate { new Message("NewWFIT").Invoke(); });

            Assert.Equal(new[] { "请选择墙类型节点！" }, shown);
            Assert.Empty(m_zone.SubObjects);
            Assert.DoesNotContain(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => f.Visible && f.GetType().Name == "WallFittingForm");
        }
    }
}

namespace Pelretec.Tests
{
    /// <summary>
    /// Beams, columns, braces and walls on a section profile made in the project's catalogue as a
    /// user makes it: each node through the catalogue tree's create path (a type its class
    /// relations offer under the node, made there), a steel spec holding the profile, and the
    /// profile picked in steelProfile's dialog. Project SAM with a catalogue and a design database.
    /// </summary>
    [Collection("Application")]
    public class StructureProfileTests : IDisposable
    {
        private readonly SamProject m_project = new SamProject(SamProject.Cata, SamProject.Design);
        private readonly Spco m_profile;
        private readonly Frmw m_frmw;

        public StructureProfileTests()
        {
            m_profile = MakeProfile(m_project.Open());

            Module desi = m_project.Open(Module.DesignModule);
            m_frmw = Make<Frmw>(Make(Make(Make(desi.Root, "SITE", "/SITE-F"), "ZONE", "/ZONE-F"), "STRU", "/STRU-F"), "FRMW", "/FRAME-A");
            Application.Instance().ActiveObject = m_frmw;
            // the settings the dialogs keep, read from this project's ROOT
            typeof(BeamColumnSetting).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new BeamColumnSetting());
        }

        public void Dispose()
        {
            m_project.Dispose();
        }

        /// <summary>A 100 x 200 steel profile and a steel spec holding it, made in the catalogue tree
        /// as the README's steel steps make them; the spec's component.</summary>
        internal static Spco MakeProfile(Module cata)
        {
            NodeObject sect = Make(Make(cata.Root, "CATA", "/STEEL"), "SECT", "/STEEL-SECTIONS");
            NodeObject stca = Make(sect, "STCA", "/HEA");
            // the profile's geometry: a 100 x 200 rectangle about its neutral axis NA, its Y along Y,
            // shown in solid mode (实体标记)
            NodeObject gmse = Make(stca, "GMSE", "/HEA-GM");
            NodeObject spro = Make<GTProfile>(gmse, "SPRO", null, p => { p.Plaxis = "Y"; p.Tuflag = true; });
            foreach (string[] xy in new[] { new[] { "-50", "-100" }, new[] { "50", "-100" }, new[] { "50", "100" }, new[] { "-50", "100" } })
            {
                Make<StruSpVertice>(spro, "SPVE", null, v => { v.Px = xy[0]; v.Py = xy[1]; v.Dx = v.Dy = v.Dradius = v.Pradius = "0"; });
            }
            NodeObject ptse = Make(stca, "PTSE", "/HEA-PT");
            Make<GTPLine>(ptse, "PLIN", null, p => { p.Pskey = "NA"; p.Px = "0"; p.Py = "0"; p.Plaxis = "Y"; });
            StruProfile sprf = Make<StruProfile>(stca, "SPRF", "/HEA100", p => { p.Gstref = gmse.Id; p.Pstref = ptse.Id; });
            // a steel spec (purpose STL, and WALL for the wall picker) holding it
            Spec spec = Make<Spec>(Make(cata.Root, "SPWL", "/STEEL-SPECS"), "SPEC", "/STL", s => { s.Purpose = "STL WALL"; s.Question = "TYPE"; });
            return Make<Spco>(Make(spec, "SELE", null), "SPCO", "/STL-HEA100", s => s.Catref = sprf.Id);
        }

        /// <summary>A node of the type made under the parent, as the tree's 创建 menu makes it.</summary>
        internal static T Make<T>(NodeObject parent, string strType, string strName, Action<T> set = null) where T : NodeObject
        {
            Assert.Contains(strType, ClassRelationManager.Instance.QueryChildNodeTypes(parent.Type));
            T node = (T)NodeObject.CreateInstance(strType);
            if (strName != null)
                node.Name = strName;
            if (set != null)
                set(node);
            Assert.True(CommonTransInterface.CreateNodeToParent(node, parent, false));
            return node;
        }

        internal static NodeObject Make(NodeObject parent, string strType, string strName)
        {
            return Make<NodeObject>(parent, strType, strName);
        }

        /// <summary>
        /// steelProfile: the button given (column, beam or wall 选择..) opens the picker, the
        /// profile is chosen in the first standard's tree and confirmed, and the settings applied.
        /// </summary>
        private void PickInSteelProfile(params string[] buttons)
        {
            new Message("Pelretec.Steel.DefaultProfile").Invoke();
            Form settings = System.Windows.Forms.Application.OpenForms.OfType<BeamsColumnDefaultSetting>().Single(f => f.Visible);
            foreach (string button in buttons)
            {
                Dialogs.Field<Button>(settings, button).PerformClick();
                selectSctnProfileForm picker = System.Windows.Forms.Application.OpenForms.OfType<selectSctnProfileForm>().Single(f => f.Visible);
                TreeView tree = Dialogs.Field<TreeView>(picker, "profiletreeView");
                TreeNode sele = Assert.Single(tree.Nodes.Cast<TreeNode>());
                sele.Expand();
                tree.SelectedNode = Assert.Single(sele.Nodes.Cast<TreeNode>(), n => n.Tag == m_profile);
                Dialogs.Field<Button>(picker, "okbutton").PerformClick();
                Assert.False(picker.Visible);
            }
            Dialogs.Field<Button>(settings, "Applybutton").PerformClick();
        }

        /// <summary>The frame read back from the design database after the project is opened again.</summary>
        private Frmw Reopen()
        {
            return (Frmw)m_project.Reopen(Module.DesignModule).Accessor.Get(m_frmw.Id);
        }

        [Fact]
        public void NewColumnStandsAColumnOfTheProfilePickedInSteelProfile()
        {
            PickInSteelProfile("Profilebutton");
            Assert.Contains(m_profile.Id.ToString(), File.ReadAllText(Path.Combine(m_project.Root, "config", "UI", "STEEL", typeof(BeamColumnSetting).FullName + ".xml")));

            CadHost.Type("1000,2000,0 ^C");
            using (DialogCloser closer = new DialogCloser())
            {
                new Message("NewColumn").Invoke();
                Assert.Equal("", closer.Shown);
            }

            StructSection column = Assert.IsType<StructSection>(Assert.Single(Reopen().SubObjects));
            Assert.Equal("COLUMN", column.Purpose);
            Assert.Equal(m_profile.Id, column.Spref);
            Assert.True(column.StartPosition.IsEqualTo(new GePoint3d(1000, 2000, 0), 1e-9), "start at " + column.StartPosition);
            Assert.True(column.EndPosition.IsEqualTo(new GePoint3d(1000, 2000, new BeamColumnSetting().DefaultLength), 1e-9), "end at " + column.EndPosition);
            // its solid: the profile's outline, run up the column's length
            GmStructalProfile solid = Assert.Single(((GmSet)column.CreateEntity()).Portions.OfType<GmSet>().SelectMany(p => p.Portions).OfType<GmStructalProfile>());
            Assert.Equal(4, solid.Region.Count);
            Assert.Equal(new BeamColumnSetting().DefaultLength, solid.Height, 6);
            // and drawn into the host's drawing where it stands
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            IEnumerable<Autodesk.AutoCAD.DatabaseServices.Solid3d> drawn = ((Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)db.ModelSpaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead))
                .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().Select(id => id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).OfType<Autodesk.AutoCAD.DatabaseServices.Solid3d>().Where(s => !s.IsNull);
            Assert.Contains(drawn, s => s.GeometricExtents.MinPoint.DistanceTo(new Autodesk.AutoCAD.Geometry.Point3d(950, 1900, 0)) < 1e-6
                && s.GeometricExtents.MaxPoint.DistanceTo(new Autodesk.AutoCAD.Geometry.Point3d(1050, 2100, new BeamColumnSetting().DefaultLength)) < 1e-6);
        }

        [Fact]
        public void NewBraceJoinsTwoColumnsWithABraceOfTheBeamProfile()
        {
            PickInSteelProfile("Profilebutton", "button_beamProfile");
            CadHost.Type("0,0,0 6000,0,0 ^C");
            new Message("NewColumn").Invoke();
            StructSection left = m_frmw.SubObjects.OfType<StructSection>().Single(c => c.StartPosition.X == 0);
            StructSection right = m_frmw.SubObjects.OfType<StructSection>().Single(c => c.StartPosition.X == 6000);

            new Message("NewBrace").Invoke();
            BracingConfigurationsForm form = System.Windows.Forms.Application.OpenForms.OfType<BracingConfigurationsForm>().Single(f => f.Visible);
            // the single brace, from the first column's foot to the second column's head
            Dialogs.Field<RadioButton>(form, "radio_singleBraceFirst").Checked = true;
            IGrDocument document = Application.DocumentManager.CurrentDocument;
            IEditor editor = document.Editor;
            ScriptedEditor picks = new ScriptedEditor(editor);
            foreach (Tuple<StructSection, GePoint3d> pick in new[] { Tuple.Create(left, left.StartPositionWCS()), Tuple.Create(right, right.EndPositionWCS()) })
            {
                PromptEntityResult result = new PromptEntityResult();
                result.Status = PromptStatus.OK;
                result.PickObject = pick.Item1;
                result.PickPoint = pick.Item2;
                picks.Entities.Enqueue(result);
            }
            document.Editor = picks;
            try
            {
                using (DialogCloser closer = new DialogCloser())
                {
                    Dialogs.Field<Button>(form, "button_Apply").PerformClick();
                    Assert.Equal("", closer.Shown);
                }
            }
            finally
            {
                document.Editor = editor;
                form.Close();
            }

            StructSection brace = Assert.Single(Reopen().SubObjects.OfType<StructSection>(), s => s.Id != left.Id && s.Id != right.Id);
            Assert.Equal(m_profile.Id, brace.Spref);
            Assert.True(brace.StartPosition.IsEqualTo(left.StartPosition, 1e-9), "start at " + brace.StartPosition);
            Assert.True(brace.EndPosition.IsEqualTo(right.EndPosition, 1e-9), "end at " + brace.EndPosition);
        }

        [Fact]
        public void NewBraceCrossesAnXBraceBetweenColumnsJoinedByBeamsPickedAtTheirPointPrompts()
        {
            PickInSteelProfile("Profilebutton", "button_beamProfile");
            CadHost.Type("0,0,0 1000,0,0 ^C");
            new Message("NewColumn").Invoke();
            // two beams, 100 and 400 up, each end typed on a column: the point falls on it
            CadHost.Type("0,0,100 1000,0,100 0,0,400 1000,0,400 ^C");
            using (DialogCloser closer = new DialogCloser())
            {
                new Message("NewBeam").Invoke();
                Assert.Equal("建议不要将梁柱混建在一起，是否继续？;", closer.Shown);
            }

            new Message("NewBrace").Invoke();
            BracingConfigurationsForm form = System.Windows.Forms.Application.OpenForms.OfType<BracingConfigurationsForm>().Single(f => f.Visible);
            Assert.True(Dialogs.Field<RadioButton>(form, "radio_xBrace").Checked);
            // the first column picked nearest its lower joint, the second nearest its upper one
            CadHost.Type("0,0,210 1000,0,290");
            using (DialogCloser closer = new DialogCloser())
            {
                Dialogs.Field<Button>(form, "button_Apply").PerformClick();
                Assert.Equal("", closer.Shown);
            }
            form.Close();

            List<StructSection> braces = Reopen().SubObjects.OfType<StructSection>().Skip(4).ToList();
            Assert.Equal(new[] { "0,0,100 1000,0,400", "1000,0,100 0,0,400" }, braces.Select(b => b.StartPosition + " " + b.EndPosition));
            Assert.All(braces, b => Assert.Equal(m_profile.Id, b.Spref));
        }

        [Fact]
        public void NewStWallMakesAWallOfTheWallProfileBetweenTheTypedPoints()
        {
            PickInSteelProfile("button_wallProfile");

            CadHost.Type("0,0,0 4000,0,0 ^C");
            using (DialogCloser closer = new DialogCloser())
            {
                new Message("NewSTWall").Invoke();
                Assert.Equal("", closer.Shown);
            }

            StructSection wall = Assert.IsType<StructSection>(Assert.Single(Reopen().SubObjects.OfType<StructSection>()));
            Assert.Equal("WALL", wall.Gtype);
            Assert.Equal(m_profile.Id, wall.Spref);
            Assert.True(wall.StartPosition.IsEqualTo(GePoint3d.Origin, 1e-9), "start at " + wall.StartPosition);
            Assert.True(wall.EndPosition.IsEqualTo(new GePoint3d(4000, 0, 0), 1e-9), "end at " + wall.EndPosition);
        }

        /// <summary>
        /// ModifySteelSpec on the frame picked in the tree: its picker, shown modally over the
        /// main window, is answered (确定 hides it); then the main window takes clicks again.
        /// </summary>
        [Fact]
        public void ModifySteelSpecGivesTheMainWindowBackWhenItsPickerIsAnswered()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
            PickInSteelProfile("Profilebutton");
            CadHost.Type("1000,2000,0 ^C");
            new Message("NewColumn").Invoke();
            m_frmw.GetModule().SetSelectNodes(m_frmw);
            m_project.Project.MainForm.Show();
            Form main = (Form)m_project.Project.MainForm;
            bool disabled = false;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    selectSctnProfileForm picker = System.Windows.Forms.Application.OpenForms.OfType<selectSctnProfileForm>().SingleOrDefault(f => f.Visible && f.Modal);
                    if (picker == null)
                        return;
                    disabled = !main.Enabled;
                    TreeView tree = Dialogs.Field<TreeView>(picker, "profiletreeView");
                    tree.Nodes[0].Expand();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == m_profile);
                    Dialogs.Field<Button>(picker, "okbutton").PerformClick();
                };
                timer.Start();
                Assert.True(CadHost.RunCommand("ModifySteelSpec"));
            }
            Assert.True(disabled, "the picker is shown modally over the main window");
            Assert.True(main.Enabled);
            main.Hide();
        }

        [Fact]
        public void BConnectJoinsTwoBeamsMeetingAtACornerOnlyOnce()
        {
            // two beams of the profile, the second starting where the first ends
            GePoint3d corner = new GePoint3d(6000, 0, 3000);
            StructSection first = Make<StructSection>(m_frmw, "SCTN", null, s => { s.Purpose = "BEAM"; s.Spref = m_profile.Id; s.Jusline = "NA"; s.StartPosition = new GePoint3d(0, 0, 3000); s.EndPosition = corner; });
            StructSection second = Make<StructSection>(m_frmw, "SCTN", null, s => { s.Purpose = "BEAM"; s.Spref = m_profile.Id; s.Jusline = "NA"; s.StartPosition = corner; s.EndPosition = new GePoint3d(6000, 4000, 3000); });
            m_frmw.GetModule().SetSelectNodes(m_frmw);

            new Message("Pelretec.Steel.BConnect").Invoke();

            // the first one's end is joined on the second; the second is not joined back on it
            Frmw frmw = Reopen();
            Assert.Empty(frmw.SubObjects.Single(s => s.Id == first.Id).SubObjects);
            SecondaryNode node = Assert.IsType<SecondaryNode>(Assert.Single(frmw.SubObjects.Single(s => s.Id == second.Id).SubObjects));
            Assert.Equal(first.Id, Assert.IsType<SecondaryJoint>(Assert.Single(node.SubObjects)).Cref);
        }
    }
}
