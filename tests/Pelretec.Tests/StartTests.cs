/*
 * Drives the program's start the way a user does, with each test on a fresh uniquely named
 * project. The login form and LoginStrategy make the project, then Application opens it and logs
 * in, and the admin adds databases and users. The plug-in's commands are loaded into the host once
 * and run by name, with their prompts answered by input typed ahead. ClosingForms watches the
 * WinForms message loop and closes the forms a command opens, so commands that show dialogs still
 * return. Shared singletons changed by a test, such as the snap config and the replace-command
 * manager, are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Admin;
using Pelretec.Admin.Transaction;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Msg;
using Pelretec.ProgramLogin;
using Pelretec.Graphics.EditorInput;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The start: the launcher makes a project and logs in, the admin makes a database, and the
    /// plug-in's start stops with the code's own messages; the commands of the start's menu, typed
    /// into the host.
    /// </summary>
    [Collection("Application")]
    public class StartTests
    {
        /// <summary>
        /// Registers the plug-in assembly's commands with the host once, before any test here runs,
        /// so that RunCommand can find commands such as DEFAULTDB or QNew by name.
        /// </summary>
        static StartTests()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        /// <summary>
        /// "T" plus the first 8 hex digits of a new GUID, upper-cased, which makes a 9-character
        /// name. Every test thereby gets its own project in the shared Application.
        /// </summary>
        private static string NewProjectName()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        }

        /// <summary>
        /// The folder where LoginInfo.xml is written and read. It sits under the application's
        /// PelretecPath.
        /// </summary>
        private static string ConfigPath
        {
            get { return Application.Instance().PelretecPath + @"\config"; }
        }

        /// <summary>
        /// The launcher's 创建工程 with the project, user and password typed into the login form.
        /// </summary>
        private static void CreateProject(string strName, string strUser, string strPassword)
        {
            // CreateDirectory does nothing if the folder already exists, so every call may make
            // sure of it.
            Directory.CreateDirectory(ConfigPath);
            using (LoginForm form = new LoginForm())
            {
                form.combo_ProjectName.Text = strName;
                form.textBox_UserName.Text = strUser;
                form.textBox_Password.Text = strPassword;
                // The strategy reads the project, user and password from the form's fields, so
                // these are filled in before CreateProject is called.
                LoginStrategy.CreateStrategy(ProjectType.ePelretecType, form).CreateProject();
            }
        }

        private static LoginInfo Info(string strName, string strPassword)
        {
            // Always logs in as SYSTEM to the design module; only the project name and password
            // vary.
            return new LoginInfo(ProjectType.ePelretecType, strName, "SYSTEM", strPassword, "", Module.DesignModule);
        }

        [Fact]
        public void ACreatedProjectLogsInWithItsUser()
        {
            string strName = NewProjectName();
            CreateProject(strName, "SYSTEM", "secret");

            // OpenProject only finds the project; Login is a separate step, and the project
            // becomes ActiveProject only after that step.
            Project project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType);
            Assert.NotNull(project);
            string strMsg;
            Assert.True(project.Login(Info(strName, "secret"), out strMsg), strMsg);
            Assert.Same(project, Application.Instance().ActiveProject);
        }

        [Fact]
        public void AWrongPasswordGetsItsOwnMessage()
        {
            string strName = NewProjectName();
            CreateProject(strName, "SYSTEM", "secret");

            Project project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType);
            string strMsg;
            Assert.False(project.Login(Info(strName, "wrong"), out strMsg));
            // The failed login reports its reason through the out parameter, and the text is
            // compared exactly.
            Assert.Equal("用户名或者密码不正确", strMsg);
        }

        // A login tried before its project is made fails; once the project is made it opens.
        [Fact]
        public void AProjectTriedBeforeItIsMadeOpensOnceMade()
        {
            string strName = NewProjectName();
            // OpenProject returns null for a name that has no project yet, and this failed attempt
            // does not keep the name from opening later.
            Assert.Null(Application.Instance().OpenProject(strName, ProjectType.ePelretecType));
            CreateProject(strName, "SYSTEM", "secret");

            Assert.NotNull(Application.Instance().OpenProject(strName, ProjectType.ePelretecType));
        }

        [Fact]
        public void TheAdminMakesADesignDatabaseThatTheProjectOpens()
        {
            string strName = NewProjectName();
            CreateProject(strName, "SYSTEM", "secret");
            // LoginInfo.xml is written before the admin opens its current project, so the admin
            // works on the project just made.
            Info(strName, "secret").SaveXml(ConfigPath + @"\LoginInfo.xml");

            AdminManager.Instance.OpenCurrentProject();
            DB db = new DB();
            db.Name = "DESIGN";
            db.Number = 1;
            db.DbType = Module.DesignModule;
            // The database file is created, added to the admin's list and saved with Update, in
            // that order. The project must be closed before Application opens it again with the
            // new list.
            AdminManager.Instance.CreateDbFile(db);
            AdminManager.Instance.CurrentPrj.AdminAccessor.DbList.Add(db);
            AdminManager.Instance.Update();
            AdminManager.Instance.CloseCurrentProject();

            PelretecProject project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType) as PelretecProject;
            string strMsg;
            Assert.True(project.Login(Info(strName, "secret"), out strMsg), strMsg);
            Assert.Equal("DESIGN", Assert.Single(project.GetDbList(Module.DesignModule)).Name);
            Assert.NotNull(project.OpenModule(Module.DesignModule).Root);
        }

        /// <summary>
        /// Runs the command through the host. Each form it opens (a dialog while its own loop
        /// runs) is handed to onForm and then closed; the forms, in the order they opened.
        /// </summary>
        private static List<Form> RunClosingForms(string strCommand, Action<Form> onForm)
        {
            // Passes false for bDialogsOnly, so the command's modeless forms are closed as well as
            // its dialogs.
            return ClosingForms(delegate { Assert.True(CadHost.RunCommand(strCommand)); }, false, onForm);
        }

        /// <summary>
        /// Runs the action; each form it opens (only dialogs, when bDialogsOnly) is handed to
        /// onForm and then closed; those forms, in the order they opened.
        /// </summary>
        private static List<Form> ClosingForms(Action action, bool bDialogsOnly, Action<Form> onForm)
        {
            // Forms that were open before the action are never touched.
            List<Form> before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            List<Form> opened = new List<Form>();
            // Walks a copy of OpenForms, because Close removes forms from the live collection. A
            // form already in opened is skipped, so onForm sees each form only once.
            EventHandler closeNew = delegate
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Visible && (form.Modal || !bDialogsOnly) && !before.Contains(form) && !opened.Contains(form))
                    {
                        opened.Add(form);
                        if (onForm != null)
                        {
                            onForm(form);
                        }
                        form.Close();
                    }
                }
            };
            // A WinForms timer ticks on the UI thread's message loop, including the loop a modal
            // dialog runs inside action. Every 200 ms it therefore reaches dialogs that would
            // otherwise block.
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += closeNew;
                timer.Start();
                action();
                // After the action returns, pending messages are processed and one last sweep
                // closes modeless forms that no dialog loop ever ticked over.
                System.Windows.Forms.Application.DoEvents();
                closeNew(null, EventArgs.Empty);
            }
            return opened;
        }

        [Fact]
        public void AMissingProjectStopsTheStartWithItsOwnMessage()
        {
            Directory.CreateDirectory(ConfigPath);
            Info("NOSUCHPRJ", "secret").SaveXml(ConfigPath + @"\LoginInfo.xml");
            // The startup type is reached by name through reflection, and CreateInstance with true
            // also accepts a non-public constructor.
            Type startuper = typeof(DaldaZo.InitPelretecProject).Assembly.GetType("DaldaZo.ProjectStartuper");
            object start = Activator.CreateInstance(startuper, true);
            // Invoke wraps whatever Start throws in a TargetInvocationException, so the program's
            // own message is checked on InnerException.
            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() => startuper.GetMethod("Start").Invoke(start, null));
            Assert.Equal("无法打开项目NOSUCHPRJ请检查该项目是否存在！", ex.InnerException.Message);
        }

        [Fact]
        public void OpeningAProjectFromTheMenuShowsItsMainWindowAndTheRefusedLicence()
        {
            string strName = NewProjectName();
            TestRoot.MakeProject(strName, "DESIGN1");
            try
            {
                // what the login form opened from the menu sends after its login (LoginStrategy.Ok)
                List<Form> dialogs = ClosingForms(delegate
                {
                    // Sent as the login form sends it after a login; no exception may come back in
                    // the message's returns.
                    Message msg = new Message(PelretecEnum.AdminLanguage, PelretecEnum.LoadProject).Invoke();
                    Assert.Empty(msg.Returns.Exceptions);
                }, true, null);

                Form mainForm = Assert.IsAssignableFrom<Form>(Application.Instance().ActiveProject.MainForm);
                Assert.True(mainForm.Visible);
                Assert.Equal("Pelretec-" + strName, mainForm.Text);
                Assert.Contains(dialogs, f => f is Pelretec.CommandUI.AboutLicence.PelretecLicenceForm);
            }
            finally
            {
                // Closes the project even if an assertion fails, so the shared Application leaves
                // no active project to the next test.
                Application.Instance().CloseProject(strName, ProjectType.ePelretecType);
            }
        }

        [Theory]
        [InlineData("PelretecAboutDlg", "Pelretec.CommandUI.AboutLicence.PelretecAboutForm")]
        [InlineData("PelretecLicenceDlg", "Pelretec.CommandUI.AboutLicence.PelretecLicenceForm")]
        [InlineData("PelretecTool", "Pelretec.CommandUI.FormPelretecTool")]
        [InlineData("ModelRepresentationSettings", "Pelretec.CommandUI.Form_ModelRepresentation")]
        [InlineData("GlobalColorSetting", "Pelretec.CommandUI.GlobalConfig.GlobalConfigForm")]
        [InlineData("SelectFilterSetting", "Pelretec.CommandUI.GlobalConfig.SelectFilterForm")]
        public void AnInformationOrSettingsCommandOpensItsForm(string strCommand, string strForm)
        {
            List<Form> opened = RunClosingForms(strCommand, null);

            // Each command must open exactly one form, matched by its full type name.
            Assert.Equal(strForm, Assert.Single(opened).GetType().FullName);
        }

        [Fact]
        public void PointSnapFilterSettingWritesTheUntickedSnapIntoTheConfig()
        {
            PointSnapFilterConfig config = Pelretec.FrameWork.Config.GlobalConfig.Instance.PointSnapFilterConfig;
            // Starts the global snap config from a single snap, so the dialog shows one ticked
            // box.
            config.ObjectSnapMasks = ObjectSnapMasks.ops_PPOINT;
            try
            {
                RunClosingForms("PointSnapFilterSetting", delegate(Form form)
                {
                    // The panel is looked up among the form's direct children only (false), and it
                    // must hold exactly one check box.
                    CheckBox box = form.Controls.Find("flowLayoutPanel", false)[0].Controls.OfType<CheckBox>().Single();
                    Assert.True(box.Checked);
                    box.Checked = false;
                });

                // By the time the command returns, the dialog has been closed and unticking its
                // only box has left the mask at zero.
                Assert.Equal((ObjectSnapMasks)0, config.ObjectSnapMasks);
            }
            finally
            {
                // Puts the global mask back to the single snap, because the config instance is
                // shared with later tests.
                config.ObjectSnapMasks = ObjectSnapMasks.ops_PPOINT;
            }
        }

        [Fact]
        public void DefaultDbMakesTheTypedDesignDatabaseTheDefault()
        {
            string strName = NewProjectName();
            TestRoot.MakeProject(strName, "DESIGN1", "DESIGN2");
            PelretecProject project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType) as PelretecProject;
            string strMsg;
            Assert.True(project.Login(Info(strName, "secret"), out strMsg), strMsg);
            Module module = project.OpenModule(Module.DesignModule);
            Application.Instance().ActiveObject = module.Root;
            PelretecAccessor accessor = (PelretecAccessor)module.Accessor;
            // Of the two databases made, the first (number 1) starts as the default.
            Assert.Equal(1u, accessor.DefaultDb);

            // Queued input that answers DEFAULTDB's prompt, making database 2 the default.
            CadHost.Type("2");
            Assert.True(CadHost.RunCommand("DEFAULTDB"));

            Assert.Equal(2u, accessor.DefaultDb);
        }

        [Fact]
        public void ATypedCancelEndsDefaultDbsPromptAndKeepsTheDefault()
        {
            string strName = NewProjectName();
            TestRoot.MakeProject(strName, "DESIGN1", "DESIGN2");
            PelretecProject project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType) as PelretecProject;
            string strMsg;
            Assert.True(project.Login(Info(strName, "secret"), out strMsg), strMsg);
            Module module = project.OpenModule(Module.DesignModule);
            Application.Instance().ActiveObject = module.Root;
            PelretecAccessor accessor = (PelretecAccessor)module.Accessor;

            // The cancel is on one line and "2" on the next. Only the first line should be read by
            // the prompt.
            CadHost.Type("^C\n2");
            Assert.True(CadHost.RunCommand("DEFAULTDB"));

            Assert.Equal(1u, accessor.DefaultDb);
            // the prompt took the cancel alone: the next input waits for the next command
            Assert.Equal("2", CadHost.NextLine());
        }

        [Fact]
        public void RedefineAndUndefineAllCommandSendTheReplacedCommandsToTheCadSystem()
        {
            Type managerType = typeof(DaldaZo.InitPelretecProject).Assembly.GetType("DaldaZo.ReplaceCadCommandManager");
            // The manager's singleton is read from its public static Instance field. Move is added
            // to it and removed again in finally, so other tests see the list unchanged.
            object manager = managerType.GetField("Instance").GetValue(null);
            managerType.GetMethod("AddUndefineCommand").Invoke(manager, new object[] { "Move" });
            try
            {
                // switched off first (if not already, as by a model drawing opened before)
                Assert.True(CadHost.RunCommand("UndefineAllCommand"));
                // Drains whatever the first undefine typed. The state before the test may differ,
                // and this output is not checked.
                TypedLines();
                Assert.True(CadHost.RunCommand("RedefineAllCommand"));
                // Redefining types the dot-prefixed name of the command, and undefining types the
                // plain name.
                Assert.Equal(new[] { "redefine", ".move" }, TypedLines());

                Assert.True(CadHost.RunCommand("UndefineAllCommand"));
                Assert.Equal(new[] { "undefine", "move" }, TypedLines());
            }
            finally
            {
                managerType.GetMethod("RemoveRedefineCommand").Invoke(manager, new object[] { "Move" });
            }
        }

        /// <summary>What the plug-in has typed into the host since the last call.</summary>
        private static List<string> TypedLines()
        {
            // A marker line is queued after whatever the plug-in typed, and lines are read up to
            // it. This assumes the host reads its queue in order and that the plug-in itself never
            // types END.
            CadHost.Type("END");
            List<string> lines = new List<string>();
            for (string line = CadHost.NextLine(); line != "END"; line = CadHost.NextLine())
            {
                lines.Add(line);
            }
            return lines;
        }

        [Fact]
        public void QNewOpensANewDrawingThatBecomesTheCurrentOne()
        {
            Pelretec.Graphics.GeometricModel.IGrDocument before = Application.DocumentManager.CurrentDocument;
            // Counted in the host's own document manager, while the current document is taken from
            // the program's document manager.
            int count = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count;

            Assert.True(CadHost.RunCommand("QNew"));

            Assert.Equal(count + 1, Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count);
            Assert.NotSame(before, Application.DocumentManager.CurrentDocument);
        }

        /// <summary>
        /// A new project of SYSTEM (password secret), open as the current project, with an ordinary
        /// user USER1 of the password added to its users.
        /// </summary>
        private static string ProjectWithUser1(string strPassword)
        {
            // Leaves the admin's project open with USER1 added but not yet saved. Callers must
            // call Update and then CloseCurrentProject.
            string strName = NewProjectName();
            CreateProject(strName, "SYSTEM", "secret");
            Info(strName, "secret").SaveXml(ConfigPath + @"\LoginInfo.xml");
            AdminManager.Instance.OpenCurrentProject();
            User user = new User();
            user.Name = "USER1";
            user.SetPassword(strPassword);
            AdminManager.Instance.CurrentPrj.AdminAccessor.UserList.Add(user);
            return strName;
        }

        // In the admin module a user who is not an administrator neither applies the administrator
        // type to their own record nor makes a new user who is one.
        [Fact]
        public void AUserWhoIsNotAnAdministratorGetsNoAdministratorFromTheAdminModule()
        {
            string strName = ProjectWithUser1("pass1");
            AdminManager.Instance.Update();
            AdminManager.Instance.CloseCurrentProject();
            // From here on the login read from the config is USER1's, so the admin form runs as a
            // user who is not an administrator.
            new LoginInfo(ProjectType.ePelretecType, strName, "USER1", "pass1", "", Module.DesignModule).SaveXml(ConfigPath + @"\LoginInfo.xml");

            using (new DialogCloser())
            {
                AdminMainForm form = new AdminMainForm();
                form.Show();
                Dialogs.Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                ListView users = Dialogs.Field<ListView>(form, "listView_user");
                users.SelectedIndices.Clear();
                // Row 1 is selected, which is the second user after SYSTEM, that is USER1.
                users.SelectedIndices.Add(1);
                Dialogs.Field<ComboBox>(form, "comboBox_user_type").SelectedIndex = 0;
                Dialogs.Field<Button>(form, "button_applyUser").PerformClick();
                Dialogs.Field<Button>(form, "button_createUser").PerformClick();
                form.Close();
            }

            PelretecProject project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType) as PelretecProject;
            Assert.Equal(new[] { "SYSTEM" }, project.AdminAccessor.UserList.Where(u => u.IsAdmin).Select(u => u.Name));
            // Three users are present: SYSTEM, USER1 and the one made by button_createUser. The
            // create went through, but without the administrator type.
            Assert.Equal(3, project.AdminAccessor.UserList.Count);
        }

        // Two users with the same password keep different values (the password is kept salted),
        // and a user whose password was kept as its MD5 hash before still logs in.
        [Fact]
        public void APasswordIsKeptSaltedAndOneKeptAsItsMd5HashStillLogsIn()
        {
            string strName = ProjectWithUser1("secret");
            User old = new User();
            old.Name = "OLD";
            // The private StringToMD5 is called through reflection to store an unsalted hash
            // directly, the way an older record holds its password.
            old.Password_MD5 = (byte[])typeof(User).GetMethod("StringToMD5", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(old, new object[] { "oldpass" });
            AdminManager.Instance.CurrentPrj.AdminAccessor.UserList.Add(old);
            AdminManager.Instance.Update();
            AdminManager.Instance.CloseCurrentProject();

            PelretecProject project = Application.Instance().OpenProject(strName, ProjectType.ePelretecType) as PelretecProject;
            AdminObjectManager admin = project.AdminAccessor;
            // Users sit in the order they were added: SYSTEM, USER1, OLD. SYSTEM and USER1 share
            // the password "secret", yet their stored bytes differ.
            Assert.NotEqual(admin.UserList[0].Password_MD5, admin.UserList[1].Password_MD5);
            Assert.Same(admin.UserList[0], admin.LoadUser("SYSTEM", "secret"));
            Assert.Same(admin.UserList[1], admin.LoadUser("USER1", "secret"));
            Assert.Same(admin.UserList[2], admin.LoadUser("OLD", "oldpass"));
            // The checks cross over both ways: OLD's record does not accept USER1's password, and
            // USER1's record does not accept OLD's.
            Assert.Null(admin.LoadUser("OLD", "secret"));
            Assert.Null(admin.LoadUser("USER1", "oldpass"));
        }

        /// <summary>At the start the CAD commands are all defined: switching the replaced ones off
        /// first of all sends them to the CAD system to be undefined.</summary>
        [Fact]
        public void UndefineAllCommandFirstOfAllSwitchesTheReplacedCommandsOff()
        {
            Type managerType = typeof(DaldaZo.InitPelretecProject).Assembly.GetType("DaldaZo.ReplaceCadCommandManager");
            FieldInfo instance = managerType.GetField("Instance");
            object shared = instance.GetValue(null);
            // A fresh manager replaces the shared one, so nothing has been switched off yet. The
            // shared instance is restored in finally.
            object manager = Activator.CreateInstance(managerType);
            managerType.GetMethod("AddUndefineCommand").Invoke(manager, new object[] { "Move" });
            instance.SetValue(null, manager);
            try
            {
                Assert.True(CadHost.RunCommand("UndefineAllCommand"));
                // From that fresh state, a single UndefineAllCommand is enough to type the
                // undefine of Move.
                Assert.Equal(new[] { "undefine", "move" }, TypedLines());
            }
            finally
            {
                instance.SetValue(null, shared);
            }
        }
    }
}
