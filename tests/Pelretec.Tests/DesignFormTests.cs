using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.DesignClashDetection;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PipeTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.CatalogueData;

namespace Pelretec.Tests
{
    /// <summary>
    /// Design commands typed into the host that open their forms: NewHvac (002) hands the active
    /// node to the pipe handler (043), whose form makes an HVAC under it; ClashDetection (012)
    /// opens the clash check's window. NewGridlines, SetGridlineTag and ModifyGridline (015's grid
    /// form); CopyOffset (015's group copy form).
    /// </summary>
    [Collection("Application")]
    public class DesignFormTests
    {
        static DesignFormTests()
        {
            // Runs once, before any test in the class calls RunCommand; the host only knows the
            // commands of loaded assemblies.
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        private static object Field(object obj, string strName)
        {
            // Reads a private instance field by name. A renamed field makes GetField return null
            // and the GetValue call throw.
            return obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// A ROOT for the test: config\ClassRelation.xml with the HVAC type and pipes under a zone,
        /// Config\Icon\Icon.xml with one icon for the element trees (whose icon list is read once).
        /// </summary>
        private static TestRoot NewRoot()
        {
            // HVAC is mapped to the Pipe class, so NewHvac builds a Pipe whose Type is "HVAC". The
            // using in each test disposes the root.
            TestRoot root = new TestRoot("<ClassRelation><Types><HVAC ClassName=\"Pelretec.Design.Pipe.Pipe\" Module=\"DESI\" /></Types>" +
                "<Relations><ZONE><PIPE /></ZONE></Relations><STypes/></ClassRelation>");
            Directory.CreateDirectory(Path.Combine(root.Root, "Config", "Icon"));
            File.WriteAllText(Path.Combine(root.Root, "Config", "Icon", "Icon.xml"), "<Icon><property Type=\"Others\" Name=\"Others.ico\" /></Icon>");
            // A real .ico file is written because the icon list is read once and every entry must
            // load.
            using (FileStream icon = File.Create(Path.Combine(root.Root, "Config", "Icon", "Others.ico")))
            {
                System.Drawing.SystemIcons.Application.Save(icon);
            }
            return root;
        }

        [Fact]
        public void NewHvacOpensThePipeFormForAnHvacUnderTheActiveZone()
        {
            using (NewRoot())
            {
                MemoryDesign design = new MemoryDesign();
                // the pipe form shows the new pipe's specs from the catalogue (here none)
                design.AddModule(Module.CataModule);
                Zone zone = design.Zone;
                zone.Name = "/Z1";
                Application.Instance().ActiveObject = zone;
                Assert.True(CadHost.RunCommand("NewHvac"));

                // Only visible forms count, so a hidden form left by another test does not break
                // Single.
                PipeForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeForm>(), f => f.Visible);
                Pipe hvac = (Pipe)Field(form, "m_pipe");
                Assert.Equal("HVAC", hvac.Type);
                Assert.Same(zone, hvac.Owner);
                Assert.Same(zone, Field(form, "m_parent"));
                // Closed here so later tests find only their own form.
                form.Close();
            }
        }

        [Fact]
        public void ClashDetectionOpensItsWindowOnItsRules()
        {
            // the window shows the sites of the active project's design module
            using (SamProject project = new SamProject(SamProject.Design))
            {
                project.Open(Module.DesignModule);
                Assert.True(CadHost.RunCommand("ClashDetection"));

                Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>(), f => f.Visible);
                TabControl tabs = (TabControl)Field(form, "TC_ClashDetection");
                // The window opens on its first tab.
                Assert.Equal(0, tabs.SelectedIndex);
                form.Close();
                // Closing removes the window from OpenForms.
                Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>());
            }
        }

        /// <summary>A design project with a site and a zone /Z1 saved, the zone active.</summary>
        internal static Zone SaveZone(SamProject project)
        {
            Module desi = project.Project.OpenModule(Module.DesignModule);
            Site site = new Site();
            site.Name = "/S1";
            Zone zone = new Zone();
            zone.Name = "/Z1";
            site.AddSub(zone);
            // Saved under the module root before the zone is made active, so the commands see a
            // stored node.
            Save(desi, site, desi.Root);
            Application.Instance().ActiveObject = zone;
            return zone;
        }

        [Fact]
        public void ModifyGridlineKeepsTheLabelsSetGridlineTagTurnedOn()
        {
            using (SamProject project = new SamProject(SamProject.Design))
            {
                Zone zone = SaveZone(project);
                // A snapshot of model space; diffs against it isolate what the grid commands draw.
                Autodesk.AutoCAD.DatabaseServices.ObjectId[] before = Drawn().ToArray();
                Assert.True(CadHost.RunCommand("NewGridlines"));
                Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<gridDefineForm>(), f => f.Visible);
                ((TextBox)Field(form, "textBox_Name")).Text = "GRID-D";
                ((TextBox)Field(form, "textBox_X")).Text = "0 6000 6000";
                ((TextBox)Field(form, "textBox_XLabel")).Text = "1 2 3";
                ((TextBox)Field(form, "textBox_Y")).Text = "0 5000";
                ((TextBox)Field(form, "textBox_YLabel")).Text = "A B";
                ((Button)Field(form, "button_OK")).PerformClick();
                // OK makes a Struct as the zone's only child. It is made active so SetGridlineTag
                // acts on it.
                Struct stru = Assert.IsType<Struct>(Assert.Single(zone.SubObjects));
                Application.Instance().ActiveObject = stru;
                Assert.True(CadHost.RunCommand("SetGridlineTag"));
                // The first grid's lines and labels, kept to check below that ModifyGridline
                // erases them.
                Autodesk.AutoCAD.DatabaseServices.ObjectId[] oldGrid = Drawn().Except(before).ToArray();

                Assert.True(CadHost.RunCommand("ModifyGridline"));
                form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<gridDefineForm>(), f => f.Visible);
                ((TextBox)Field(form, "textBox_Y")).Text = "0 5000 4000";
                ((Button)Field(form, "button_OK")).PerformClick();

                Pelretec.Design.StructDomain.FrameWork frmw = Assert.IsType<Pelretec.Design.StructDomain.FrameWork>(Assert.Single(stru.SubObjects));
                // The Y box now has "0 5000 4000": three values.
                Assert.Equal(3, frmw.ReadGridLineInfo().ListY.Count);
                // The flag SetGridlineTag set is kept through the modify.
                Assert.Equal((int)GridLineFlag.eKey, frmw.gridFlag);
                // the old grid with its labels is erased: the drawing holds the new grid's labels alone
                Assert.Empty(Drawn().Intersect(oldGrid));
                // Sorted, so the order in which labels are drawn does not matter.
                Assert.Equal(new[] { "1", "2", "3", "A", "B" }, Drawn().Except(before).Select(id => id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead))
                    .OfType<Autodesk.AutoCAD.DatabaseServices.MText>().Select(t => t.Contents).OrderBy(t => t));
            }
        }

        /// <summary>The entities of the active drawing's model space.</summary>
        private static System.Collections.Generic.IEnumerable<Autodesk.AutoCAD.DatabaseServices.ObjectId> Drawn()
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            // ToList copies the ids, so later Except and Intersect calls compare fixed lists.
            return ((Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)db.ModelSpaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().ToList();
        }

        [Fact]
        public void CopyOffsetMakesAsManyCopiesAsItsCountBoxSays()
        {
            using (SamProject project = new SamProject(SamProject.Design))
            {
                Zone zone = SaveZone(project);
                // The zone is the selection that CopyOffset copies.
                zone.GetModule().SetSelectNodes(zone);
                Assert.True(CadHost.RunCommand("CopyOffset"));
                Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<DesignCopy>(), f => f.Visible);
                try
                {
                    // the count box is the control found at its middle: no other lies over it
                    NumericUpDown count = (NumericUpDown)Field(form, "numericUpDown_LineCount");
                    // A hit test at the box's centre point must return the box itself.
                    Assert.Same(count, count.Parent.GetChildAtPoint(new System.Drawing.Point(count.Left + count.Width / 2, count.Top + count.Height / 2)));
                    count.Value = 3;
                    ((SelectPointControl)Field(form, "selectPoint_LineOffset")).Point = new GePoint3d(1000, 0, 0);
                    ((Button)Field(form, "button_Apply")).PerformClick();

                    // The original zone at X 0 plus three copies spaced 1000 apart: 0, 1000, 2000,
                    // 3000. Copies land beside it under the site.
                    Assert.Equal(new double[] { 0, 1000, 2000, 3000 }, zone.Owner.SubObjects.Cast<Zone>().Select(z => z.GetPos().X).OrderBy(x => x));
                }
                finally
                {
                    // Closed even when an assert fails, so no visible DesignCopy remains for later
                    // tests.
                    form.Close();
                }
            }
        }
    }
}
