using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Draft.Domain;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Tools;
using Xunit;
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
    }
}
