/*
 * Covers the catalogue module's persistence and its 元件类别 creation dialog. The first test builds a
 * catalogue, section and category holding a geometry set and a point set. It saves the tree, sets
 * the category's references in a second transaction, then reopens the project and compares every
 * stored attribute. NewCate prepares a saved section, makes it the active node, and opens the
 * dialog through the CATA.NewCATE message. Three tests then drive the dialog's template path, its
 * Apply and Cancel path, and a refused combo choice, reopening where they check what was stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.Transaction.UI;
using Pelretec.FrameWork;
using Xunit;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue module's jobs: a catalogue tree saved through the module's accessor into a
    /// CATA database made from the CatalogueDomain mappings, and read back after the project is
    /// opened again. Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueTests
    {
        [Fact]
        public void ACatalogueTreeSavedInTheCatalogueModuleIsReadBack()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
                // The catalogue module's root is a CATAWorld, and the new catalogue goes under it.
                Assert.IsType<CATAWorld>(module.Root);

                CatalogueNode cata = new CatalogueNode();
                cata.Name = "CATA-1";
                Section sect = new Section();
                sect.Name = "SECT-1";
                cata.AddSub(sect);
                Category cate = new Category();
                cate.Name = "CATE-1";
                // Skey is a plain attribute, set here so its round trip can be checked.
                cate.Skey = "FLWN";
                sect.AddSub(cate);
                GeometrySet gmse = new GeometrySet();
                gmse.Name = "GMSE-1";
                cate.AddSub(gmse);
                GTSCylinder cyl = new GTSCylinder();
                cyl.Pdiameter = "PARAM 1";
                cyl.Pheight = "PARAM 2 * 2";
                cyl.Paxis = "-Y";
                // Obstruction and Level[1] are set, so non-expression attributes are also checked
                // after the round trip.
                cyl.Obstruction = 1;
                cyl.Level[1] = 6;
                gmse.AddSub(cyl);
                GTPortSet ptse = new GTPortSet();
                ptse.Name = "PTSE-1";
                cate.AddSub(ptse);
                GTAxialPPoint pt = new GTAxialPPoint();
                pt.Number = 2;
                pt.Pbore = "PARAM 1";
                pt.Pdistance = "PARAM 2";
                ptse.AddSub(pt);
                // The catalogue is attached to the module root before the save, so it is found
                // again under the root after reopening.
                module.Root.AddSub(cata);

                // The first transaction saves the whole tree.
                ITransaction tran = module.Accessor.BeginTransaction();
                module.Accessor.Save(cata);
                tran.Commit();
                // The references take the sets' ids once the tree has been saved; a second
                // transaction then updates only the category.
                cate.Gmref = gmse.Id;
                cate.Ptref = ptse.Id;
                tran = module.Accessor.BeginTransaction();
                module.Accessor.Update(cate);
                tran.Commit();
                // The cylinder's id is kept so it can be compared with the one read back.
                ObjectId cylId = cyl.Id;

                // Reopening drops the in-memory objects, so every assertion below reads from the
                // database.
                module = project.Reopen();
                CatalogueNode readCata = Assert.IsType<CatalogueNode>(Assert.Single(module.Root.SubObjects));
                // The name was set without a slash and is read back with a leading "/".
                Assert.Equal("/CATA-1", readCata.Name);
                Assert.Equal("CATA", readCata.Type);
                // The first child of the catalogue is the section, and the section's first child
                // is the category.
                Category readCate = Assert.IsType<Category>(readCata.SubObjects[0].SubObjects[0]);
                Assert.Equal("CATE", readCate.Type);
                Assert.Equal("FLWN", readCate.Skey);
                // Both sets are stored under the category, besides being referenced by Gmref and
                // Ptref.
                Assert.Equal(2, readCate.SubObjects.Count);

                GeometrySet readGmse = Assert.IsType<GeometrySet>(module.Accessor.Get(readCate.Gmref));
                // Reading the set by id gives an owner that is the same instance as the category
                // read through the tree.
                Assert.Same(readCate, readGmse.Owner);
                GTSCylinder readCyl = Assert.IsType<GTSCylinder>(readGmse.SubObjects[0]);
                Assert.Equal(cylId, readCyl.Id);
                Assert.Equal("PARAM 1", readCyl.Pdiameter);
                Assert.Equal("PARAM 2 * 2", readCyl.Pheight);
                Assert.Equal("-Y", readCyl.Paxis);
                Assert.Equal(1, readCyl.Obstruction);
                // The value is compared after Convert.ToInt32, so the check does not depend on the
                // numeric type the level reads back as.
                Assert.Equal(6, Convert.ToInt32(readCyl.Level[1]));
                // Each node reads back with its type code: SCYL for the cylinder, PTAX for the
                // axial point.
                Assert.Equal("SCYL", readCyl.Type);

                GTPortSet readPtse = Assert.IsType<GTPortSet>(module.Accessor.Get(readCate.Ptref));
                GTAxialPPoint readPt = Assert.IsType<GTAxialPPoint>(readPtse.SubObjects[0]);
                Assert.Equal(2, readPt.Number);
                Assert.Equal("PARAM 1", readPt.Pbore);
                Assert.Equal("PARAM 2", readPt.Pdistance);
                Assert.Equal("PTAX", readPt.Type);
            }
        }

        /// <summary>
        /// 创建 > 元件类别 on a section of the project's catalogue (the active node, as the tree makes it)
        /// with the shipped template database; its dialog, open.
        /// </summary>
        private static Form_CategoryDefinition NewCate(SamProject project, out Module module, out Section sect)
        {
            // The dialog's template database is copied from the run configuration's sibling
            // Project folder into the project's own Project/TemplateDatabase, before the project
            // is opened.
            string templates = Path.Combine(project.Root, "Project", "TemplateDatabase");
            Directory.CreateDirectory(templates);
            File.Copy(Path.Combine(TestRoot.RunConfig(), "..", "Project", "TemplateDatabase", "Category.mdb"), Path.Combine(templates, "Category.mdb"));
            module = project.Open();
            CatalogueNode cata = new CatalogueNode();
            // The section is made by type name, as the tree would make it.
            sect = (Section)NodeObject.CreateInstance("SECT");
            sect.Name = "SECT-K";
            cata.AddSub(sect);
            Save(module, cata, module.Root);
            // The dialog works on the active node, so the section is made active before the
            // message is sent.
            Pelretec.FrameWork.Application.Instance().ActiveObject = sect;
            new Message("CATA.NewCATE").AddParam(sect).Invoke();
            // Single throws unless exactly one visible category dialog is open.
            return System.Windows.Forms.Application.OpenForms.OfType<Form_CategoryDefinition>().Single(f => f.Visible);
        }

        [Fact]
        public void NewCateCopiesTheTemplateCategoryUnderTheSection()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Form_CategoryDefinition form = NewCate(project, out Module module, out Section sect);
                // 通过模板创建 lists the template's section and its category (by description).
                TreeView tree = Field<TreeView>(form, "treeView1");
                // The template tree must hold exactly one section with exactly one category under
                // it, and that category is selected.
                tree.SelectedNode = Assert.Single(Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>());
                Assert.Equal("模板类别", tree.SelectedNode.Text);
                // OK copies the selected template and closes the dialog, which the next assertion
                // checks through IsDisposed.
                Field<Button>(form, "Button_OK").PerformClick();
                Assert.True(form.IsDisposed);

                module = project.Reopen();
                NodeObject readSect = module.Accessor.Get(sect.Id);
                module.Accessor.GetTree(readSect.Id);
                Category cate = Assert.IsType<Category>(Assert.Single(readSect.SubObjects));
                // The copied category keeps the template's name, and its four sets arrive in the
                // order DTSE, PTSE, GMSE, SDTE.
                Assert.Equal("/TEMPLATE-CATE", cate.Name);
                Assert.Equal(new[] { "DTSE", "PTSE", "GMSE", "SDTE" }, cate.SubObjects.Cast<NodeObject>().Select(n => n.Type));
            }
        }

        [Fact]
        public void NewCateCancelClosesTheDialogAndSavesNoMore()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Form_CategoryDefinition form = NewCate(project, out Module module, out Section sect);
                // The second tab holds the fields for a category made without a template.
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                TextBox name = Field<TextBox>(form, "TextBox_Name");
                name.Text = "/CATE-K";
                // WriteValue pushes the text into the bound object at once, without waiting for
                // the box to lose focus.
                name.DataBindings["Text"].WriteValue();
                // Made with no type, then applied again: the second Apply adds no sets.
                Field<Button>(form, "Button_Apply").PerformClick();
                Field<Button>(form, "Button_Apply").PerformClick();
                // The generic type is chosen after the last Apply, and Cancel then discards it, so
                // the stored category has a null GType.
                Field<ComboBox>(form, "ComboBox_GenericType").SelectedValue = "TUBE";
                Field<Button>(form, "Button_Cancel").PerformClick();
                Assert.True(form.IsDisposed);
                // A later change in the catalogue saves what its session holds.
                Save(module, NodeObject.CreateInstance("SECT"), sect.Owner);

                module = project.Reopen();
                NodeObject readSect = module.Accessor.Get(sect.Id);
                module.Accessor.GetTree(readSect.Id);
                Category cate = Assert.IsType<Category>(Assert.Single(readSect.SubObjects));
                Assert.Null(cate.GType);
                // Four sets, not eight: the first Apply made them and the second added none.
                Assert.Equal(4, cate.SubObjects.Count);
            }
        }

        [Fact]
        public void NewCateCurrentElementRefusedForThePointSetPutsItsBoxBackToCreateAfterTheDataSetBoxWasSetToNone()
        {
            // The closer dismisses the refusal message that the port-set choice raises.
            using (SamProject project = new SamProject(SamProject.Cata))
            using (new DialogCloser())
            {
                Form_CategoryDefinition form = NewCate(project, out Module module, out Section sect);
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                ComboBox dataSet = Field<ComboBox>(form, "ComboBox_DataSet");
                ComboBox portSet = Field<ComboBox>(form, "ComboBox_PortSet");
                // Each box is focused before its selection changes, as it would be for a user's
                // pick.
                dataSet.Focus();
                // Index 3 in the data-set box is the "none" choice named in the test's title.
                dataSet.SelectedIndex = 3;
                // The active node is the section, not a point set: the choice is refused.
                portSet.Focus();
                portSet.SelectedIndex = 2;
                // The index is read before Close, and 1 is the create choice that the refusal puts
                // back.
                int index = portSet.SelectedIndex;
                form.Close();
                Assert.Equal(1, index);
            }
        }
    }
}
