using System;
using System.Collections.Generic;
using System.IO;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.Admin;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using Xunit;

namespace Pelretec.Tests
{
    /// <summary>
    /// Node transactions of the navigation tree and the property editor (issue 8): create and
    /// delete through CommonTransInterface, cut and paste through the clipboard, modify through the
    /// property editor's commit, then U (Undo) and mredo (Redo) through the module's
    /// CommandManager, each checked in memory and in the database.
    /// </summary>
    [Collection("Application")]
    public partial class NodeTransactionTests : IDisposable
    {
        /// <summary>A project over one module whose database the test makes.</summary>
        private class TestProject : Project
        {
            public TestProject()
            {
                m_bIsInit = true;
            }

            public void Add(Module module)
            {
                m_ModuleDictionary.Add(module.Name, module);
                ActiveModule = module;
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

        /// <summary>The property editor with its commit button's action reachable.</summary>
        private class TestPropertyEditer : PropertyEditer
        {
            public NodeObject EditedClone(NodeObject node)
            {
                return m_editObjs[node];
            }

            public int EditedCount
            {
                get { return m_editObjs.Count; }
            }

            public void Commit()
            {
                SaveChanges();
            }
        }

        /// <summary>
        /// The CAD document the transactions redraw in, here one with no graphic space: the tests
        /// check the model and its database, not the drawing.
        /// </summary>
        private class NoGraphicsDocument : IGrDocument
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

        private class NoGraphicsDocumentManager : AbstractGrDocumentManager
        {
            public NoGraphicsDocumentManager()
            {
                CurrentDocument = new NoGraphicsDocument();
            }
            public override IGrDocument CreateModelDocument() { return CurrentDocument; }
            public override IGrDocument CreatePaperDocument() { return CurrentDocument; }
            public override IGrDocument ActiveDocument { get { return CurrentDocument; } set { } }
        }

        private static readonly System.Reflection.FieldInfo ms_DocumentManager =
            typeof(Application).GetField("m_DocumentManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        private static readonly System.Reflection.FieldInfo ms_ClassRelations =
            typeof(Pelretec.FrameWork.ClassRelation.ClassRelationManager).GetField("m_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        private readonly string m_strOldRoot;
        private readonly string m_strRoot;
        private readonly ISession m_session;
        private readonly Module m_module;
        private readonly World m_world;

        public NodeTransactionTests()
        {
            // ROOT\config\ClassRelation.xml: SITE under the world, ZONE under SITE.
            m_strRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(m_strRoot, "config"));
            File.WriteAllText(Path.Combine(m_strRoot, "config", "ClassRelation.xml"),
                "<ClassRelation><Types/><Relations><WORL><SITE/></WORL><SITE><ZONE/></SITE></Relations><STypes/></ClassRelation>");
            m_strOldRoot = Application.Instance().PelretecPath;
            Application.Instance().PelretecPath = m_strRoot;
            // The relations are read once per process: read them again from this ROOT.
            ms_ClassRelations.SetValue(null, null);

            string strDb = Path.Combine(m_strRoot, "test.mdb");
            Configuration config = new Configuration().Configure(DbConfig.BuildXmlReader(strDb));
            config.AddResource("DomainFrame.DatabaseInfo.hbm.xml", typeof(NodeObject).Assembly);
            new SchemaExport(config).Create(false, true);
            m_session = config.BuildSessionFactory().OpenSession();
            DatabaseInfo info = new DatabaseInfo();
            info.DbNumber = 1;
            info.MaxObjectId = 0;
            m_session.Save(info);
            m_session.Flush();

            PelretecAccessor accessor = new PelretecAccessor();
            accessor.AddSession(m_session);
            m_world = new World();
            m_world.Accessor = accessor;
            TestProject project = new TestProject();
            m_module = new Module(project, Module.DesignModule, m_world, accessor);
            project.Add(m_module);
            Application.Instance().ActiveProject = project;
            ms_DocumentManager.SetValue(null, new NoGraphicsDocumentManager());
        }

        public void Dispose()
        {
            Application.Instance().ActiveProject = null;
            ms_DocumentManager.SetValue(null, null);
            ms_ClassRelations.SetValue(null, null);
            Application.Instance().PelretecPath = m_strOldRoot;
            m_session.Dispose();
            try
            {
                Directory.Delete(m_strRoot, true);
            }
            catch (IOException)
            {
            }
        }

        private NodeObject NewNode(string strType, string strName)
        {
            NodeObject node = new NodeObject();
            node.Type = strType;
            node.Name = strName;
            return node;
        }

        private NodeObject Create(string strType, string strName, NodeObject parent)
        {
            NodeObject node = NewNode(strType, strName);
            Assert.True(CommonTransInterface.CreateNodeToParent(node, parent, false));
            return node;
        }

        /// <summary>The node's row in the database as the database holds it now: owner and name.</summary>
        private object[] Row(NodeObject node)
        {
            m_session.Flush();
            IList<object[]> rows = m_session.CreateSQLQuery("select OwnerId, Name from NodeObject where Id = :id")
                .SetParameter("id", node.Id.ToString()).List<object[]>();
            return rows.Count == 0 ? null : rows[0];
        }

        private List<string> Names(NodeObject parent)
        {
            List<string> names = new List<string>();
            foreach (NodeObject node in parent.SubObjects)
            {
                names.Add(node.Name);
            }
            return names;
        }

        [Fact]
        public void CreateAndDeleteAreSavedAndUndoneByUAndRedoneByMredo()
        {
            NodeObject site = Create("SITE", "/S1", m_world);
            Assert.Contains(site, m_world.SubObjects);
            Assert.NotNull(Row(site));

            m_module.CommandManager.Undo();
            Assert.DoesNotContain(site, m_world.SubObjects);
            Assert.Null(Row(site));

            m_module.CommandManager.Redo();
            Assert.Contains(site, m_world.SubObjects);
            Assert.NotNull(Row(site));

            Assert.True(CommonTransInterface.DeleteMultiNode(new List<NodeObject> { site }));
            Assert.DoesNotContain(site, m_world.SubObjects);
            Assert.Null(Row(site));

            m_module.CommandManager.Undo();
            Assert.Contains(site, m_world.SubObjects);
            Assert.NotNull(Row(site));
        }

        [Fact]
        public void PropertyEditorCommitSavesTheEditedAttributesAndUBringsThemBack()
        {
            NodeObject site = Create("SITE", "/S1", m_world);
            using (TestPropertyEditer editor = new TestPropertyEditer())
            {
                editor.SetEditObject(site);
                editor.EditedClone(site).Name = "/S2";
                Assert.Equal("/S1", site.Name);

                editor.Commit();
            }
            Assert.Equal("/S2", site.Name);
            Assert.Equal("/S2", Row(site)[1]);

            m_module.CommandManager.Undo();
            Assert.Equal("/S1", site.Name);
            Assert.Equal("/S1", Row(site)[1]);
        }

        [Fact]
        public void CutMovesTheNodeToTheNewParentAndUMovesItBack()
        {
            NodeObject site1 = Create("SITE", "/S1", m_world);
            NodeObject site2 = Create("SITE", "/S2", m_world);
            NodeObject zone = Create("ZONE", "/Z1", site1);

            PelretecClipboard.CutClip(zone);
            PelretecClipboard.Plaster(site2);
            Assert.Same(site2, zone.Owner);
            Assert.Contains(zone, site2.SubObjects);
            Assert.DoesNotContain(zone, site1.SubObjects);
            Assert.Equal(site2.Id.ToString(), Row(zone)[0]);

            m_module.CommandManager.Undo();
            Assert.Contains(zone, site1.SubObjects);
            Assert.DoesNotContain(zone, site2.SubObjects);
            Assert.Equal(site1.Id.ToString(), Row(zone)[0]);
        }

        [Fact]
        public void PasteCreatesACopyUnderTheTargetAndUTakesItAway()
        {
            NodeObject site1 = Create("SITE", "/S1", m_world);
            NodeObject site2 = Create("SITE", "/S2", m_world);
            NodeObject zone = Create("ZONE", "/Z1", site1);

            PelretecClipboard.Copy(zone);
            PelretecClipboard.Plaster(site2);
            Assert.Single(site2.SubObjects);
            NodeObject copy = site2.SubObjects[0];
            Assert.NotSame(zone, copy);
            Assert.NotEqual(zone.Id, copy.Id);
            Assert.Equal(site2.Id.ToString(), Row(copy)[0]);
            Assert.Contains(zone, site1.SubObjects);

            m_module.CommandManager.Undo();
            Assert.Empty(site2.SubObjects);
            Assert.Null(Row(copy));
        }

        [Fact]
        public void CutOntoItsOwnParentPutsTheNodeLast()
        {
            NodeObject site = Create("SITE", "/S1", m_world);
            Create("ZONE", "/Z1", site);
            NodeObject zone2 = Create("ZONE", "/Z2", site);
            Create("ZONE", "/Z3", site);

            PelretecClipboard.CutClip(zone2);
            PelretecClipboard.Plaster(site);
            Assert.Equal(new List<string> { "/Z1", "/Z3", "/Z2" }, Names(site));

            m_module.CommandManager.Undo();
            Assert.Equal(new List<string> { "/Z1", "/Z2", "/Z3" }, Names(site));
        }

        [Fact]
        public void DeletingAnotherNodeKeepsThePropertyEditorOnItsNode()
        {
            NodeObject site1 = Create("SITE", "/S1", m_world);
            NodeObject site2 = Create("SITE", "/S2", m_world);
            using (TestPropertyEditer editor = new TestPropertyEditer())
            {
                editor.AttachPropertyChangedEvent();
                editor.SetEditObject(site1);

                Assert.True(CommonTransInterface.DeleteMultiNode(new List<NodeObject> { site2 }));
                Assert.Equal(1, editor.EditedCount);
                Assert.Equal("/S1", editor.EditedClone(site1).Name);

                Assert.True(CommonTransInterface.DeleteMultiNode(new List<NodeObject> { site1 }));
                Assert.Equal(0, editor.EditedCount);
                editor.DettachPropertyChangedEvent();
            }
        }
    }
}
