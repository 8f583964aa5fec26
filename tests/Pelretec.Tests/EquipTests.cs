/*
 * Tests that drive the equipment commands end to end and check where the primitives end up. One
 * test builds a real project through a temporary root whose class relations it writes, then reads
 * the saved rows back with SQLite. Most others build an unsaved equipment in a memory design, send
 * a message, fill the form it opens by control name, click its buttons through reflection and
 * compare positions and sizes. The key point tests put a scripted editor in front of the current
 * document. Dispose releases that editor and the temporary root, and xUnit calls it after every
 * test, so no test inherits another's editor. Three tests skip the messages: two give catalogue
 * primitives to the DesignProcessor and one drags a selection set.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.Equip;
using Pelretec.Design.Equip.UI;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The equipment commands' handler (023 MessageHandle): an equipment made under a zone of a
    /// project with its box and cylinder, saved in the project's design database; the explicit
    /// move, the origin by a key point, the connection of key points and the slide through their
    /// forms and transactions, the key points answered by an editor that hands out the ones given.
    /// </summary>
    [Collection("Application")]
    public class EquipTests : IDisposable
    {
        /// <summary>
        /// Only set by UseRootWithEquipmentRelations, so it stays null for the memory-design tests,
        /// which is why Dispose checks it.
        /// </summary>
        private TestRoot m_root;

        public void Dispose()
        {
            // Runs before the root is disposed, for every test, whether or not it installed a
            // scripted editor.
            ScriptedDocumentManager.Release();
            if (m_root != null)
            {
                m_root.Dispose();
            }
        }

        /// <summary>
        /// A temporary ROOT whose config\ClassRelation.xml holds the shipped relations on the way
        /// from the world to the equipment's box and cylinder.
        /// </summary>
        private void UseRootWithEquipmentRelations()
        {
            // The chain matches the nodes the database test creates: site under the design
            // module's root, zone under the site, equipment under the zone, and the box and
            // cylinder under the equipment.
            m_root = new TestRoot("<ClassRelation><Types>"
                + "<EQUI ClassName=\"Pelretec.Design.Equip.Equipment\" Module=\"DESI\" Name=\"设备\" />"
                + "</Types><Relations>"
                + "<DESIWorld><SITE ClassName=\"Pelretec.Design.Site\" /></DESIWorld>"
                + "<SITE><ZONE ClassName=\"Pelretec.Design.Zone\" /></SITE>"
                + "<ZONE><EQUI ClassName=\"Pelretec.Design.Equip.Equipment\" /></ZONE>"
                + "<EQUI><BOX ClassName=\"Pelretec.Design.Primitives.GTDesBox\" /><CYLI ClassName=\"Pelretec.Design.Primitives.GTDesCylinder\" /></EQUI>"
                + "</Relations><STypes/></ClassRelation>");
        }

        private static object Field(Type type, object obj, string strName)
        {
            // GetField with these flags does not return private fields of base classes, so type
            // must be the class that declares the field (SiteForm for NewEquipment's name box). A
            // wrong name gives null and then a NullReferenceException.
            return type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        private static void Click(Type type, Form form, string strButton)
        {
            ((Button)Field(type, form, strButton)).PerformClick();
        }

        private static T OpenForm<T>() where T : Form
        {
            // Exactly one visible form of type T must be open, so a second one left open by
            // earlier code fails the test; forms hidden by their OK button no longer count.
            return Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<T>(), f => f.Visible);
        }

        private static void Type(Form form, string strBox, object value)
        {
            // Searches nested containers too, and exactly one control may carry the name; numbers
            // are typed through their ToString text.
            Assert.Single(form.Controls.Find(strBox, true)).Text = value.ToString();
        }

        /// <summary>The equipment handler of 023, whose class is internal.</summary>
        private static void Handle(string strMethod, Message msg)
        {
            // The handler class is internal, so it is found by full name in the assembly that
            // holds NewBox.
            Type type = typeof(NewBox).Assembly.GetType("Pelretec.Design.Equip.MessageHandle.MessageHandle");
            // CreateInstance with true allows a non-public constructor; a fresh handler is made on
            // every call, and GetMethod finds only a public method of that name.
            type.GetMethod(strMethod).Invoke(Activator.CreateInstance(type, true), new object[] { msg });
        }

        /// <summary>
        /// An editor whose key point picks are answered from its queue, in a document drawing
        /// into the host's.
        /// </summary>
        private static ScriptedEditor UseKeyPointEditor()
        {
            ScriptedEditor editor = new ScriptedEditor();
            // Takes whatever CurrentDocument is at the time of the call.
            ScriptedDocumentManager.Use(editor, Application.DocumentManager.CurrentDocument);
            return editor;
        }

        /// <summary>
        /// An equipment at (1000, 0, 0) in a zone of a design module kept in memory, with a box of
        /// 100 x 200 x 300 at (1000, 0, 150) in it, not saved yet (ObjId 0: the accessor writes
        /// nothing); the module's cache holds the equipment.
        /// </summary>
        private static Equipment MemoryEquipment(out GTDesBox box)
        {
            MemoryDesign design = new MemoryDesign();
            Equipment equipment = new Equipment();
            equipment.Name = "/E1";
            design.Zone.AddSub(equipment);
            equipment.SetPos(new GePoint3d(1000, 0, 0));
            box = new GTDesBox();
            box.Xlength = 100;
            box.Ylength = 200;
            box.Zlength = 300;
            equipment.AddSub(box);
            // The box's position is its centre, so with Zlength 300 it spans z 0 to 300 on the
            // equipment's origin; the key point test relies on its top centre being (1000, 0,
            // 300).
            box.SetPos(new GePoint3d(1000, 0, 150));
            design.Accessor.HashCache[equipment.Id] = equipment;
            return equipment;
        }

        [Fact]
        public void AnEquipmentWithABoxAndACylinderMadeInTheirDialogsIsReadBackFromTheDesignDatabase()
        {
            UseRootWithEquipmentRelations();
            // Eight upper-case hex digits of a new GUID after "E" give each run its own project;
            // the same name later locates the database file.
            string strName = "E" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Project project = TestRoot.Login(TestRoot.MakeProject(strName, "DESI1"));
            Module module = project.OpenModule(Module.DesignModule);
            Site site = new Site();
            site.Name = "/S1";
            Assert.True(CommonTransInterface.CreateNodeToParent(site, module.Root, false));
            Zone zone = new Zone();
            zone.Name = "/Z1";
            Assert.True(CommonTransInterface.CreateNodeToParent(zone, site, false));

            // NewEquip: its handler runs once the licence grants equipment modelling
            Handle("NewDesEquipment", new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_EQUI).AddParam(zone));
            // The handler has returned by now, so the form must have been shown without blocking.
            NewEquipment equipForm = OpenForm<NewEquipment>();
            ((TextBox)Field(typeof(SiteForm), equipForm, "textBox_Name")).Text = "/E1";
            Click(typeof(SiteForm), equipForm, "button_OK");
            // After OK the zone must hold exactly one sub-object, and it must be an Equipment.
            Equipment equipment = Assert.IsType<Equipment>(Assert.Single(zone.SubObjects));

            // the primitives' list sends the box's and the cylinder's commands with the active node
            new Message("NewBox").AddParam(equipment).Invoke();
            NewBox boxForm = OpenForm<NewBox>();
            Type(boxForm, "TextBox_PrimiveName", "/E1/BOX");
            Type(boxForm, "XlengthText", 400);
            Type(boxForm, "YlengthText", 500);
            Type(boxForm, "ZlengthText", 600);
            // button_ok is declared on EquipTransBaseForm, which both the box and the cylinder
            // form are read through.
            Click(typeof(EquipTransBaseForm), boxForm, "button_ok");
            new Message("NewCYLI").AddParam(equipment).Invoke();
            NewCylinder cylinderForm = OpenForm<NewCylinder>();
            Type(cylinderForm, "DiameterText", 250);
            Type(cylinderForm, "HeightText", 1200);
            Click(typeof(EquipTransBaseForm), cylinderForm, "button_ok");

            // Both dialogs hide on OK; if either were still visible, a later OpenForm of the same
            // type would see it.
            Assert.False(boxForm.Visible || cylinderForm.Visible);
            // The design database sits under the application's path as Project\<name>\DESI1.mdb
            // and is opened with SQLite.
            string strFile = Path.Combine(Application.Instance().PelretecPath, "Project", strName, "DESI1.mdb");
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + strFile))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                // The equipment is joined to its box and cylinder by OwnerId and short class
                // names, so each extra box or cylinder would add a row.
                command.CommandText = "select e.Name, b.Name, b.Xlength, b.Ylength, b.Zlength, c.Diameter, c.Height, c.Pos from NodeObject e"
                    + " join NodeObject b on b.OwnerId = e.Id and b.ClassName = 'GTDesBox'"
                    + " join NodeObject c on c.OwnerId = e.Id and c.ClassName = 'GTDesCylinder'"
                    + " where e.ClassName = 'Equipment' and e.OwnerId = @zone";
                // The zone's Id is bound in its string form.
                command.Parameters.AddWithValue("@zone", zone.Id.ToString());
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("/E1", reader.GetString(0));
                    Assert.Equal("/E1/BOX", reader.GetString(1));
                    Assert.Equal(new double[] { 400, 500, 600, 250, 1200 },
                        new double[] { reader.GetDouble(2), reader.GetDouble(3), reader.GetDouble(4), reader.GetDouble(5), reader.GetDouble(6) });
                    // the cylinder stands on the origin chosen: its centre is half its height up
                    Assert.Equal("0 0 600", reader.GetString(7));
                    // A second row would mean a duplicate equipment or primitive, so exactly one
                    // must exist.
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void AnExplicitMoveOfAPrimitiveMovesItsWholeEquipmentToThePositionTyped()
        {
            GTDesBox box;
            Equipment equipment = MemoryEquipment(out box);

            // The command gets the box, but the form moves the box's owning equipment.
            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.EQUIPMENTEXPLICI).AddParam(box).Invoke();
            EquipExplicitPosition form = OpenForm<EquipExplicitPosition>();
            // Only X and Z are typed; Y keeps what the form shows, 0 here.
            Type(form, "PosX", 1500);
            Type(form, "PosZ", 200);
            Click(typeof(EquipExplicitPosition), form, "Apply");
            // Apply leaves the form open, so it is closed here so that no later OpenForm finds it.
            form.Close();

            // The equipment goes from (1000, 0, 0) to (1500, 0, 200), a shift of (500, 0, 200),
            // and the box follows by the same shift, from z 150 to 350.
            Assert.True(equipment.GetPos().IsEqualTo(new GePoint3d(1500, 0, 200), 1e-6), "equipment at " + equipment.GetPos());
            Assert.True(box.GetPos().IsEqualTo(new GePoint3d(1500, 0, 350), 1e-6), "box at " + box.GetPos());
            // A single Undo restores the start, so Apply must record the whole move as one
            // command.
            equipment.GetModule().CommandManager.Undo();
            Assert.True(equipment.GetPos().IsEqualTo(new GePoint3d(1000, 0, 0), 1e-6), "undone to " + equipment.GetPos());
        }

        [Fact]
        public void TheOriginByAKeyPointMovesTheEquipmentsOriginThereAndLeavesItsMembersInPlace()
        {
            GTDesBox box;
            Equipment equipment = MemoryEquipment(out box);
            ScriptedEditor editor = UseKeyPointEditor();
            // P3 of the box: the centre of its top face
            editor.PickKeyPoint(box, 3);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.IDEQUIPORIG).AddParam(equipment).Invoke();

            // The origin takes the pick's position, 150 + 300 / 2 = 300 in z, while the box keeps
            // its world position (1000, 0, 150).
            Assert.True(equipment.GetPos().IsEqualTo(new GePoint3d(1000, 0, 300), 1e-6), "origin at " + equipment.GetPos());
            Assert.True(box.GetPos().IsEqualTo(new GePoint3d(1000, 0, 150), 1e-6), "box at " + box.GetPos());
        }

        [Fact]
        public void AKeyPointConnectionPutsThePrimitivesPointOnTheOtherOneFacingAgainstIt()
        {
            GTDesBox box;
            Equipment equipment = MemoryEquipment(out box);
            GTDesCylinder cylinder = new GTDesCylinder();
            cylinder.Diameter = 100;
            cylinder.Height = 400;
            equipment.AddSub(cylinder);
            // With height 400 and centre at the world origin, the cylinder's top P1 is at (0, 0,
            // 200) facing +Z.
            cylinder.SetPos(new GePoint3d(0, 0, 0));
            ScriptedEditor editor = UseKeyPointEditor();
            // the cylinder's top (P1, up at (0, 0, 200)) onto the centre of the box's +X face (P1)
            GmPPoint target = box.GetPoint(1);
            // The picks are answered in order: first the moving primitive's own point, then the
            // one to meet.
            editor.PickKeyPoint(cylinder, 1);
            editor.PickKeyPoint(box, 1);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.POINTIPCON).AddParam(cylinder).Invoke();

            GmPPoint top = cylinder.GetPoint(1);
            Assert.True(top.Axis.Location.IsEqualTo(target.Axis.Location, 1e-6), "top at " + top.Axis.Location + ", target " + target.Axis.Location);
            // After the connection the cylinder's top must sit at (1050, 0, 150) facing -X.
            Assert.True(top.Axis.Direction.IsEqualTo(target.Axis.Direction.Reversed()), "top facing " + top.Axis.Direction);
        }

        [Fact]
        public void ASlideTurnsThePrimitiveAboutTheAxisTypedThroughItsOrigin()
        {
            GTDesBox box;
            MemoryEquipment(out box);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.SHARE).AddParam(box).Invoke();
            ModifySlidPrimitive form = OpenForm<ModifySlidPrimitive>();
            // The axis is given by letter and the angle in degrees.
            Type(form, "AxisText", "X");
            Type(form, "AngleText", 90);
            Click(typeof(ModifySlidPrimitive), form, "Apply");
            form.Close();

            // The turn passes through the box's own origin, so its position is unchanged.
            Assert.True(box.GetPos().IsEqualTo(new GePoint3d(1000, 0, 150), 1e-6), "box at " + box.GetPos());
            // its top (P3, up before) now faces -Y
            Assert.True(box.GetPoint(3).Axis.Direction.IsEqualTo(GeDirection3d.DY.Reversed(), 1e-9), "top facing " + box.GetPoint(3).Axis.Direction);
        }

        [Fact]
        public void ALinearCycleOnABentPathStartsTheCopiesOfEachLegAtThatLegsStart()
        {
            // A cube of side 10 at the origin, copied by the cycle below.
            Pelretec.Catalogue.CatalogueDomain.GM.PelretecCenterPtRectanglar template = new Pelretec.Catalogue.CatalogueDomain.GM.PelretecCenterPtRectanglar();
            template.PtBaseX = "0"; template.PtBaseY = "0"; template.PtBaseZ = "0";
            template.Width = "10"; template.Length = "10"; template.Height = "10";
            template.DirectY = "0,1,0"; template.DirectZ = "0,0,1";
            Pelretec.Catalogue.CatalogueDomain.GM.PelretecLinerCyclePrimitives cycle = new Pelretec.Catalogue.CatalogueDomain.GM.PelretecLinerCyclePrimitives();
            cycle.PtBaseX = "0"; cycle.PtBaseY = "0"; cycle.PtBaseZ = "0";
            // Copies are spaced 100 apart along a path from the base to (200, 0, 0) and then to
            // (200, 200, 0), two legs of 200 each.
            cycle.Diatance = "100";
            cycle.Path = "200,0,0,200,200,0";
            cycle.AddSub(template);

            var copies = new DesignProcessor(RalriNo.ContextHandleStrategy.kDefaultContext).Process(cycle);

            // three copies along +X from the base, then three along +Y from (200,0,0)
            Assert.Equal(6, copies.Count);
            // copies[0] starts the first leg at the base and copies[3] starts the second at (200,
            // 0, 0), so the expected shift is (200, 0, 0).
            GeVector3d shift = (copies[3] as DesignNodeObject).Pos - (copies[0] as DesignNodeObject).Pos;
            Assert.True(Math.Abs(shift.X - 200) < 1e-6 && Math.Abs(shift.Y) < 1e-6 && Math.Abs(shift.Z) < 1e-6, "second leg starts " + shift + " from the first");
        }

        [Fact]
        public void ADragOfPrimitivesOfTwoEquipmentsMovesBothEquipmentsWithTheirPrimitives()
        {
            GTDesBox box;
            Equipment equipment = MemoryEquipment(out box);
            Equipment other = new Equipment();
            other.Name = "/E2";
            // The second equipment goes into the same zone as the first.
            equipment.Owner.AddSub(other);
            other.SetPos(new GePoint3d(3000, 0, 0));
            GTDesCylinder cylinder = new GTDesCylinder();
            cylinder.Diameter = 100;
            cylinder.Height = 400;
            other.AddSub(cylinder);
            cylinder.SetPos(new GePoint3d(3000, 0, 200));
            SelectSet set = new SelectSet();
            set.Add(box);
            set.Add(cylinder);

            // Only one primitive of each equipment is selected, and the drag is 500 in +Z.
            DragElementAction.DragSth(set, new GeVector3d(0, 0, 500));

            // Each equipment moves once by the drag: 0 to 500 in z, the box from 150 to 650, the
            // cylinder from 200 to 700.
            Assert.True(equipment.GetPos().IsEqualTo(new GePoint3d(1000, 0, 500), 1e-6), "equipment at " + equipment.GetPos());
            Assert.True(box.GetPos().IsEqualTo(new GePoint3d(1000, 0, 650), 1e-6), "box at " + box.GetPos());
            // the cylinder's equipment is moved, not the cylinder alone out of it
            Assert.True(other.GetPos().IsEqualTo(new GePoint3d(3000, 0, 500), 1e-6), "other equipment at " + other.GetPos());
            Assert.True(cylinder.GetPos().IsEqualTo(new GePoint3d(3000, 0, 700), 1e-6), "cylinder at " + cylinder.GetPos());
        }

        /// <summary>
        /// The drawing's editor with its key point picks answered from the queue, as
        /// ScriptedEditor answers them; its point, direction and transformation prompts are the
        /// drawing's, answered by the host.
        /// </summary>
        private class KeyPointsOverDrawingEditor : ScriptedEditor, IEditor
        {
            /// <summary>
            /// The drawing's own editor, to which every prompt except the key point picks is passed
            /// on.
            /// </summary>
            private readonly IEditor m_drawing;

            public KeyPointsOverDrawingEditor(IEditor drawing)
                : base(drawing)
            {
                m_drawing = drawing;
            }

            /// <summary>
            /// Naming IEditor again in the base list lets these explicit members replace the base
            /// class's mapping, so calls made through IEditor reach the drawing while key point
            /// picks still come from the inherited queue.
            /// </summary>
            PromptPointResult IEditor.GetPoint(string message) { return m_drawing.GetPoint(message); }
            PromptPointResult IEditor.GetPoint(PromptPointOptions options) { return m_drawing.GetPoint(options); }
            PromptDirectionResult IEditor.GetDirection(PromptDirectionOptions options) { return m_drawing.GetDirection(options); }
            PromptTransformResult IEditor.GetTransformByModel(PromptTransformOptions options) { return m_drawing.GetTransformByModel(options); }
        }

        [Fact]
        public void AStretchToAPointGivenByADirectionalMoveStretchesThePrimitiveThere()
        {
            GTDesBox box;
            MemoryEquipment(out box);
            if (Application.DocumentManager.CurrentDocument == null)
            {
                // The scripted editor wraps the current document's own editor, so a document must
                // exist first.
                Application.DocumentManager.CreateModelDocument();
            }
            IGrDocument drawing = Application.DocumentManager.CurrentDocument;
            KeyPointsOverDrawingEditor editor = new KeyPointsOverDrawingEditor(drawing.Editor);
            ScriptedDocumentManager.Use(editor, drawing);
            // the centre of the box's +X face (P1, at (1050, 0, 150)); then the command is ended
            editor.PickKeyPoint(box, 1);
            PromptKeyPointResult end = new PromptKeyPointResult();
            end.Status = PromptStatus.Cancel;
            // The Cancel answer follows the single pick so that the stretch ends after one point.
            editor.KeyPoints.Enqueue(end);
            // a directional move (D) along +X, to 50 beyond the face
            CadHost.Type("D 1200,0,150 1100,0,150");

            new Message("Stretch").Invoke();

            // Compared to six decimal places.
            Assert.Equal(150, box.Xlength, 6);
        }

        [Fact]
        public void AnOuterHalfBendAwayFromTheOriginTakesItsAxisFromTheBasePointToTheEndPoint()
        {
            Pelretec.Catalogue.CatalogueDomain.GM.PelretecDirectCircularTorus torus = new Pelretec.Catalogue.CatalogueDomain.GM.PelretecDirectCircularTorus();
            torus.PtBaseX = "1000"; torus.PtBaseY = "0"; torus.PtBaseZ = "0";
            torus.PtStartX = "1500"; torus.PtStartY = "0"; torus.PtStartZ = "0";
            torus.PtEndX = "1000"; torus.PtEndY = "0"; torus.PtEndZ = "100";
            torus.StartDiam = "100";
            torus.ShapeFlag = "3";

            var bends = new DesignProcessor(RalriNo.ContextHandleStrategy.kDefaultContext).Process(torus);

            // the end point lies straight above the base point, so the bend turns about Z
            GeDirection3d axis = (bends[0] as DesignNodeObject).DirZ;
            // Compared within 1e-9; bends[0] is the first object Process returns.
            Assert.True(axis.IsEqualTo(GeDirection3d.DZ, 1e-9), "bend axis " + axis);
        }
    }
}
