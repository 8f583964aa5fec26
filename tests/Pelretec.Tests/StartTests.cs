using System;
using System.IO;
using System.Reflection;
using Pelretec.Admin;
using Pelretec.Admin.Transaction;
using Pelretec.FrameWork;
using Pelretec.ProgramLogin;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The start: the launcher makes a project and logs in, the admin makes a database, and the
    /// plug-in's start stops with the code's own messages.
    /// </summary>
    [Collection("Application")]
    public class StartTests
    {
        private static string NewProjectName()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        }

        private static string ConfigPath
        {
            get { return Application.Instance().PelretecPath + @"\config"; }
        }

        /// <summary>
        /// The launcher's 创建工程 with the project, user and password typed into the login form.
        /// </summary>
        private static void CreateProject(string strName, string strUser, string strPassword)
        {
            Directory.CreateDirectory(ConfigPath);
            using (LoginForm form = new LoginForm())
            {
                form.combo_ProjectName.Text = strName;
                form.textBox_UserName.Text = strUser;
                form.textBox_Password.Text = strPassword;
                LoginStrategy.CreateStrategy(ProjectType.ePelretecType, form).CreateProject();
            }
        }

        private static LoginInfo Info(string strName, string strPassword)
        {
            return new LoginInfo(ProjectType.ePelretecType, strName, "SYSTEM", strPassword, "", Module.DesignModule);
        }

        [Fact]
        public void ACreatedProjectLogsInWithItsUser()
        {
            string strName = NewProjectName();
            CreateProject(strName, "SYSTEM", "secret");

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
            Assert.Equal("用户名或者密码不正确", strMsg);
        }

        [Fact]
        public void TheAdminMakesADesignDatabaseThatTheProjectOpens()
        {
            string strName = NewProjectName();
            CreateProject(strName, "SYSTEM", "secret");
            Info(strName, "secret").SaveXml(ConfigPath + @"\LoginInfo.xml");

            AdminManager.Instance.OpenCurrentProject();
            DB db = new DB();
            db.Name = "DESIGN";
            db.Number = 1;
            db.DbType = Module.DesignModule;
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
    }
}
