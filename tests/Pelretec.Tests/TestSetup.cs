using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.Admin;
using Pelretec.Admin.Transaction;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.Transaction;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.ProgramLogin;
using Pelretec.SpecTransaction.EditService;
using Pelretec.SpecTransaction.ImportGEDI;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;
using Timer = System.Windows.Forms.Timer;

[assembly: TestFramework("Pelretec.Tests.UiThreadFramework", "Pelretec.Tests")]

namespace Pelretec.Tests
{
    /// <summary>
    /// Runs every test on one thread, as the host runs the program on its one UI thread: the
    /// windows the program keeps for the whole process (the progress bar, the main window) belong
    /// to the thread that made them, and a call from another thread waits for that one to take it.
    /// Test classes need nothing for it.
    /// </summary>
    public class UiThreadFramework : XunitTestFramework
    {
        public UiThreadFramework(IMessageSink messageSink)
            : base(messageSink)
        {
        }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
        {
            return new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);
        }

        private class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink)
            {
            }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                Thread ui = new Thread(delegate ()
                {
                    // what is handed back to this thread (after an await) comes as a message; with no
                    // display there are none, and the tests that need one fail, as they would anyway
                    try
                    {
                        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    }
                    catch (TypeInitializationException)
                    {
                    }
                    using (XunitTestAssemblyRunner runner = new XunitTestAssemblyRunner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                    {
                        Task run = runner.RunAsync();
                        while (!run.IsCompleted)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Thread.Sleep(10);
                        }
                    }
                });
                ui.Name = "UI";
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                ui.Join();
            }
        }
    }

    /// <summary>
    /// An editor that answers the prompts a test scripts from its queues, in the order queued;
    /// every other prompt is not supported. Over the drawing's own editor, it keeps that editor's
    /// document, coordinate system and messages.
    /// </summary>
    public class ScriptedEditor : IEditor
    {
        private readonly IEditor m_editor;
        private IGrDocument m_document;
        public readonly Queue<PromptEntityResult> Entities = new Queue<PromptEntityResult>();
        public readonly Queue<PromptKeyPointResult> KeyPoints = new Queue<PromptKeyPointResult>();
        public readonly Queue<PromptPointWithPickObjectResult> PickedPoints = new Queue<PromptPointWithPickObjectResult>();

        public ScriptedEditor()
        {
        }

        public ScriptedEditor(IEditor editor)
        {
            m_editor = editor;
        }

        /// <summary>The next entity prompt picks the object.</summary>
        public void PickEntity(object pick)
        {
            PromptEntityResult result = new PromptEntityResult();
            result.Status = PromptStatus.OK;
            result.PickObject = pick;
            Entities.Enqueue(result);
        }

        /// <summary>The next key point prompt picks the node's key point.</summary>
        public void PickKeyPoint(NodeObject node, int nPoint)
        {
            PromptKeyPointResult result = new PromptKeyPointResult();
            result.Status = PromptStatus.OK;
            result.PickedObject = node;
            result.KeyPoint = (node as IPPointComponent).GetPoint(nPoint);
            KeyPoints.Enqueue(result);
        }

        /// <summary>The next point prompts get the points, then one is cancelled.</summary>
        public void PickPointsThenCancel(params GePoint3d[] points)
        {
            foreach (GePoint3d point in points)
            {
                PromptPointWithPickObjectResult result = new PromptPointWithPickObjectResult();
                result.Status = PromptStatus.OK;
                result.Value = point;
                PickedPoints.Enqueue(result);
            }
            PromptPointWithPickObjectResult cancel = new PromptPointWithPickObjectResult();
            cancel.Status = PromptStatus.Cancel;
            PickedPoints.Enqueue(cancel);
        }

        public PromptEntityResult GetEntity(string message) { return Entities.Dequeue(); }
        public PromptKeyPointResult GetKeyPointAndPickedObject(string message) { return KeyPoints.Dequeue(); }
        public PromptKeyPointResult GetKeyPointAndPickedObject(PromptPointOptions options) { return KeyPoints.Dequeue(); }
        public PromptPointWithPickObjectResult GetPointWithPickedObject(string message) { return PickedPoints.Dequeue(); }
        public PromptPointWithPickObjectResult GetPointWithPickedObject(PromptPointOptions options) { return PickedPoints.Dequeue(); }

        public IGrDocument Document
        {
            get { return m_editor != null ? m_editor.Document : m_document; }
            set
            {
                if (m_editor != null)
                {
                    m_editor.Document = value;
                }
                else
                {
                    m_document = value;
                }
            }
        }

        public GeTransformation3d CurrentUserCoordinateSystem
        {
            get
            {
                if (m_editor == null)
                {
                    throw new NotSupportedException();
                }
                return m_editor.CurrentUserCoordinateSystem;
            }
        }

        public void WriteMessage(string message)
        {
            if (m_editor != null)
            {
                m_editor.WriteMessage(message);
            }
        }

        public bool IsQuiescent { get { return true; } }
        public bool IsDragging { get { return false; } }
        public void SetFocusToCad() { }
        public void UpdateScreen() { }
        public void InitSystemVariable() { }
        public PromptPointResult GetPoint(string message) { throw new NotSupportedException(); }
        public PromptPointResult GetPoint(PromptPointOptions options) { throw new NotSupportedException(); }
        public PromptPointResult GetProfilePoint(PromptProfileOptions options) { throw new NotSupportedException(); }
        public PromptDirectionResult GetDirection(PromptDirectionOptions options) { throw new NotSupportedException(); }
        public PromptDoubleResult GetDistance(string message) { throw new NotSupportedException(); }
        public PromptDoubleResult GetDistance(PromptDistanceOptions options) { throw new NotSupportedException(); }
        public PromptDoubleResult GetDouble(PromptDoubleOptions options) { throw new NotSupportedException(); }
        public PromptIntegerResult GetInteger(PromptIntegerOptions options) { throw new NotSupportedException(); }
        public PromptResult GetKeywords(PromptKeywordOptions options) { throw new NotSupportedException(); }
        public PromptResult GetString(PromptStringOptions options) { throw new NotSupportedException(); }
        public PromptEntityResult GetEntity(PromptEntityOptions options) { throw new NotSupportedException(); }
        public PromptSelectionResult GetSelection() { throw new NotSupportedException(); }
        public PromptSelectionResult GetSelection(PromptSelectionOptions options) { throw new NotSupportedException(); }
        public PromptPlaneResult GetPlane() { throw new NotSupportedException(); }
        public PromptTransformResult GetTransformByModel(PromptTransformOptions options) { throw new NotSupportedException(); }
        public GeDirection3d GetViewDirectionCurrentViewportByWCS()
        {
            if (m_editor == null)
            {
                throw new NotSupportedException();
            }
            return m_editor.GetViewDirectionCurrentViewportByWCS();
        }
    }

    /// <summary>The CAD document of a ScriptedDocumentManager.</summary>
    public class ScriptedDocument : IGrDocument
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

    /// <summary>
    /// The CAD documents as the program sees them: one document, current and active, with the
    /// editor given (none: no editor) and the type and graphic space of the drawing given (none:
    /// no graphic space, for tests that check the model, not the drawing).
    /// </summary>
    public class ScriptedDocumentManager : AbstractGrDocumentManager
    {
        private static readonly FieldInfo ms_DocumentManager =
            typeof(Application).GetField("m_DocumentManager", BindingFlags.NonPublic | BindingFlags.Static);

        public ScriptedDocumentManager(IEditor editor, IGrDocument drawing)
        {
            CurrentDocument = new ScriptedDocument();
            if (drawing != null)
            {
                CurrentDocument.DocumentType = drawing.DocumentType;
                CurrentDocument.GraphicSpace = drawing.GraphicSpace;
            }
            CurrentDocument.Editor = editor;
        }

        public override IGrDocument CreateModelDocument() { return CurrentDocument; }
        public override IGrDocument CreatePaperDocument() { return CurrentDocument; }
        public override IGrDocument ActiveDocument { get { return CurrentDocument; } set { } }

        /// <summary>The Application's documents from now on: these.</summary>
        public static void Use(IEditor editor = null, IGrDocument drawing = null)
        {
            ms_DocumentManager.SetValue(null, new ScriptedDocumentManager(editor, drawing));
        }

        /// <summary>The Application's documents back to the host's.</summary>
        public static void Release()
        {
            ms_DocumentManager.SetValue(null, null);
        }
    }

    /// <summary>
    /// A project over modules the test keeps in memory. Logged in, it is one whose becoming the
    /// active project is announced.
    /// </summary>
    public class MemoryProject : Project
    {
        public MemoryProject(bool bLoggedIn = false)
        {
            m_bIsInit = bLoggedIn;
        }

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
    /// A design module the test keeps in memory, in a MemoryProject, with a site under its world
    /// and a zone under the site; its nodes are not saved yet (ObjId 0): the accessor writes nothing.
    /// </summary>
    public class MemoryDesign
    {
        public readonly PelretecAccessor Accessor;
        public readonly World World;
        public readonly MemoryProject Project = new MemoryProject();
        public readonly Module Module;
        public readonly Site Site = new Site();
        public readonly Zone Zone = new Zone();

        public MemoryDesign()
            : this(NewWorld())
        {
        }

        /// <summary>Over the world given, which has its accessor.</summary>
        public MemoryDesign(World world)
        {
            World = world;
            Accessor = (PelretecAccessor)world.Accessor;
            Module = new Module(Project, Module.DesignModule, world, Accessor);
            Project.Add(Module);
            world.AddSub(Site);
            Site.AddSub(Zone);
        }

        private static World NewWorld()
        {
            World world = new World();
            world.Accessor = new PelretecAccessor();
            return world;
        }

        /// <summary>Another module of the project kept in memory, e.g. the catalogue.</summary>
        public Module AddModule(string strModule)
        {
            PelretecAccessor accessor = new PelretecAccessor();
            World world = new World();
            world.Accessor = accessor;
            Module module = new Module(Project, strModule, world, accessor);
            Project.Add(module);
            return module;
        }
    }

    /// <summary>
    /// A temporary ROOT whose config\ClassRelation.xml holds the relations given: the program
    /// points at it, and the class relations and the types read from them (read once per
    /// process) are read again from it. Dispose points the program back at the ROOT before and
    /// drops what was read meanwhile; the temporary ROOT goes unless a project was made in it
    /// (its databases may still be open).
    /// </summary>
    public sealed class TestRoot : IDisposable
    {
        private static readonly FieldInfo ms_classRelation =
            typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);

        private static readonly FieldInfo ms_types =
            typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static);

        private readonly string m_strOldRoot = Application.Instance().PelretecPath;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "pelretec-" + Path.GetRandomFileName());

        public TestRoot(string strClassRelation)
        {
            Directory.CreateDirectory(Path.Combine(Root, "config"));
            File.WriteAllText(Path.Combine(Root, "config", "ClassRelation.xml"), strClassRelation);
            Application.Instance().PelretecPath = Root;
            ResetRelations();
        }

        private static void ResetRelations()
        {
            ms_classRelation.SetValue(null, null);
            ms_types.SetValue(null, null);
        }

        public void Dispose()
        {
            Application.Instance().PelretecPath = m_strOldRoot;
            ResetRelations();
            try
            {
                if (!Directory.Exists(Path.Combine(Root, "Project")))
                {
                    Directory.Delete(Root, true);
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// A project made in the program's ROOT by the launcher, for user SYSTEM with password
        /// secret, with the design databases named made by the admin, numbered 1..; its login
        /// saved as the ROOT's config\LoginInfo.xml. The login.
        /// </summary>
        public static LoginInfo MakeProject(string strName, params string[] dbNames)
        {
            string strConfig = Path.Combine(Application.Instance().PelretecPath, "config");
            Directory.CreateDirectory(strConfig);
            using (LoginForm form = new LoginForm())
            {
                form.combo_ProjectName.Text = strName;
                form.textBox_UserName.Text = "SYSTEM";
                form.textBox_Password.Text = "secret";
                LoginStrategy.CreateStrategy(ProjectType.ePelretecType, form).CreateProject();
            }
            LoginInfo info = new LoginInfo(ProjectType.ePelretecType, strName, "SYSTEM", "secret", "", Module.DesignModule);
            info.SaveXml(Path.Combine(strConfig, "LoginInfo.xml"));
            AdminManager.Instance.OpenCurrentProject();
            for (int i = 0; i < dbNames.Length; i++)
            {
                DB db = new DB();
                db.Name = dbNames[i];
                db.Number = i + 1;
                db.DbType = Module.DesignModule;
                AdminManager.Instance.CreateDbFile(db);
                AdminManager.Instance.CurrentPrj.AdminAccessor.DbList.Add(db);
            }
            AdminManager.Instance.Update();
            AdminManager.Instance.CloseCurrentProject();
            return info;
        }

        /// <summary>The shipped run/config.</summary>
        public static string RunConfig([CallerFilePath] string strSource = null)
        {
            return Path.Combine(Path.GetDirectoryName(strSource), "..", "..", "run", "config");
        }

        /// <summary>
        /// A new temporary ROOT holding the shipped run/config, under both spellings the code
        /// uses (config and Config). Its path.
        /// </summary>
        public static string NewWithRunConfig([CallerFilePath] string strSource = null)
        {
            string root = Path.Combine(Path.GetTempPath(), "pelretec-" + Path.GetRandomFileName());
            string config = RunConfig(strSource);
            foreach (string file in Directory.GetFiles(config, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(root, "config", file.Substring(config.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            System.Diagnostics.Process.Start("ln", "-s config " + Path.Combine(root, "Config")).WaitForExit();
            return root;
        }

        /// <summary>
        /// Project SAM as the program keeps it, written into the ROOT given: Project\ProjectManager.mdb
        /// listing it, Project\SAM\Admin.mdb with the admin user SYSTEM (password XXXXXX) and the
        /// databases given, SAM + module, numbered 1..; each database made with its DatabaseInfo
        /// and the tables of the mappings whose resource names start with the prefix given.
        /// </summary>
        public static void MakeSamProject(string root, params (string Module, string Mappings)[] databases)
        {
            string prjPath = Path.Combine(root, "Project", "SAM");
            Directory.CreateDirectory(prjPath);
            ProjectManager prjManager = new ProjectManager();
            ProjectInfo info = new ProjectInfo();
            info.Name = "SAM";
            info.Path = prjPath;
            prjManager.PrjList.Add(info);
            Assert.True(prjManager.Save(Path.Combine(root, "Project", "ProjectManager.mdb")));
            AdminObjectManager admin = new AdminObjectManager();
            User user = new User();
            user.Name = "SYSTEM";
            user.Password = "XXXXXX";
            user.IsAdmin = true;
            admin.UserList.Add(user);
            for (int i = 0; i < databases.Length; i++)
            {
                DB db = new DB();
                db.Name = "SAM" + databases[i].Module;
                db.Number = i + 1;
                db.DbType = databases[i].Module;
                admin.DbList.Add(db);
                MakeDatabase(Path.Combine(prjPath, db.Name + ".mdb"), databases[i].Module, (uint)(i + 1), databases[i].Mappings);
            }
            Assert.True(admin.Save(Path.Combine(prjPath, "Admin.mdb")));
        }

        private static void MakeDatabase(string strPath, string strModule, uint nNumber, string strMappings)
        {
            const string DatabaseInfoMapping = "DomainFrame.DatabaseInfo.hbm.xml";
            Configuration cfg = new Configuration().Configure(DbConfig.BuildXmlReader(strPath));
            Assembly pelretec = typeof(NodeObject).Assembly;
            cfg.AddResource(DatabaseInfoMapping, pelretec);
            foreach (string name in pelretec.GetManifestResourceNames())
            {
                if (name.StartsWith(strMappings) && name.EndsWith(".hbm.xml") && name != DatabaseInfoMapping)
                {
                    cfg.AddResource(name, pelretec);
                }
            }
            using (ISessionFactory factory = cfg.BuildSessionFactory())
            using (ISession session = factory.OpenSession())
            {
                new SchemaExport(cfg).Execute(false, true, false, session.Connection, null);
                DatabaseInfo dbInfo = new DatabaseInfo();
                dbInfo.DbNumber = nNumber;
                dbInfo.DbType = strModule;
                session.Save(dbInfo);
                session.Flush();
            }
        }

        /// <summary>Project SAM of the program's ROOT opened and logged in as SYSTEM.</summary>
        public static Project LoginSam()
        {
            LoginInfo info = new LoginInfo();
            info.ProjectName = "SAM";
            info.ProjectType = ProjectType.ePelretecType;
            info.UserName = "SYSTEM";
            info.Password = "XXXXXX";
            Project prj = Application.Instance().OpenProject(info);
            string strMsg;
            Assert.True(prj.Login(info, out strMsg), strMsg);
            return prj;
        }

        /// <summary>The project opened and logged in with the login given.</summary>
        public static Project Login(LoginInfo info)
        {
            Project project = Application.Instance().OpenProject(info.ProjectName, ProjectType.ePelretecType);
            string strMsg;
            Assert.True(project.Login(info, out strMsg), strMsg);
            return project;
        }
    }

    /// <summary>
    /// Project SAM with the databases given (TestRoot.MakeSamProject) in a new ROOT holding the
    /// shipped run/config (TestRoot.NewWithRunConfig): the program pointed at it, what it reads
    /// from ROOT once per process dropped, and logged in as SYSTEM. Dispose closes the project,
    /// points the program back at the ROOT before, drops what was read meanwhile and deletes the ROOT.
    /// </summary>
    public sealed class SamProject : IDisposable
    {
        public static readonly (string, string) Cata = (Module.CataModule, "CatalogueDomain.");
        public static readonly (string, string) Design = (Module.DesignModule, "DesignDomain.");

        private static readonly FieldInfo ms_prjManager =
            typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);

        private static readonly FieldInfo[] ms_singletons = new FieldInfo[]
        {
            typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
            typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static),
            typeof(ElementTypeManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
            typeof(ParagonConfiguration).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static),
            typeof(EditServiceManager).GetField("ms_instance", BindingFlags.NonPublic | BindingFlags.Static),
        };

        private readonly string m_strOldRoot = Application.Instance().PelretecPath;
        private readonly object m_oldPrjManager = ms_prjManager.GetValue(Application.Instance());
        public readonly string Root = TestRoot.NewWithRunConfig();
        public Project Project { get; private set; }

        public SamProject(params (string Module, string Mappings)[] databases)
        {
            TestRoot.MakeSamProject(Root, databases);
            Application.Instance().PelretecPath = Root;
            ms_prjManager.SetValue(Application.Instance(), null);
            ResetSingletons();
            Project = TestRoot.LoginSam();
        }

        private static void ResetSingletons()
        {
            foreach (FieldInfo field in ms_singletons)
            {
                field.SetValue(null, null);
            }
        }

        /// <summary>The project's module of the name given (none: the catalogue).</summary>
        public Module Open(string strModule = null)
        {
            return Project.OpenModule(strModule ?? Module.CataModule);
        }

        /// <summary>The project closed, opened again and logged in; its module of the name given.</summary>
        public Module Reopen(string strModule = null)
        {
            Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
            Project = TestRoot.LoginSam();
            return Open(strModule);
        }

        public void Dispose()
        {
            Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
            Application.Instance().PelretecPath = m_strOldRoot;
            ms_prjManager.SetValue(Application.Instance(), m_oldPrjManager);
            ResetSingletons();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Until disposed, a timer closes the message boxes shown (Mono's message box keeps its text
    /// in msgbox_text) and, with bModal, any other modal dialog, named by its type: Shown
    /// gathers them, each followed by ";".
    /// </summary>
    public sealed class DialogCloser : IDisposable
    {
        private readonly Timer m_timer = new Timer();
        public string Shown = "";

        public DialogCloser(bool bModal = false)
        {
            m_timer.Interval = 50;
            m_timer.Tick += delegate
            {
                foreach (Form dlg in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && (bModal && f.Modal || f.GetType().Name == "MessageBoxForm")).ToList())
                {
                    FieldInfo text = dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Shown += (text != null ? text.GetValue(dlg) : dlg.GetType().Name) + ";";
                    dlg.Close();
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }

    /// <summary>The forms of the code under test: their fields, and the dialogs a call shows.</summary>
    public static class Dialogs
    {
        /// <summary>The field of the object (of its class or a base class) of the name given.</summary>
        public static T Field<T>(object obj, string strName)
        {
            for (Type type = obj.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(obj);
            }
        }

        /// <summary>
        /// Runs the call; the first dialog of the type it shows gets its values from fill (which
        /// closes it). Until the call returns, any other of the type shown is closed.
        /// </summary>
        public static void WithDialog<T>(Action call, Action<T> fill) where T : Form
        {
            T answered = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dlg = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f != answered);
                if (dlg != null && answered != null)
                {
                    dlg.Close();
                }
                else if (dlg != null)
                {
                    answered = dlg;
                    fill(dlg);
                }
            };
            timer.Start();
            call();
            timer.Dispose();
            Assert.NotNull(answered);
        }
    }

    /// <summary>Catalogue contents the catalogue tests share.</summary>
    public static class CatalogueData
    {
        /// <summary>Two globe valves of spec A1, of bores 50 and 100, as the configuration reads them.</summary>
        public static readonly string[][] VALVES = new string[][]
        {
            new[] { "设计人姓名", "SPEC码", "阀门形式代码", "连接方式1", "SCOM名称", "公称直径1", "描述", "阀门的材料", "接管壁厚1", "重量(kg)", "阀门的型式", "ITEMCODE" },
            new[] { "ZHANG", "A1", "BMTJF", "FBRA", "A1-GLOBE-50", "50", "GLOBE VALVE DN50", "CS", "3.5", "12", "GLOBE", "V050" },
            new[] { "ZHANG", "A1", "BMTJF", "FBRA", "A1-GLOBE-100", "100", "GLOBE VALVE DN100", "CS", "4", "30", "GLOBE", "V100" },
        };

        /// <summary>
        /// A one-sheet .xlsx whose cells are inline strings, or numbers where the text parses.
        /// </summary>
        public static void WriteXlsx(string strFile, string[][] rows)
        {
            StringBuilder sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Length; r++)
            {
                sheet.AppendFormat("<row r=\"{0}\">", r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    string strRef = (char)('A' + c) + (r + 1).ToString();
                    double d;
                    if (double.TryParse(rows[r][c], out d))
                        sheet.AppendFormat("<c r=\"{0}\"><v>{1}</v></c>", strRef, rows[r][c]);
                    else
                        sheet.AppendFormat("<c r=\"{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c>", strRef, System.Security.SecurityElement.Escape(rows[r][c]));
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            using (ZipArchive zip = ZipFile.Open(strFile, ZipArchiveMode.Create))
            {
                Action<string, string> add = (name, text) =>
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        writer.Write(text);
                };
                add("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                add("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                add("xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                add("xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        /// <summary>
        /// The valve template the configuration names for BMTJF+FBRA: a category with a point set
        /// whose one point's bore is parameter 1, and the text that names parameter 1.
        /// </summary>
        public static void SaveTemplate(Module module)
        {
            CatalogueNode cata = new CatalogueNode();
            cata.Name = "EXAMPLE";
            Section sect = (Section)NodeObject.CreateInstance("SECT");
            cata.AddSub(sect);
            Category cate = (Category)NodeObject.CreateInstance("CATE");
            cate.Name = "EXAMPLE-GLOBE-PENE";
            sect.AddSub(cate);
            GTPortSet ptse = PointSet();
            ptse.Name = "EXAMPLE-GLOBE-PENE-PT";
            cate.AddSub(ptse);
            Text text = (Text)NodeObject.CreateInstance("TEXT");
            text.Name = "EXAMPLE-GLOBE-PENE-PA1";
            text.Stext = "NOMINAL BORE";
            cate.AddSub(text);
            Save(module, cata, module.Root);
        }

        /// <summary>A point set of one point, number 1 along Y, its bore parameter 1.</summary>
        public static GTPortSet PointSet()
        {
            GTPortSet ptse = new GTPortSet();
            ptse.Type = "PTSE";
            GTAxialPPoint pt = new GTAxialPPoint();
            pt.Number = 1;
            pt.Pbore = "PARAM 1";
            pt.Paxis = "Y";
            pt.Pdistance = "0";
            pt.Pwidth = "0";
            pt.Pheight = "0";
            ptse.AddSub(pt);
            return ptse;
        }

        /// <summary>
        /// Spec A1 of the valves (VALVES) imported from Excel with the shipped configuration of
        /// the ROOT given, over the template (SaveTemplate).
        /// </summary>
        public static void ImportValves(string strRoot)
        {
            string strExcel = Path.Combine(strRoot, "valves.xlsx");
            WriteXlsx(strExcel, VALVES);
            ExcelReader reader = new ExcelReader();
            Assert.True(reader.Read(strExcel));
            new PDMSTransformService(GEDIConfig.Load(Path.Combine(strRoot, "config", "ImportConfig.xml")).Types[0]).TransToPdms(reader.Datas);
        }

        /// <summary>The node added under the owner and saved in the module.</summary>
        public static void Save(Module module, NodeObject node, NodeObject owner)
        {
            owner.AddSub(node);
            ITransaction tran = module.Accessor.BeginTransaction();
            module.Accessor.Save(node);
            tran.Commit();
        }

        /// <summary>The nodes below the node, each before its own.</summary>
        public static IEnumerable<NodeObject> AllBelow(NodeObject node)
        {
            foreach (NodeObject sub in node.SubObjects)
            {
                yield return sub;
                foreach (NodeObject below in AllBelow(sub))
                {
                    yield return below;
                }
            }
        }
    }

    /// <summary>The file dialogs a job opens, answered as a user would.</summary>
    public static class FileDialogs
    {
        /// <summary>
        /// Runs the action; a file dialog it opens is answered with strFile (typed in its name box,
        /// then its accept button), and any other new dialog is closed.
        /// </summary>
        public static void Answer(string strFile, Action action)
        {
            List<Form> before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            EventHandler answer = delegate
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !form.Modal || before.Contains(form))
                        continue;
                    ComboBox name = Descendants(form).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null && form.AcceptButton is Button)
                    {
                        name.Text = strFile;
                        ((Button)form.AcceptButton).PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            // Mono's file dialog starts on the desktop folder, and stops on a warning where it is missing
            System.Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetDirectoryName(strFile));
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += answer;
                timer.Start();
                action();
            }
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control sub in Descendants(child))
                    yield return sub;
            }
        }
    }
}
