using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.Draft.Domain;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Tools;
using Xunit;
using static Pelretec.Tests.StructureProfileTests;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;
using View = Pelretec.Draft.Domain.View;

namespace Pelretec.Tests
{
    /// <summary>
    /// The draft library's tree (出图库): its 创建 menu makes the drawing levels down to a VIEW,
    /// which the draft menu's view items act on.
    /// </summary>
    [Collection("Application")]
    public class DraftViewTests
    {
        /// <summary>The tree's 创建 item of the name given, on the node, clicked.</summary>
        private static void Create(NodeObject node, string strName)
        {
            PelretecTreeView.CreateImageList();
            using (PelretecTreeView tree = new PelretecTreeView())
            {
                tree.ContextMenuStrip = new ContextMenuStrip();
                typeof(PelretecTreeView).GetMethod("DynamicStripCreate", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new PelretecTreeNode(node) });
                ToolStripMenuItem create = tree.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "创建");
                create.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == strName).PerformClick();
            }
        }

        // A department, registry, drawing, sheet and view made through the tree's 创建 menu from
        // the draft world are saved to the draft database; the view selected, the draft menu's
        // save-as item copies it beside itself, its modify item opens its properties, and its
        // new-section item gives it a section.
        [Fact]
        public void AViewMadeInTheDraftTreeIsSavedAndTheViewItemsRunOnIt()
        {
            using (SamProject project = new SamProject((Module.DraftModule, "DraftDomain.")))
            {
                if (Application.DocumentManager.CurrentDocument == null)
                {
                    Application.DocumentManager.CreateModelDocument();
                }
                Module draft = project.Open(Module.DraftModule);
                project.Project.ActiveModule = draft;
                NodeObject node = draft.Root;
                foreach (string strName in new string[] { "部门", "登记册", "图纸", "图页", "视图" })
                {
                    Create(node, strName);
                    node = Assert.Single(node.SubObjects.Cast<NodeObject>());
                }
                View view = Assert.IsType<View>(node);

                draft.SetSelectNodes(view);
                new Message("UpdateView").Invoke();
                // the drawing the host saved of the view, stored compressed, is written back as it
                // was saved for the view's display to read
                string strFile = Path.Combine(project.Root, "Config", "PADD", project.Project.Name, view.Id.EnvId + "_" + view.Id.ObjId + ".dwg");
                Assert.Equal(PelretecZip.Decompress(view.ViewFileData), File.ReadAllBytes(strFile));
                new Message("SaveView").Invoke();
                var before = System.Windows.Forms.Application.OpenForms.OfType<PropertyEditer>().ToList();
                new Message("ModifyView").Invoke();
                PropertyEditer editor = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PropertyEditer>().Except(before), f => f.Visible);
                editor.Close();
                // a flat section of the view, at its base point and normal typed
                Application.Instance().ActiveObject = view;
                CadHost.Type("0,0,0 0,1,0");
                new Message("NewVSECF").Invoke();

                draft = project.Reopen(Module.DraftModule);
                NodeObject sheet = draft.Accessor.Get(view.Owner.Id);
                Assert.Equal(2, sheet.SubObjects.Cast<NodeObject>().Count(n => n is View));
                ViewSection section = Assert.IsType<ViewSection>(Assert.Single(draft.Accessor.Get(view.Id).SubObjects.Cast<NodeObject>()));
                FlatPlane plane = Assert.IsType<FlatPlane>(draft.Accessor.Get(section.Plrf));
                Assert.Equal(GeDirection3d.DY, plane.Normal);
            }
        }
        /// <summary>The property typed in a property editor on the node, and committed.</summary>
        private static void Type(NodeObject node, string strProperty, string strText)
        {
            using (PropertyEditer editor = new PropertyEditer())
            {
                editor.SetEditObject(node);
                object clone = Dialogs.Field<PropertyGrid>(editor, "m_propertyGrid").SelectedObject;
                PropertyDescriptor property = TypeDescriptor.GetProperties(clone)[strProperty];
                property.SetValue(clone, property.Converter.ConvertFrom(new PropertyContext(clone, property), null, strText));
                typeof(PropertyEditer).GetMethod("SaveChanges", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null);
            }
        }

        private class PropertyContext : ITypeDescriptorContext
        {
            public PropertyContext(object instance, PropertyDescriptor property) { Instance = instance; PropertyDescriptor = property; }
            public IContainer Container { get { return null; } }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }

        // A view whose model part (an IDLI made in the tree, its added entry naming a steel frame
        // by the name typed, its removed entry one of the frame's two columns by its id) and
        // ruleset (an RRST with no rule: the default style) are typed in draws the frame's other
        // column only in the drawing UpdateView saves, and shows it in the host's drawing; given a
        // section through that column, the view draws the column cut there.
        [Fact]
        public void UpdateViewDrawsTheColumnOfTheFrameItsModelPartAdds()
        {
            using (SamProject project = new SamProject(SamProject.Cata, SamProject.Design, (Module.DraftModule, "DraftDomain.")))
            {
                if (Application.DocumentManager.CurrentDocument == null)
                {
                    Application.DocumentManager.CreateModelDocument();
                }
                // a column on a 100 x 200 profile of the catalogue, as the steel steps make it
                Module cata = project.Open();
                Spco profile = MakeProfile(cata);
                Module desi = project.Open(Module.DesignModule);
                NodeObject frmw = Make(Make(Make(Make(desi.Root, "SITE", "/SITE-L"), "ZONE", "/ZONE-L"), "STRU", "/STRU-L"), "FRMW", "/FRAME-L");
                BeamColumnSetting setting = new BeamColumnSetting();
                setting.ColumnProfileRef = profile;
                setting.ColumnJustificationLine = setting.ColumnMemberLine = setting.ColumnJointLine = "NA";
                setting.Write();
                Application.Instance().ActiveObject = frmw;
                CadHost.Type("1000,2000,0 4000,2000,0 ^C");
                using (DialogCloser closer = new DialogCloser())
                {
                    new Message("NewColumn").Invoke();
                    Assert.Equal("", closer.Shown);
                }
                NodeObject column = frmw.SubObjects.Cast<NodeObject>().First(), removed = frmw.SubObjects.Cast<NodeObject>().Last();

                Module draft = project.Open(Module.DraftModule);
                project.Project.ActiveModule = draft;
                NodeObject node = draft.Root;
                foreach (string strName in new string[] { "部门", "登记册", "图纸", "图页", "视图" })
                {
                    Create(node, strName);
                    node = Assert.Single(node.SubObjects.Cast<NodeObject>(), n => !(n is IdListLibrary || n is RepresentationLibrary));
                }
                View view = Assert.IsType<View>(node);
                Create(draft.Root, "模型局部库");
                NodeObject dllb = Assert.Single(draft.Root.SubObjects.Cast<NodeObject>(), n => n is IdListLibrary);
                Create(dllb, "模型局部");
                IDList idli = Assert.IsType<IDList>(Assert.Single(dllb.SubObjects));
                Type(idli, "Name", "/MODEL-L");
                Create(idli, "添加项");
                Type(Assert.IsType<AddEntry>(Assert.Single(idli.SubObjects)), "Idname", "/FRAME-L");
                Create(idli, "移除项");
                Type(Assert.Single(idli.SubObjects.Cast<NodeObject>(), n => n is RemoveEntry), "Idname", removed.Id.ToString());
                Create(draft.Root, "表达规则库");
                NodeObject rplb = Assert.Single(draft.Root.SubObjects.Cast<NodeObject>(), n => n is RepresentationLibrary);
                Create(rplb, "表达规则集");
                Type(Assert.IsType<RepresentationRuleset>(Assert.Single(rplb.SubObjects)), "Name", "/STYLE-L");
                Type(view, "Idlname", "/MODEL-L");
                Type(view, "Rrsf", "/STYLE-L");

                draft = project.Reopen(Module.DraftModule);
                project.Project.ActiveModule = draft;
                draft.SetSelectNodes(draft.Accessor.Get(view.Id));
                new Message("UpdateView").Invoke();
                string strFile = Path.Combine(project.Root, "Config", "PADD", project.Project.Name, view.Id.EnvId + "_" + view.Id.ObjId + ".dwg");
                // the column's entity, and no other, in the model drawing the view saved,
                Assert.Single(File.ReadAllLines(strFile), l => l.Contains(") Polyline owner ("));
                // and, shown in the host's drawing, its profile tagged with the column's id
                Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
                Func<Autodesk.AutoCAD.DatabaseServices.Polyline[]> profiles = () => ((Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)db.ModelSpaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead))
                    .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().Select(id => id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).OfType<Autodesk.AutoCAD.DatabaseServices.Polyline>()
                    .Where(p => p.XData != null && p.XData.AsArray().Any(v => ("" + v.Value).Contains(column.Id.ToString()))).ToArray();
                Assert.NotEmpty(profiles());

                // the view turned to look along -Y, with a section through the column 200 up, its
                // normal up (typed as a point above the base point): UpdateView logs nothing, its
                // drawing holds no solid, and the column's profile is cut there
                view = (View)draft.Accessor.Get(view.Id);
                Type(view, "Direction", "0, -1, 0");
                Application.Instance().ActiveObject = view;
                CadHost.Type("1000,2000,200 1000,2000,300");
                Create(view, "常规剖面");
                string strLog = Path.Combine(Application.Instance().ApplicatinPath, "log.txt");
                long lLogged = new FileInfo(strLog).Length;
                new Message("UpdateView").Invoke();
                Assert.Equal(lLogged, new FileInfo(strLog).Length);
                Assert.DoesNotContain("Solid3d", File.ReadAllText(strFile));
                // (the part on the side of the section's normal: from 200 up to the column's top, 500)
                Autodesk.AutoCAD.DatabaseServices.Polyline cut = Assert.Single(profiles());
                Assert.Equal(300, cut.GetPoint3dAt(0).DistanceTo(cut.GetPoint3dAt(1)), 6);
            }
        }

        // A step plane's strip (the plane z = 0 from y 0 to y 10, its front up) leaves whole a
        // line beside the strip, at y 20, that runs up through the plane square to the strip.
        [Fact]
        public void ALineBesideAStepPlaneStripIsNotCutByIt()
        {
            GeLimitedPlane plane = new GeLimitedPlane(new GePoint3d(0, 0, 0), new GePoint3d(0, 10, 0), GeDirection3d.DZ, GeDirection3d.DX);
            Pelretec.Graphics.CadFacade.DatabaseServices.CfLine line = new Pelretec.Graphics.CadFacade.DatabaseServices.CfLine(new GePoint3d(0, 20, -5), new GePoint3d(0, 20, 5));
            line.AddToModelSpace();
            Type service = typeof(View).Assembly.GetType("Pelretec.Draft.Domain.Service.ProfileService");
            object profile = Activator.CreateInstance(service, new object[] { Pelretec.Graphics.CadFacade.DatabaseServices.CfDatabase.CurrentDatabase, null, GeDirection3d.DZ });
            MethodInfo slice = service.GetMethod("SliceEntity", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new Type[] { line.GetType(), typeof(GeLimitedPlane), typeof(System.Collections.Generic.List<Pelretec.Graphics.CadFacade.DatabaseServices.CfCurve>) }, null);
            var pieces = new System.Collections.Generic.List<Pelretec.Graphics.CadFacade.DatabaseServices.CfCurve>();
            Assert.True((bool)slice.Invoke(profile, new object[] { line, plane, pieces }));
            Assert.Empty(pieces);
            line.Delete();
        }
    }
}
