/*
 * Runs the clash check end to end on an in-memory design and checks how the clash list handles a
 * component's tube. CataPart gives pipe components a fixed catalogue component, so they have
 * geometry without a catalogue database. The theory points the application at a fresh run/config
 * root and clears cached singletons and the rule's type lists. It then builds two pipes or HVACs
 * with overlapping parts, runs the ClashDetection command, and reads the window's single result
 * row. Its finally block restores the path and project and clears the singletons again. The second
 * test draws a part and its tube and checks that both are gathered.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Design.DesignClashDetection;
using Pelretec.Design.Pipe;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.AcadImplement;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;

namespace Pelretec.Tests
{
    /// <summary>
    /// The clash check (012) as its command opens it: the window's domain tree, its run button,
    /// the clash engine on the components of the checked elements.
    /// </summary>
    [Collection("Application")]
    public class ClashDetectionTests
    {
        static ClashDetectionTests()
        {
            // The commands in the assembly of InitPelretecProject are loaded once for the class,
            // so RunCommand can find ClashDetection.
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        /// <summary>
        /// A pipe component whose catalogue component is given (not read from a catalogue): a
        /// hard-obstruction cylinder of the given diameter and length along Z between its two
        /// points.
        /// </summary>
        private class CataPart : PipeComponent
        {
            private readonly CatalogueComponent m_scom;

            /// <summary>
            /// Point 1 sits at the origin facing -Z and point 2 at the given length along Z: with a
            /// length of 300 the points are at z = 0 and z = 300, and the cylinder spans between
            /// them.
            /// </summary>
            public CataPart(double diameter, double length)
            {
                GTPortSet ptse = new GTPortSet();
                for (int i = 1; i <= 2; i++)
                {
                    GTAxialPPoint point = new GTAxialPPoint();
                    point.Number = i;
                    point.Pbore = diameter.ToString();
                    point.Pwidth = "0";
                    point.Pheight = "0";
                    point.Pdistance = i == 1 ? "0" : length.ToString();
                    point.Paxis = i == 1 ? "-Z" : "Z";
                    ptse.AddSub(point);
                }
                GeometrySet gmse = new GeometrySet();
                GTSCylinder cyl = new GTSCylinder();
                cyl.Pdiameter = diameter.ToString();
                cyl.Pheight = length.ToString();
                cyl.Pdistance = "0";
                cyl.Paxis = "Z";
                // Obstruction 2 makes the cylinder a hard obstruction, which matches the 硬碰撞 row
                // asserted in the theory.
                cyl.Obstruction = 2;
                cyl.Tuflag = true;
                gmse.AddSub(cyl);
                m_scom = new CatalogueComponent();
                m_scom.PortSet = ptse;
                m_scom.GeometrySet = gmse;
            }

            /// <summary>
            /// Returns the component built in the constructor, so no catalogue lookup takes place.
            /// </summary>
            public override CatalogueComponent GetScom()
            {
                return m_scom;
            }
        }

        /// <summary>
        /// Static caches that hold data read under one application path; they are cleared whenever
        /// the path changes.
        /// </summary>
        private static readonly FieldInfo[] ms_singletons = new FieldInfo[]
        {
            typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
            typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static),
            typeof(ElementTypeManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static),
        };

        private static void ResetSingletons()
        {
            foreach (FieldInfo field in ms_singletons)
            {
                // Each field is set to null, dropping what was cached under the root that was
                // active before.
                field.SetValue(null, null);
            }
        }

        private static T Field<T>(object obj, string strName)
        {
            // Only fields declared on the object's runtime type are found; a wrong name gives a
            // null FieldInfo and then a NullReferenceException.
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        [Theory]
        [InlineData("PIPE")]
        [InlineData("HVAC")]
        public void TheClashWindowFindsTheTwoOverlappingComponentsOfTwoPipes(string strType)
        {
            // The active project and path are kept so the finally block can put them back.
            Project oldProject = Application.Instance().ActiveProject;
            string oldRoot = Application.Instance().PelretecPath;
            // the shipped run/config: the element types, the tree's icons
            string root = TestRoot.NewWithRunConfig();
            Application.Instance().PelretecPath = root;
            ResetSingletons();
            // the clash rule's element types are read once per process: read them under this ROOT
            foreach (string strField in new string[] { "s_Full", "s_Default" })
            {
                // The rule's full and default type lists are static, so they are cleared to be
                // read again under the new root.
                typeof(CheckWithinElementTypeList).GetField(strField, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            ClashDetectionContext.Instance.Rule = new ClashDetectionRule();
            // The design lives in memory with a fresh accessor, and it is made the active project
            // with its module active.
            MemoryDesign design = new MemoryDesign(new DESIWorld(new PelretecAccessor()));
            design.Project.ActiveModule = design.Module;
            Application.Instance().ActiveProject = design.Project;
            // Drawing and the command need a current document, so one is made only when none
            // exists.
            if (Application.DocumentManager.CurrentDocument == null)
            {
                Application.DocumentManager.CreateModelDocument();
            }
            // two pipes (or HVACs) whose components (100 wide, 300 long) stand 60 apart; made
            // here, as NewPipeComponent stops at the licence check
            CataPart[] parts = new CataPart[2];
            for (int i = 0; i < 2; i++)
            {
                Pipe pipe = new Pipe();
                // Pipes take ids =1/10 and =1/11, branches =1/20 and =1/21, and parts =1/30 and
                // =1/31.
                pipe.Id = new ObjectId("=1/" + (10 + i));
                pipe.Type = strType;
                design.Zone.AddSub(pipe);
                Branch branch = new Branch();
                branch.Id = new ObjectId("=1/" + (20 + i));
                pipe.AddSub(branch);
                parts[i] = new CataPart(100, 300);
                parts[i].Id = new ObjectId("=1/" + (30 + i));
                // The parts stand at x = 0 and x = 60; each has a radius of 50, and 60 is less
                // than 100, so the two cylinders overlap along their full 300.
                parts[i].Pos = new GePoint3d(60 * i, 0, 0);
                branch.AddSub(parts[i]);
            }
            try
            {
                Assert.True(CadHost.RunCommand("ClashDetection"));
                Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>(), f => f.Visible);
                // 规则: the type's elements are checked within (PIPE is by default)
                CheckedListBox types = Field<CheckedListBox>(form, "CLB_CheckWithinElementTypeList");
                // The tested type is ticked by name; if the name were absent, FindIndex would give
                // -1 and the call would throw.
                types.SetItemChecked(types.Items.Cast<ElementType>().ToList().FindIndex(t => t.Name == strType), true);
                // the domain: the site, ticked in the window's tree
                TreeView tree = Field<TreeView>(form, "TV_SuperElementDomain");
                // The first child of the tree's first root node must be the design's site; ticking
                // it makes the site the checked domain.
                ElementTreeNode siteNode = (ElementTreeNode)tree.Nodes[0].Nodes[0];
                Assert.Same(design.Site, siteNode.Element);
                siteNode.Checked = true;
                Field<Button>(form, "BTN_Run").PerformClick();

                // Exactly one clash row is expected, for the pair of parts.
                ListViewItem row = Assert.Single(Field<ListView>(form, "LV_ClashingTable").Items.Cast<ListViewItem>());
                Assert.Equal("硬碰撞", row.Text);
                // The two ids are sorted, so the check holds whichever order the row lists the
                // parts in.
                Assert.Equal(new[] { parts[0].Id.ToString(), parts[1].Id.ToString() }, new[] { row.SubItems[1].Text, row.SubItems[2].Text }.OrderBy(s => s));
                form.Close();
            }
            finally
            {
                // Forms are disposed, and the project, path and caches are restored, even when an
                // assertion fails; then the temporary root is deleted.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>().ToList())
                {
                    form.Dispose();
                }
                Application.Instance().ActiveProject = oldProject;
                Application.Instance().PelretecPath = oldRoot;
                ResetSingletons();
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// A pipe component drawn with its tube: added to the clash list, the list takes both the
        /// component's and its tube's drawing, and the drawing gathered for it (to drag it, to
        /// zoom to it) holds both.
        /// </summary>
        [Fact]
        public void AComponentBringsItsTubeAlongToTheClashListAndToItsGatheredDrawing()
        {
            if (Application.DocumentManager.CurrentDocument == null)
            {
                Application.DocumentManager.CreateModelDocument();
            }
            // The graphic space belongs to the shared current document, so the drawings are erased
            // again in finally.
            IGraphicSpace space = Application.DocumentManager.CurrentDocument.GraphicSpace;
            CataPart part = new CataPart(100, 300);
            part.Id = new ObjectId("=1/40");
            GraphicParam partParam = new GraphicParam();
            // Each drawing is keyed by a node's full name: one for the part and one for its tube.
            partParam.Id = part.GetFullName();
            GraphicParam tubeParam = new GraphicParam();
            tubeParam.Id = part.Tube.GetFullName();
            // The part is drawn from z = 0 to 300, and the tube continues from 300 to 900.
            space.Show(new GrLine(new GmLine(new GePoint3d(0, 0, 0), new GePoint3d(0, 0, 300))), partParam);
            space.Show(new GrLine(new GmLine(new GePoint3d(0, 0, 300), new GePoint3d(0, 0, 900))), tubeParam);
            try
            {
                ClashDetectionList list = new ClashDetectionList();
                list.Add(part);

                // Adding only the part yields two clash entities, because the part brings its
                // tube's drawing along.
                Assert.Equal(2, list.ClashEntities.Count);
                // The drawing gathered for the part also holds both lines.
                Assert.Equal(2, ProcessorUntities.Instance.IGrentitiesFromNode(part).Items.Count);
            }
            finally
            {
                space.Erase(partParam.Id);
                space.Erase(tubeParam.Id);
            }
        }
    }
}
