/*
 * Each test drives one node transaction and checks the result twice: in the in-memory tree,
 * through SubObjects and Owner, and in the row read back by raw SQL from a database built fresh
 * from the NHibernate mapping. It then steps back or forward through m_module.CommandManager. The
 * constructor wires the ClassRelation, database, session, accessor, world, module and active
 * project in that order, and Dispose unwinds them. xUnit makes a new instance per test, so no
 * nodes or rows carry over. Property-editor tests use a subclass that reaches protected members,
 * and a DialogCloser that closes prompts and keeps their texts separated by ';'.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.Admin;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Xunit;

namespace Pelretec.Tests
{
    /// <summary>
    /// Node transactions of the navigation tree and the property editor: create and
    /// delete through CommonTransInterface, cut and paste through the clipboard, modify through the
    /// property editor's commit, then U (Undo) and mredo (Redo) through the module's
    /// CommandManager, each checked in memory and in the database.
    /// </summary>
    [Collection("Application")]
    public partial class NodeTransactionTests : IDisposable
    {
        /// <summary>The property editor with its commit button's action reachable.</summary>
        private class TestPropertyEditer : PropertyEditer
        {
            /// <summary>
            /// Returns the editor's working copy for the node. Edits go to this copy and leave the
            /// node itself unchanged until Commit.
            /// </summary>
            public NodeObject EditedClone(NodeObject node)
            {
                return m_editObjs[node];
            }

            /// <summary>
            /// How many nodes the editor holds copies for; a test expects it to fall to 0 once the
            /// edited node is deleted.
            /// </summary>
            public int EditedCount
            {
                get { return m_editObjs.Count; }
            }

            /// <summary>
            /// Takes the same SaveChanges path as the commit button, so the tests need not click
            /// it.
            /// </summary>
            public void Commit()
            {
                SaveChanges();
            }

            /// <summary>As after an edit in the grid: the edits pending.</summary>
            public void MarkEdited()
            {
                SetEditorState(-1);
            }
        }

        private readonly TestRoot m_root;
        private readonly ISession m_session;
        private readonly Module m_module;
        private readonly World m_world;

        /// <summary>
        /// The ClassRelation below allows only SITE under the world and ZONE under SITE. Create
        /// asserts success, so only those pairings can be set up.
        /// </summary>
        public NodeTransactionTests()
        {
            // ROOT\config\ClassRelation.xml: SITE under the world, ZONE under SITE.
            m_root = new TestRoot("<ClassRelation><Types/><Relations><WORL><SITE/></WORL><SITE><ZONE/></SITE></Relations><STypes/></ClassRelation>");

            // The database file sits in this instance's TestRoot folder, so each test gets its own
            // file.
            string strDb = Path.Combine(m_root.Root, "test.mdb");
            Configuration config = new Configuration().Configure(DbConfig.BuildXmlReader(strDb));
            config.AddResource("DomainFrame.DatabaseInfo.hbm.xml", typeof(NodeObject).Assembly);
            // Create(false, true) prints no script and runs the DDL, building empty tables from
            // the mapping added above.
            new SchemaExport(config).Create(false, true);
            m_session = config.BuildSessionFactory().OpenSession();
            // The DatabaseInfo row is written and flushed here, before any node is created.
            DatabaseInfo info = new DatabaseInfo();
            info.DbNumber = 1;
            info.MaxObjectId = 0;
            m_session.Save(info);
            m_session.Flush();

            PelretecAccessor accessor = new PelretecAccessor();
            accessor.AddSession(m_session);
            m_world = new World();
            m_world.Accessor = accessor;
            // The module is added, made active and its project set on the Application singleton.
            // The transactions below are called with no module, yet their undo is read from
            // m_module.CommandManager.
            MemoryProject project = new MemoryProject(true);
            m_module = new Module(project, Module.DesignModule, m_world, accessor);
            project.Add(m_module);
            project.ActiveModule = m_module;
            Application.Instance().ActiveProject = project;
            // the CAD document the transactions redraw in, here one with no graphic space: the
            // tests check the model and its database, not the drawing
            ScriptedDocumentManager.Use();
        }

        /// <summary>
        /// Unwinds in reverse: the project is cleared first, the root folder holding the database
        /// file is disposed last, after the session that uses it.
        /// </summary>
        public void Dispose()
        {
            Application.Instance().ActiveProject = null;
            ScriptedDocumentManager.Release();
            m_session.Dispose();
            m_root.Dispose();
        }

        private NodeObject NewNode(string strType, string strName)
        {
            NodeObject node = new NodeObject();
            node.Type = strType;
            node.Name = strName;
            return node;
        }

        /// <summary>
        /// Fails the test at setup if the ClassRelation refuses the type under that parent.
        /// </summary>
        private NodeObject Create(string strType, string strName, NodeObject parent)
        {
            NodeObject node = NewNode(strType, strName);
            Assert.True(CommonTransInterface.CreateNodeToParent(node, parent, false));
            return node;
        }

        /// <summary>The node's row in the database as the database holds it now: owner and name.</summary>
        private object[] Row(NodeObject node)
        {
            // Flushes first so pending session changes reach the database before the raw SQL reads
            // it; without this a new row could look absent.
            m_session.Flush();
            // The id is bound as text, and tests compare OwnerId with Id.ToString(), so the column
            // is read as a string.
            IList<object[]> rows = m_session.CreateSQLQuery("select OwnerId, Name from NodeObject where Id = :id")
                .SetParameter("id", node.Id.ToString()).List<object[]>();
            // Null when there is no row, which is how tests assert a node is gone from the
            // database.
            return rows.Count == 0 ? null : rows[0];
        }

        private List<string> Names(NodeObject parent)
        {
            List<string> names = new List<string>();
            // Keeps SubObjects order, so tests can check where a node was placed.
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

            // Undo of a create removes the node from both the tree and the database; Redo puts the
            // same instance back.
            m_module.CommandManager.Undo();
            Assert.DoesNotContain(site, m_world.SubObjects);
            Assert.Null(Row(site));

            m_module.CommandManager.Redo();
            Assert.Contains(site, m_world.SubObjects);
            Assert.NotNull(Row(site));

            Assert.True(CommonTransInterface.DeleteMultiNode(new List<NodeObject> { site }));
            Assert.DoesNotContain(site, m_world.SubObjects);
            Assert.Null(Row(site));

            // Undo of the delete brings back the very instance deleted, not a copy.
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
                // Renames only the working copy; the next assert confirms the node still reads
                // "/S1".
                editor.EditedClone(site).Name = "/S2";
                Assert.Equal("/S1", site.Name);

                editor.Commit();
            }
            Assert.Equal("/S2", site.Name);
            // Index 1 is Name, following the select's column order.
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

            // Cut then Plaster moves the node itself. The move is checked by Owner, by both
            // parents' lists and by OwnerId in the database.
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

            // Copy then Plaster leaves the original under site1 and makes a new node with its own
            // Id under site2.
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

            // Pasting a cut node onto its own owner moves it to the end: [Z1, Z2, Z3] becomes [Z1,
            // Z3, Z2]. Undo puts Z2 back at index 1.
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
                // With change events attached, deleting another node leaves the editor's one copy
                // untouched, but deleting its own node drops it. Events are detached before
                // disposal.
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

        [Fact]
        public void CancellingTheSavePromptOnAnotherSelectionOrOnClosingKeepsTheEditsPendingSoTheNextOneAsksAgain()
        {
            NodeObject site1 = Create("SITE", "/S1", m_world);
            NodeObject site2 = Create("SITE", "/S2", m_world);
            using (TestPropertyEditer editor = new TestPropertyEditer())
            using (DialogCloser closer = new DialogCloser())
            {
                // Three save prompts are expected: on selecting site2, on closing, and on
                // selecting site2 again. Each is cancelled by the closer, so "/S9" stays pending
                // throughout.
                editor.SetEditObject(site1);
                editor.EditedClone(site1).Name = "/S9";
                editor.MarkEdited();

                // each save prompt closed, as by Cancel: the editor stays open on its edits
                editor.SetEditObject(site2);
                // Cancel starts false; the handler must set it true for the close to be refused.
                System.Windows.Forms.FormClosingEventArgs closing = new System.Windows.Forms.FormClosingEventArgs(
                    System.Windows.Forms.CloseReason.UserClosing, false);
                // The closing handler is private, so it is invoked by reflection with the editor
                // as sender.
                typeof(PropertyEditer).GetMethod("PropertyEditer_FormClosing",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(editor, new object[] { editor, closing });
                Assert.True(closing.Cancel);
                editor.SetEditObject(site2);
                Assert.Equal(3, closer.Shown.Split(';').Count(s => s.Contains("保存更改吗")));
                Assert.Equal("/S9", editor.EditedClone(site1).Name);
            }
        }

        [Fact]
        public void LoadingAChangeMadeElsewhereOverPendingEditsShowsTheChangeWithoutAskingToSaveTheDiscardedEdits()
        {
            NodeObject site = Create("SITE", "/S1", m_world);
            using (TestPropertyEditer editor = new TestPropertyEditer())
            using (TestPropertyEditer other = new TestPropertyEditer())
            using (DialogCloser closer = new DialogCloser())
            {
                // A second editor commits "/S5" on the same node. This editor, listening, reloads
                // the change over its pending "/S9" without any save prompt.
                editor.AttachPropertyChangedEvent();
                editor.SetEditObject(site);
                editor.EditedClone(site).Name = "/S9";
                editor.MarkEdited();

                // the load prompt closed, which loads the change
                other.SetEditObject(site);
                other.EditedClone(site).Name = "/S5";
                other.Commit();
                Assert.Equal(0, closer.Shown.Split(';').Count(s => s.Contains("保存更改吗")));
                Assert.Equal("/S5", editor.EditedClone(site).Name);
                // The grid must show the reloaded copy itself, not the copy that held the
                // discarded edit.
                Assert.Same(editor.EditedClone(site), Dialogs.Field<System.Windows.Forms.PropertyGrid>(editor, "m_propertyGrid").SelectedObject);
                editor.DettachPropertyChangedEvent();
            }
        }
    }
}
