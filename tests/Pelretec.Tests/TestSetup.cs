using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.Admin;
using Pelretec.Admin.Transaction;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.ProgramLogin;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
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
        public GeDirection3d GetViewDirectionCurrentViewportByWCS() { throw new NotSupportedException(); }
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

        /// <summary>
        /// A new temporary ROOT holding the shipped run/config, under both spellings the code
        /// uses (config and Config). Its path.
        /// </summary>
        public static string NewWithRunConfig([CallerFilePath] string strSource = null)
        {
            string root = Path.Combine(Path.GetTempPath(), "pelretec-" + Path.GetRandomFileName());
            string config = Path.Combine(Path.GetDirectoryName(strSource), "..", "..", "run", "config");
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
}
