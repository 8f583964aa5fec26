using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NHibernate;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Msg;
using Pelretec.Uda.UdaDomain;
using Xunit;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The tests that use the one Application (a singleton, not thread-safe) share this
    /// collection, which runs on its own, after the tests that run in parallel.
    /// </summary>
    [CollectionDefinition("Application", DisableParallelization = true)]
    public class ApplicationCollection
    {
    }

    /// <summary>
    /// The framework jobs: a message reaching its handlers, a project opened and logged into from
    /// the files the code writes, nodes saved and read through PelretecAccessor. Tests that open
    /// projects share the one Application, so they run in the collection "Application".
    /// </summary>
    [Collection("Application")]
    public class CoreTests
    {
        #region messages
        /// <summary>
        /// Handlers as the parts write them: static or not, with the message or without, with a
        /// return value or without.
        /// </summary>
        public class Handlers
        {
            [RegisterMessage("CoreTests.Twice")]
            public static int Twice(Message msg)
            {
                return 2 * (int)msg.Params[0];
            }

            [RegisterMessage("CoreTests.Twice")]
            private void Seen(Message msg)
            {
                msg.Returns.Add("seen");
            }

            [RegisterMessage("CoreTests.Fails")]
            public static void Fails()
            {
                throw new InvalidOperationException("fails");
            }
        }

        [Fact]
        public void AMessageReachesEveryHandlerOfItsIdAndBringsBackTheirReturns()
        {
            Message msg = new Message("coretests.twice").AddParam(21).Invoke();

            Assert.Equal(2, msg.Returns.TotalRespondCount);
            Assert.True(msg.Returns.IsSucceed);
            Assert.Equal(new object[] { 42, "seen" }, Cast(msg.Returns).OrderBy(o => o.ToString(), StringComparer.Ordinal));
        }

        private static IEnumerable<object> Cast(System.Collections.IEnumerable items)
        {
            foreach (object item in items)
            {
                yield return item;
            }
        }

        [Fact]
        public void AFailingHandlerIsCountedButNotSucceeded()
        {
            Message msg = new Message("CoreTests.Fails").Invoke();

            Assert.Equal(1, msg.Returns.TotalRespondCount);
            Assert.False(msg.Returns.IsSucceed);
            Assert.IsType<InvalidOperationException>(msg.Returns.Exceptions[0]);
        }

        [Fact]
        public void AMessageNobodyHandlesHasNoRespondent()
        {
            Message msg = new Message("NoSuchMessage").Invoke();

            Assert.Equal(0, msg.Returns.TotalRespondCount);
            Assert.False(msg.Returns.IsSucceed);
            Assert.False(MessageCenter.Instance.Enabled(msg));
        }

        [Theory]
        [InlineData(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_SITE, PelretecEnum.DesignCommand, PelretecEnum.NewSite)]
        [InlineData(PelretecEnum.MODEL_EDITOR, PelretecEnum.CALC_EQUI_MOVE_COMP, PelretecEnum.E_DESIGN, PelretecEnum.E_COMP_MOVE_DISTANCE)]
        [InlineData(PelretecEnum.Common, PelretecEnum.ShowNode, PelretecEnum.ActionProcessor, PelretecEnum.Add)]
        [InlineData(PelretecEnum.COMMON, PelretecEnum.eClearPrjClipboard, PelretecEnum.F_PROJECT, PelretecEnum.CLEAR_PRJ_CLIPBOARD)]
        [InlineData(PelretecEnum.NodeManager, PelretecEnum.CloseProject, PelretecEnum.AdminLanguage, PelretecEnum.CloseProject)]
        public void ACommandsMessageMeetsItsHandlerUnderAnotherName(PelretecEnum sendModule, PelretecEnum sendName, PelretecEnum handlerModule, PelretecEnum handlerName)
        {
            Assert.Equal(new RegisterMessage(handlerModule, handlerName).ID, new Message(sendModule, sendName).ID);
        }

        [Fact]
        public void CodePairsAndDraftCommandsMeetTheirMessages()
        {
            Assert.Equal(new RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPSYSTEM).ID,
                new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_EQUI).ID);
            Assert.Equal(new RegisterMessage(PelretecEnum.NodeTreeRightFunction, (PelretecEnum)13001).ID,
                new Message(Modules.MODULE_DRAFT, Commands.DRAW_AUTOISO).ID);
        }

        [Fact]
        public void DistinctHandlersKeepDistinctIds()
        {
            Assert.NotEqual(new RegisterMessage(PelretecEnum.ActionProcessor, PelretecEnum.ModelEditor).ID,
                new RegisterMessage(PelretecEnum.DesignCommand, PelretecEnum.ModelEditor).ID);
            Assert.NotEqual(new Message(PelretecEnum.DesignCommand, PelretecEnum.ModifyRepresentation).ID,
                new RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.REPRESE).ID);
        }

        [Fact]
        public void ModuleNamesAreTheFirstNameOfTheirValue()
        {
            Assert.Equal("CATA", PelretecEnumConverter.ToString(PelretecEnum.ModuleCatalogue));
            Assert.Equal("DESI", Module.DesignModule);
            Assert.Equal(PelretecEnum.PADD, PelretecEnumConverter.FromString(Module.DraftModule));
        }
        #endregion

        #region project, login, database
        /// <summary>
        /// A project folder as the program keeps it, in a temporary ROOT: Project\ProjectManager.mdb
        /// and Project\SAM\Admin.mdb written by SerializeConfig, and the DICT database SAMDICT.mdb
        /// made from the DomainFrame mappings. The Application is pointed at it; Dispose closes the
        /// project, points the Application back and drops the class relations read meanwhile.
        /// </summary>
        internal sealed class ProjectRoot : IDisposable
        {
            private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
            private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
            private readonly string m_strOldRoot;
            private readonly object m_oldPrjManager;
            private readonly string m_strRoot;

            public ProjectRoot()
            {
                m_strOldRoot = Application.Instance().PelretecPath;
                m_oldPrjManager = ms_prjManager.GetValue(Application.Instance());
                m_strRoot = Path.Combine(Path.GetTempPath(), "pelretec-" + Path.GetRandomFileName());
                TestRoot.MakeSamProject(m_strRoot, (Module.LexiconModule, "DomainFrame."));
                Application.Instance().PelretecPath = m_strRoot;
                ms_prjManager.SetValue(Application.Instance(), null);
            }

            public Project Login(string userName, string password, out string strMsg)
            {
                return CoreTests.Login(m_strRoot, userName, password, out strMsg);
            }

            public void Close()
            {
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
            }

            public void Dispose()
            {
                Close();
                Application.Instance().PelretecPath = m_strOldRoot;
                ms_prjManager.SetValue(Application.Instance(), m_oldPrjManager);
                ms_classRelation.SetValue(null, null);
                Directory.Delete(m_strRoot, true);
            }
        }

        /// <summary>
        /// Points the Application at ROOT, opens its project SAM and logs in; null (the project
        /// closed again) when refused.
        /// </summary>
        internal static Project Login(string root, string userName, string password, out string strMsg)
        {
            Application.Instance().PelretecPath = root;
            typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Application.Instance(), null);
            LoginInfo info = new LoginInfo();
            info.ProjectName = "SAM";
            info.ProjectType = ProjectType.ePelretecType;
            info.UserName = userName;
            info.Password = password;
            Project prj = Application.Instance().OpenProject(info);
            if (prj != null && !prj.Login(info, out strMsg))
            {
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
                return null;
            }
            strMsg = "";
            return prj;
        }

        [Fact]
        public void AProjectOpensAndLogsInFromTheFilesTheProgramWrote()
        {
            using (ProjectRoot root = new ProjectRoot())
            {
                string strMsg;
                Assert.Null(root.Login("SYSTEM", "wrong", out strMsg));
                Assert.Equal("用户名或者密码不正确", strMsg);

                PelretecProject prj = root.Login("SYSTEM", "XXXXXX", out strMsg) as PelretecProject;
                Assert.NotNull(prj);
                Assert.Equal("SYSTEM", prj.CurUser.Name);
                Assert.Same(prj, Application.Instance().ActiveProject);
                Module module = prj.OpenModule(Module.LexiconModule);
                Assert.Equal(1u, (module.Accessor as PelretecAccessor).DefaultDb);
            }
        }

        [Fact]
        public void ANodeSavedThroughTheAccessorIsReadBack()
        {
            using (ProjectRoot root = new ProjectRoot())
            {
                string strMsg;
                Module module = root.Login("SYSTEM", "XXXXXX", out strMsg).OpenModule(Module.LexiconModule);
                UdaWorld udaWorld = new UdaWorld();
                udaWorld.Name = "UDAS";
                udaWorld.Description = "user attributes";
                module.Root.AddSub(udaWorld);
                ITransaction tran = module.Accessor.BeginTransaction();
                module.Accessor.Save(udaWorld);
                tran.Commit();
                ObjectId id = udaWorld.Id;
                Assert.Equal(1u, id.DbId);
                Assert.Equal(1u, id.ObjId);
                root.Close();

                module = root.Login("SYSTEM", "XXXXXX", out strMsg).OpenModule(Module.LexiconModule);
                Assert.Equal(1, module.Root.SubObjects.Count);
                UdaWorld read = module.Root.SubObjects[0] as UdaWorld;
                Assert.Equal(id, read.Id);
                Assert.Equal("/UDAS", read.Name);
                Assert.Equal("user attributes", read.Description);
                Assert.Same(module.Root, read.Owner);
                Assert.Same(read, module.Accessor.Get(id));

                UdaWorld second = new UdaWorld();
                module.Root.AddSub(second);
                tran = module.Accessor.BeginTransaction();
                module.Accessor.Save(second);
                tran.Commit();
                Assert.Equal(2u, second.Id.ObjId);
            }
        }
        #endregion
    }
}
