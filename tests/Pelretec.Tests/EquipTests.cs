using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Admin;
using Pelretec.Admin.Transaction;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.Equip;
using Pelretec.Design.Equip.UI;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.ProgramLogin;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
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
        private static readonly FieldInfo ms_DocumentManager =
            typeof(Application).GetField("m_DocumentManager", BindingFlags.NonPublic | BindingFlags.Static);

        private static readonly FieldInfo ms_ClassRelations =
            typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);

        private static readonly FieldInfo ms_TypeDict =
            typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static);

        private string m_strOldRoot;


        public void Dispose()
        {
            ms_DocumentManager.SetValue(null, null);
            if (m_strOldRoot != null)
            {
                Application.Instance().PelretecPath = m_strOldRoot;
                ms_ClassRelations.SetValue(null, null);
                ms_TypeDict.SetValue(null, null);
            }
        }

        /// <summary>
        /// A temporary ROOT whose config\ClassRelation.xml holds the shipped relations on the way
        /// from the world to the equipment's box and cylinder.
        /// </summary>
        private void UseRootWithEquipmentRelations()
        {
            string strRoot = Path.Combine(Path.GetTempPath(), "pelretec-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(strRoot, "config"));
            File.WriteAllText(Path.Combine(strRoot, "config", "ClassRelation.xml"),
                "<ClassRelation><Types>"
                + "<EQUI ClassName=\"Pelretec.Design.Equip.Equipment\" Module=\"DESI\" Name=\"设备\" />"
                + "</Types><Relations>"
                + "<DESIWorld><SITE ClassName=\"Pelretec.Design.Site\" /></DESIWorld>"
                + "<SITE><ZONE ClassName=\"Pelretec.Design.Zone\" /></SITE>"
                + "<ZONE><EQUI ClassName=\"Pelretec.Design.Equip.Equipment\" /></ZONE>"
                + "<EQUI><BOX ClassName=\"Pelretec.Design.Primitives.GTDesBox\" /><CYLI ClassName=\"Pelretec.Design.Primitives.GTDesCylinder\" /></EQUI>"
                + "</Relations><STypes/></ClassRelation>");
            m_strOldRoot = Application.Instance().PelretecPath;
            Application.Instance().PelretecPath = strRoot;
            // The relations and the types read from them are read once per process: read them
            // again from this ROOT.
            ms_ClassRelations.SetValue(null, null);
            ms_TypeDict.SetValue(null, null);
        }

        private static object Field(Type type, object obj, string strName)
        {
            return type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        private static void Click(Type type, Form form, string strButton)
        {
            ((Button)Field(type, form, strButton)).PerformClick();
        }

        private static T OpenForm<T>() where T : Form
        {
            return Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<T>(), f => f.Visible);
        }

        private static void Type(Form form, string strBox, object value)
        {
            Assert.Single(form.Controls.Find(strBox, true)).Text = value.ToString();
        }

        /// <summary>The equipment handler of 023, whose class is internal.</summary>
        private static void Handle(string strMethod, Message msg)
        {
            Type type = typeof(NewBox).Assembly.GetType("Pelretec.Design.Equip.MessageHandle.MessageHandle");
            type.GetMethod(strMethod).Invoke(Activator.CreateInstance(type, true), new object[] { msg });
        }

        /// <summary>
        /// An editor whose key point picks are answered from the queue given, in a document drawing
        /// into the host's.
        /// </summary>
        private class KeyPointEditor : IEditor
        {
            public readonly Queue<PromptKeyPointResult> Picks = new Queue<PromptKeyPointResult>();

            public void Pick(NodeObject node, int nPoint)
            {
                PromptKeyPointResult result = new PromptKeyPointResult();
                result.Status = PromptStatus.OK;
                result.PickedObject = node;
                result.KeyPoint = (node as IPPointComponent).GetPoint(nPoint);
                Picks.Enqueue(result);
            }

            public PromptKeyPointResult GetKeyPointAndPickedObject(string message) { return Picks.Dequeue(); }
            public PromptKeyPointResult GetKeyPointAndPickedObject(PromptPointOptions options) { return Picks.Dequeue(); }
            public void SetFocusToCad() { }
            public IGrDocument Document { get; set; }
            public GeTransformation3d CurrentUserCoordinateSystem { get { throw new NotSupportedException(); } }
            public bool IsQuiescent { get { return true; } }
            public bool IsDragging { get { return false; } }
            public PromptPointResult GetPoint(string message) { throw new NotSupportedException(); }
            public PromptPointResult GetPoint(PromptPointOptions options) { throw new NotSupportedException(); }
            public PromptPointResult GetProfilePoint(PromptProfileOptions options) { throw new NotSupportedException(); }
            public PromptPointWithPickObjectResult GetPointWithPickedObject(string message) { throw new NotSupportedException(); }
            public PromptPointWithPickObjectResult GetPointWithPickedObject(PromptPointOptions options) { throw new NotSupportedException(); }
            public PromptDirectionResult GetDirection(PromptDirectionOptions options) { throw new NotSupportedException(); }
            public PromptDoubleResult GetDistance(string message) { throw new NotSupportedException(); }
            public PromptDoubleResult GetDistance(PromptDistanceOptions options) { throw new NotSupportedException(); }
            public PromptDoubleResult GetDouble(PromptDoubleOptions options) { throw new NotSupportedException(); }
            public PromptIntegerResult GetInteger(PromptIntegerOptions options) { throw new NotSupportedException(); }
            public PromptResult GetKeywords(PromptKeywordOptions options) { throw new NotSupportedException(); }
            public PromptResult GetString(PromptStringOptions options) { throw new NotSupportedException(); }
            public PromptEntityResult GetEntity(string message) { throw new NotSupportedException(); }
            public PromptEntityResult GetEntity(PromptEntityOptions options) { throw new NotSupportedException(); }
            public PromptSelectionResult GetSelection() { throw new NotSupportedException(); }
            public PromptSelectionResult GetSelection(PromptSelectionOptions options) { throw new NotSupportedException(); }
            public PromptPlaneResult GetPlane() { throw new NotSupportedException(); }
            public PromptTransformResult GetTransformByModel(PromptTransformOptions options) { throw new NotSupportedException(); }
            public GeDirection3d GetViewDirectionCurrentViewportByWCS() { throw new NotSupportedException(); }
            public void WriteMessage(string message) { }
            public void UpdateScreen() { }
            public void InitSystemVariable() { }
        }

        private class KeyPointDocument : IGrDocument
        {
            public DocumentType DocumentType { get; set; }
            public IGraphicSpace GraphicSpace { get; set; }
            public IEditor Editor { get; set; }
            public string CommandInProgress { get { return ""; } }
            public void CloseAndSave(string strFile) { }
            public void CloseAndDiscard() { }
            public void CancelCommand() { }
            public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) { }
        }

        private class KeyPointDocumentManager : AbstractGrDocumentManager
        {
            public KeyPointDocumentManager(IEditor editor, IGrDocument drawing)
            {
                CurrentDocument = new KeyPointDocument();
                CurrentDocument.DocumentType = drawing.DocumentType;
                CurrentDocument.GraphicSpace = drawing.GraphicSpace;
                CurrentDocument.Editor = editor;
            }
            public override IGrDocument CreateModelDocument() { return CurrentDocument; }
            public override IGrDocument CreatePaperDocument() { return CurrentDocument; }
            public override IGrDocument ActiveDocument { get { return CurrentDocument; } set { } }
        }

        private static KeyPointEditor UseKeyPointEditor()
        {
            KeyPointEditor editor = new KeyPointEditor();
            ms_DocumentManager.SetValue(null, new KeyPointDocumentManager(editor, Application.DocumentManager.CurrentDocument));
            return editor;
        }

        /// <summary>A project over the one design module the test keeps in memory.</summary>
        private class MemoryProject : Project
        {
            public void Add(Module module)
            {
                m_ModuleDictionary.Add(module.Name, module);
            }

            public override Module OpenModule(string strModule)
            {
                Module module;
                m_ModuleDictionary.TryGetValue(strModule, out module);
                return module;
            }

            protected override void Login(LoginInfo info)
            {
            }

            public override string Name
            {
                get { return "TEST"; }
            }

            public override ProjectType Type
            {
                get { return ProjectType.ePelretecType; }
            }
        }

        /// <summary>
        /// An equipment at (1000, 0, 0) in a zone of a design module kept in memory, with a box of
        /// 100 x 200 x 300 at (1000, 0, 150) in it, not saved yet (ObjId 0: the accessor writes
        /// nothing); the module's cache holds the equipment.
        /// </summary>
        private static Equipment MemoryEquipment(out GTDesBox box)
        {
            PelretecAccessor accessor = new PelretecAccessor();
            World world = new World();
            world.Accessor = accessor;
            MemoryProject project = new MemoryProject();
            project.Add(new Module(project, Module.DesignModule, world, accessor));
            Site site = new Site();
            world.AddSub(site);
            Zone zone = new Zone();
            site.AddSub(zone);
            Equipment equipment = new Equipment();
            equipment.Name = "/E1";
            zone.AddSub(equipment);
            equipment.SetPos(new GePoint3d(1000, 0, 0));
            box = new GTDesBox();
            box.Xlength = 100;
            box.Ylength = 200;
            box.Zlength = 300;
            equipment.AddSub(box);
            box.SetPos(new GePoint3d(1000, 0, 150));
            accessor.HashCache[equipment.Id] = equipment;
            return equipment;
        }

        [Fact]
        public void AnEquipmentWithABoxAndACylinderMadeInTheirDialogsIsReadBackFromTheDesignDatabase()
        {
            UseRootWithEquipmentRelations();
            string strName = "E" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            string strConfig = Application.Instance().PelretecPath + @"\config";
            Directory.CreateDirectory(strConfig);
            using (LoginForm form = new LoginForm())
            {
                form.combo_ProjectName.Text = strName;
                form.textBox_UserName.Text = "SYSTEM";
                form.textBox_Password.Text = "secret";
                LoginStrategy.CreateStrategy(ProjectType.ePelretecType, form).CreateProject();
            }
            LoginInfo info = new LoginInfo(ProjectType.ePelretecType, strName, "SYSTEM", "secret", "", Module.DesignModule);
            info.SaveXml(strConfig + @"\LoginInfo.xml");
            AdminManager.Instance.OpenCurrentProject();
            DB db = new DB();
            db.Name = "DESI1";
            db.Number = 1;
            db.DbType = Module.DesignModule;
            AdminManager.Instance.CreateDbFile(db);
            AdminManager.Instance.CurrentPrj.AdminAccessor.DbList.Add(db);
            AdminManager.Instance.Update();
            AdminManager.Instance.CloseCurrentProject();
            Project project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType);
            string strMsg;
            Assert.True(project.Login(info, out strMsg), strMsg);
            Module module = project.OpenModule(Module.DesignModule);
            Site site = new Site();
            site.Name = "/S1";
            Assert.True(CommonTransInterface.CreateNodeToParent(site, module.Root, false));
            Zone zone = new Zone();
            zone.Name = "/Z1";
            Assert.True(CommonTransInterface.CreateNodeToParent(zone, site, false));

            // NewEquip: its handler runs once the licence grants equipment modelling
            Handle("NewDesEquipment", new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_EQUI).AddParam(zone));
            NewEquipment equipForm = OpenForm<NewEquipment>();
            ((TextBox)Field(typeof(SiteForm), equipForm, "textBox_Name")).Text = "/E1";
            Click(typeof(SiteForm), equipForm, "button_OK");
            Equipment equipment = Assert.IsType<Equipment>(Assert.Single(zone.SubObjects));

            // the primitives' list sends the box's and the cylinder's commands with the active node
            new Message("NewBox").AddParam(equipment).Invoke();
            NewBox boxForm = OpenForm<NewBox>();
            Type(boxForm, "TextBox_PrimiveName", "/E1/BOX");
            Type(boxForm, "XlengthText", 400);
            Type(boxForm, "YlengthText", 500);
            Type(boxForm, "ZlengthText", 600);
            Click(typeof(EquipTransBaseForm), boxForm, "button_ok");
            new Message("NewCYLI").AddParam(equipment).Invoke();
            NewCylinder cylinderForm = OpenForm<NewCylinder>();
            Type(cylinderForm, "DiameterText", 250);
            Type(cylinderForm, "HeightText", 1200);
            Click(typeof(EquipTransBaseForm), cylinderForm, "button_ok");

            Assert.False(boxForm.Visible || cylinderForm.Visible);
            string strFile = Path.Combine(Application.Instance().PelretecPath, "Project", strName, "DESI1.mdb");
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + strFile))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "select e.Name, b.Name, b.Xlength, b.Ylength, b.Zlength, c.Diameter, c.Height, c.Pos from NodeObject e"
                    + " join NodeObject b on b.OwnerId = e.Id and b.ClassName = 'GTDesBox'"
                    + " join NodeObject c on c.OwnerId = e.Id and c.ClassName = 'GTDesCylinder'"
                    + " where e.ClassName = 'Equipment' and e.OwnerId = @zone";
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
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void AnExplicitMoveOfAPrimitiveMovesItsWholeEquipmentToThePositionTyped()
        {
            GTDesBox box;
            Equipment equipment = MemoryEquipment(out box);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.EQUIPMENTEXPLICI).AddParam(box).Invoke();
            EquipExplicitPosition form = OpenForm<EquipExplicitPosition>();
            Type(form, "PosX", 1500);
            Type(form, "PosZ", 200);
            Click(typeof(EquipExplicitPosition), form, "Apply");
            form.Close();

            Assert.True(equipment.GetPos().IsEqualTo(new GePoint3d(1500, 0, 200), 1e-6), "equipment at " + equipment.GetPos());
            Assert.True(box.GetPos().IsEqualTo(new GePoint3d(1500, 0, 350), 1e-6), "box at " + box.GetPos());
            equipment.GetModule().CommandManager.Undo();
            Assert.True(equipment.GetPos().IsEqualTo(new GePoint3d(1000, 0, 0), 1e-6), "undone to " + equipment.GetPos());
        }

        [Fact]
        public void TheOriginByAKeyPointMovesTheEquipmentsOriginThereAndLeavesItsMembersInPlace()
        {
            GTDesBox box;
            Equipment equipment = MemoryEquipment(out box);
            KeyPointEditor editor = UseKeyPointEditor();
            // P3 of the box: the centre of its top face
            editor.Pick(box, 3);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.IDEQUIPORIG).AddParam(equipment).Invoke();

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
            cylinder.SetPos(new GePoint3d(0, 0, 0));
            KeyPointEditor editor = UseKeyPointEditor();
            // the cylinder's top (P1, up at (0, 0, 200)) onto the centre of the box's +X face (P1)
            GmPPoint target = box.GetPoint(1);
            editor.Pick(cylinder, 1);
            editor.Pick(box, 1);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.POINTIPCON).AddParam(cylinder).Invoke();

            GmPPoint top = cylinder.GetPoint(1);
            Assert.True(top.Axis.Location.IsEqualTo(target.Axis.Location, 1e-6), "top at " + top.Axis.Location + ", target " + target.Axis.Location);
            Assert.True(top.Axis.Direction.IsEqualTo(target.Axis.Direction.Reversed()), "top facing " + top.Axis.Direction);
        }

        [Fact]
        public void ASlideTurnsThePrimitiveAboutTheAxisTypedThroughItsOrigin()
        {
            GTDesBox box;
            MemoryEquipment(out box);

            new Message(PdmsTypeManager.DTCFC, PdmsTypeManager.SHARE).AddParam(box).Invoke();
            ModifySlidPrimitive form = OpenForm<ModifySlidPrimitive>();
            Type(form, "AxisText", "X");
            Type(form, "AngleText", 90);
            Click(typeof(ModifySlidPrimitive), form, "Apply");
            form.Close();

            Assert.True(box.GetPos().IsEqualTo(new GePoint3d(1000, 0, 150), 1e-6), "box at " + box.GetPos());
            // its top (P3, up before) now faces -Y
            Assert.True(box.GetPoint(3).Axis.Direction.IsEqualTo(GeDirection3d.DY.Reversed(), 1e-9), "top facing " + box.GetPoint(3).Axis.Direction);
        }
    }
}
