using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Pelretec.Design;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.Equip;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using CadApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Pelretec.Tests
{
    /// <summary>
    /// The design domain's placement rule (013 DesignNodeObject): a node's Pos, DirY and DirZ are
    /// stored in its owner's frame, and SetPos/GetPos convert through the chain of design owners.
    /// The design commands' handler (015 DesignMessageHandler): a move by distance, its distance
    /// picked in the drawing and answered by the host; the model editor typed in the host, once
    /// and again. The design tree's right-click menu.
    /// </summary>
    [Collection("Application")]
    public class DesignTests
    {
        private static object Field(Type type, object obj, string strName)
        {
            return type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        [Fact]
        public void MoveDistanceOpensTheMoveDialogWhichMovesTheZoneByThePickedDistanceAlongItsDirection()
        {
            MemoryDesign design = new MemoryDesign();
            design.Site.Pos = new GePoint3d(1000, 0, 0);
            Zone zone = design.Zone;
            zone.Name = "/Z1";
            zone.Pos = new GePoint3d(0, 200, 0);
            // the module's cache holds the zone, as it holds every node it has read
            design.Accessor.HashCache[zone.Id] = zone;

            // the command MoveDistance sends the active node
            new Message(PelretecEnum.DesignCommand, PelretecEnum.MoveDistance).AddParam(zone).Invoke();
            DistanceForMove form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<DistanceForMove>(), f => f.Visible);
            // a zone has no key points, so the direction is up; the distance is picked in the drawing
            SelectDistanceControl distance = (SelectDistanceControl)Field(typeof(DistanceForMove), form, "selectDistance");
            CadHost.Type("250");
            ((Button)Field(typeof(SelectDistanceControl), distance, "button_selectDistance")).PerformClick();
            Assert.Equal(250.0, distance.Value, 6);
            ((Button)Field(typeof(PdmsOrientForm), form, "button_OK")).PerformClick();

            Assert.False(form.Visible);
            Assert.True(zone.GetPos().IsEqualTo(new GePoint3d(1000, 200, 250), 1e-6), "zone at " + zone.GetPos());
            design.Module.CommandManager.Undo();
            Assert.True(zone.GetPos().IsEqualTo(new GePoint3d(1000, 200, 0), 1e-6), "undone to " + zone.GetPos());
        }

        [Fact]
        public void ModelEditorTypedTwiceShowsItsHandlePromptEachTimeAndIsCancelled()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
            MemoryDesign design = new MemoryDesign();
            Application.Instance().ActiveObject = design.Zone;
            if (Application.DocumentManager.CurrentDocument == null)
            {
                Application.DocumentManager.CreateModelDocument();
            }
            Editor editor = CadApplication.DocumentManager.MdiActiveDocument.Editor;
            int nPrompts = 0;
            PromptNestedEntityOptionsEventHandler count = delegate { nPrompts++; };
            editor.PromptingForNestedEntity += count;
            try
            {
                for (int i = 1; i <= 2; i++)
                {
                    // each run's handle prompt takes the typed cancel
                    CadHost.Type("^C");
                    Assert.True(CadHost.RunCommand("ModelEditor"));
                    Assert.Equal(i, nPrompts);
                }
            }
            finally
            {
                editor.PromptingForNestedEntity -= count;
            }
        }

        [Fact]
        public void APositionGivenInTheWorldIsStoredInTheOwnersTurnedFrameAndReadBack()
        {
            Site site = new Site();
            site.Pos = new GePoint3d(1000, 0, 0);
            Zone zone = new Zone();
            zone.Owner = site;
            zone.Pos = new GePoint3d(0, 500, 0);
            // Y along world -X with Z up: the zone's X axis is world +Y (X = DirY x DirZ).
            zone.DirY = GeDirection3d.DX.Reversed();
            zone.DirZ = GeDirection3d.DZ;
            Zone inner = new Zone();
            inner.Owner = zone;

            inner.SetPos(new GePoint3d(1000, 510, 3));

            Assert.True(inner.Pos.IsEqualTo(new GePoint3d(10, 0, 3), 1e-9), "stored " + inner.Pos);
            Assert.True(inner.GetPos().IsEqualTo(new GePoint3d(1000, 510, 3), 1e-9), "read " + inner.GetPos());
            Assert.True((zone.GetTransform() * GePoint3d.Origin).IsEqualTo(new GePoint3d(1000, 500, 0), 1e-9));
        }

        [Fact]
        public void TheTreesShowRefNodesOpensTheRelatedNodesOfThePipeSelected()
        {
            MemoryDesign design = new MemoryDesign();
            design.Zone.Name = "/Z1";
            design.Zone.Id = new ObjectId(0, 1);
            Pipe pipe = new Pipe();
            pipe.Name = "/P1";
            pipe.Id = new ObjectId(0, 2);
            pipe.Orrf = design.Zone.Id;
            design.Zone.AddSub(pipe);
            design.Accessor.HashCache[design.Zone.Id] = design.Zone;
            Application.Instance().ActiveObject = pipe;

            // the tree's icons are read from the shipped config
            string strRoot = Application.Instance().PelretecPath;
            Application.Instance().PelretecPath = System.IO.Path.Combine(TestRoot.RunConfig(), "..");
            using (DialogCloser messages = new DialogCloser())
            using (PelretecTreeView tree = new PelretecTreeView())
            {
                tree.LoadRoot(design.World);
                Application.Instance().PelretecPath = strRoot;
                tree.Browse(pipe);
                typeof(PelretecTreeView).GetMethod("CreateDynamicMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, null);
                tree.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "显示相关节点").PerformClick();
                Assert.Equal("", messages.Shown);
            }

            Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.Cast<Form>(), f => f.Text == "相关节点");
            try
            {
                Assert.Equal("PIPE /P1.Orrf -> ZONE /Z1", Assert.Single(form.Controls.OfType<ListBox>().Single().Items.Cast<object>()).ToString());
            }
            finally
            {
                form.Close();
            }
        }

        // 批编辑属性 on a sub-equipment: its boxes' grid shows each box's key points (an array) in
        // columns ahead of its name, and OK saves the name typed.
        [Fact]
        public void EditChildrenSavesTheNameTypedForABoxAfterItsKeyPoints()
        {
            using (SamProject project = new SamProject(SamProject.Design))
            {
                Zone zone = DesignFormTests.SaveZone(project);
                Equipment equip = new Equipment();
                SubEquipment sube = new SubEquipment();
                equip.AddSub(sube);
                GTDesBox box = new GTDesBox();
                sube.AddSub(box);
                CatalogueData.Save(zone.GetModule(), equip, zone);

                new Message("EditChildren").AddParam(sube).Invoke();
                using (Form_GeneralElementEditor editor = System.Windows.Forms.Application.OpenForms.OfType<Form_GeneralElementEditor>().Single(f => f.Visible))
                {
                    Dialogs.Field<SimpleDataGridView>(editor, "SDGV_Children").Rows[0].Cells["Name"].Value = "/B1";
                    Dialogs.Field<Button>(editor, "Button_OK").PerformClick();
                }

                Assert.Equal("/B1", project.Reopen(FrameWork.Module.DesignModule).Accessor.Get(box.Id).Name);
            }
        }
    }
}
