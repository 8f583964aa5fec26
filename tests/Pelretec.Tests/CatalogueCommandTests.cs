/*
 * Tests that drive the catalogue commands end to end: each test builds nodes in a freshly opened
 * catalogue module, sends a named Message as the menu would, and then works the form or dialog the
 * command opens through its non-public controls. A modal dialog is answered inside the command's
 * own call, either through a WithDialog callback or through a UI timer that ticks while the
 * dialog's message loop runs. Modeless editors are found afterwards among the visible open forms.
 * Results are checked by reopening the project and reading the nodes back through the new module's
 * Accessor, so only what was committed counts. The constructor must put the category template
 * database in place before the module is opened, and Dispose closes the leftover editor forms
 * before the project goes away.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Catalogue.Transaction;
using Pelretec.Catalogue.Transaction.UI;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.SpecTransaction.EditService;
using Pelretec.SpecTransaction.UI;
using Xunit;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue commands and editors, on a catalogue project made by SamProject, whose ROOT holds
    /// the shipped run/config (the class relations and the catalogue configuration's files).
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueCommandTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own catalogue project
        /// and starts with an empty root.
        /// </summary>
        private readonly SamProject m_project = new SamProject(SamProject.Cata);
        /// <summary>
        /// Reopen replaces this module, so code after a Reopen reads through the returned module
        /// rather than through nodes made before it.
        /// </summary>
        private Module m_module;

        public CatalogueCommandTests()
        {
            // The template database has to sit under the project's own ROOT, in
            // Project\TemplateDatabase, because
            // NewCateMakesACategoryWithItsSetsAndReadsTheTemplates expects the category form to
            // open it from there.
            string templates = Path.Combine(m_project.Root, "Project", "TemplateDatabase");
            Directory.CreateDirectory(templates);
            // The source file is found relative to the shipped run/config, in the Project folder
            // that sits beside it.
            File.Copy(Path.Combine(TestRoot.RunConfig(), "..", "Project", "TemplateDatabase", "Category.mdb"), Path.Combine(templates, "Category.mdb"));
            // The module is opened only once the template file exists.
            m_module = m_project.Open();
        }

        public void Dispose()
        {
            // OpenForms is copied to a list first, because disposing a form removes it from that
            // collection, and enumerating the live collection would then fail.
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            {
                // The `is` checks also match subclasses, so any editor or settings form that a
                // modeless Edit or Set command left open is closed. Without this, the next test's
                // Single(f => f.Visible) lookup could find two forms.
                if (form is Form_ElementEditor || form is Form_PersistentSettings)
                {
                    form.Dispose();
                }
            }
            // The project is disposed only after the forms that may still show its nodes are gone.
            m_project.Dispose();
        }

        private Module Reopen()
        {
            // The assignment returns the newly opened module and also keeps m_module pointing at
            // it for any later helper.
            return m_module = m_project.Reopen();
        }

        /// <summary>
        /// Sends the message; the node dialog it shows (modal) gets its values from fill and OK.
        /// </summary>
        private static void InvokeWithNodeDialog(Message msg, Action<NodeObject, FormSingleNodeEditor> fill)
        {
            // The callback runs while the modal dialog is up. Fill edits the NodeObject that the
            // dialog's property grid shows and can reach the dialog itself, and only then is OK
            // clicked, so the edited values are what the command commits.
            WithDialog<FormSingleNodeEditor>(() => msg.Invoke(), dlg =>
            {
                fill((NodeObject)Field<PropertyGrid>(dlg, "m_pGridNode").SelectedObject, dlg);
                Field<Button>(dlg, "m_btnOK").PerformClick();
            });
        }

        [Fact]
        public void NewCataMakesACatalogueUnderTheWorld()
        {
            // An existing catalogue is saved and passed as the message parameter, so the command
            // runs with a catalogue rather than the world as its context.
            CatalogueNode other = new CatalogueNode();
            other.Name = "CATA-0";
            Save(m_module, other, m_module.Root);

            // The active node is a catalogue: the new one still goes under the module's root.
            InvokeWithNodeDialog(new Message("CATA.NewCATA").AddParam(other), (node, dlg) => node.Name = "CATA-1");

            // The name was typed as "CATA-1" and is read back as "/CATA-1", with the leading slash
            // added on the way to storage.
            Module module = Reopen();
            Assert.Contains(module.Root.SubObjects, n => n is CatalogueNode && n.Name == "/CATA-1" && n.Type == "CATA");
        }

        [Fact]
        public void NewSectMakesASectionInTheCatalogue()
        {
            CatalogueNode cata = new CatalogueNode();
            cata.Name = "CATA-1";
            Save(m_module, cata, m_module.Root);

            // The message parameter is the catalogue, which becomes the owner of the new section.
            InvokeWithNodeDialog(new Message("CATA.NewSECT").AddParam(cata), (node, dlg) => node.Name = "SECT-1");

            Module module = Reopen();
            // After the reopen, the root holds only the catalogue, and that is the node read here.
            NodeObject readCata = Assert.Single(module.Root.SubObjects);
            // One level below the catalogue is loaded before its SubObjects are checked for the
            // single section.
            module.Accessor.GetTree(readCata.Id, 1);
            Section sect = Assert.IsType<Section>(Assert.Single(readCata.SubObjects));
            Assert.Equal("/SECT-1", sect.Name);
        }

        [Fact]
        public void NewSectUnderTheWorldIsRefused()
        {
            // A dialog shown by mistake is cancelled, so the test ends either way.
            FormSingleNodeEditor shown = null;
            // A Forms timer ticks on the UI thread only while a message loop is pumping, which
            // here means only inside a modal dialog that the command might open.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Every 50 ms the timer looks for a visible node dialog; if one is found, it
                // records it and cancels it, so Invoke returns and the Assert.Null below fails
                // instead of the test hanging.
                FormSingleNodeEditor dlg = System.Windows.Forms.Application.OpenForms.OfType<FormSingleNodeEditor>().FirstOrDefault(f => f.Visible);
                if (dlg != null)
                {
                    shown = dlg;
                    Field<Button>(dlg, "m_btnCancel").PerformClick();
                }
            };
            timer.Start();
            new Message("CATA.NewSECT").AddParam(m_module.Root).Invoke();
            // The timer is disposed at once so it cannot tick into a later test.
            timer.Dispose();
            Assert.Null(shown);
            // No node may have been made under the world.
            Assert.Empty(m_module.Root.SubObjects);
        }

        [Fact]
        public void NewPtseMakesAPointSetInTheCategory()
        {
            // The catalogue, section and category chain is built in memory and saved with one Save
            // call at the catalogue.
            CatalogueNode cata = new CatalogueNode();
            Section sect = new Section();
            cata.AddSub(sect);
            Category cate = new Category();
            cate.Name = "CATE-1";
            sect.AddSub(cate);
            Save(m_module, cata, m_module.Root);

            InvokeWithNodeDialog(new Message("CATA.NewPTSE").AddParam(cate), (node, dlg) => node.Name = "PTSE-1");

            Module module = Reopen();
            // The new set's Id comes from the category's single child, and the set itself is read
            // through the reopened module.
            GTPortSet ptse = (GTPortSet)module.Accessor.Get(Assert.Single(cate.SubObjects).Id);
            Assert.Equal("/PTSE-1", ptse.Name);
            Assert.Equal("PTSE", ptse.Type);
        }

        /// <summary>
        /// A 型材类别 shown in the property editor (编辑属性) before a 点集 is made under it, renamed
        /// there and committed (提交更改): the catalogue tree still shows its GMSE and 点集, and the
        /// new name is saved.
        /// </summary>
        [Fact]
        public void RenamingAStructuralCategoryKeepsItsSetsInTheTree()
        {
            // The chain CATA, SECT and an unnamed STCA is built under the root, with a GMSE placed
            // under the STCA.
            NodeObject stca = StructureProfileTests.Make(StructureProfileTests.Make(StructureProfileTests.Make(m_module.Root, "CATA", "/STLCATA-N"), "SECT", "/STLSECT-N"), "STCA", null);
            NodeObject gmse = StructureProfileTests.Make(stca, "GMSE", "/GMSE-N");
            // The structural category is made the application's active object, as when the user
            // selects it.
            Pelretec.FrameWork.Application.Instance().ActiveObject = stca;
            using (PelretecTreeView tree = new PelretecTreeView())
            using (PropertyEditer editor = new PropertyEditer())
            {
                // The tree is loaded and browsed down to the GMSE, and the editor is pointed at
                // the category, all before the point set exists. This is what checks that the tree
                // and editor stay in step with a node created later.
                tree.LoadRoot(m_module.Root);
                tree.Browse(gmse);
                editor.SetEditObject(stca);
                InvokeWithNodeDialog(new Message("CATA.NewPTSE").AddParam(stca), (node, dlg) => node.Name = "/PTSE-N");
                ((NodeObject)Field<PropertyGrid>(editor, "m_propertyGrid").SelectedObject).Name = "/STCA-N";
                // SaveChanges is non-public, so it is called through reflection as the 提交更改 button
                // would call it.
                typeof(PropertyEditer).GetMethod("SaveChanges", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null);

                // The path runs from the tree's first root through the catalogue and the section
                // to the category, four levels down.
                TreeNode stcaNode = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                Assert.Same(stca, ((PelretecTreeNode)stcaNode).NodeObject);
                // Each child node's text is its kind and its name without the slash, GMSE first
                // and then the new point set.
                Assert.Equal(new[] { "GMSE GMSE-N", "点集 PTSE-N" }, stcaNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            // The rename is checked on the copy read back from storage, not on the in-memory node.
            Assert.Equal("/STCA-N", Reopen().Accessor.Get(stca.Id).Name);
        }

        [Fact]
        public void EditPtseShowsThePointsOfTheSet()
        {
            // The set holds one axial point, numbered 1, so the grid should show exactly one data
            // row.
            GTPortSet ptse = new GTPortSet();
            ptse.Type = "PTSE";
            GTAxialPPoint pt = new GTAxialPPoint();
            pt.Number = 1;
            ptse.AddSub(pt);
            CatalogueNode cata = new CatalogueNode();
            Section sect = new Section();
            cata.AddSub(sect);
            Category cate = new Category();
            sect.AddSub(cate);
            cate.AddSub(ptse);
            Save(m_module, cata, m_module.Root);

            new Message("CATA.EditPTSE").AddParam(ptse).Invoke();

            // Only one visible element editor may be open; Dispose has closed any left over from
            // earlier tests.
            Form_GeneralElementEditor editor = System.Windows.Forms.Application.OpenForms.OfType<Form_GeneralElementEditor>().Single(f => f.Visible);
            ComboBox types = Field<ComboBox>(editor, "ComboBox_ChildrenType");
            // the point kinds PTAX, PTCA, PTMI and the profile line PLIN
            Assert.Equal(4, types.Items.Count);
            // The grid's placeholder new row is excluded, leaving the single row for point 1.
            Assert.Single(Field<SimpleDataGridView>(editor, "SDGV_Children").Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow);
        }

        /// <summary>
        /// Text typed into a cell of the grid as the user types it: the cell's editing control
        /// gets the text and the edit is ended.
        /// </summary>
        private static void TypeInto(DataGridView grid, int nRow, string strColumn, string strText)
        {
            // Choosing the current cell and then calling BeginEdit(true) gives the cell an editing
            // control, with its text selected as on entry.
            grid.CurrentCell = grid.Rows[nRow].Cells[strColumn];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = strText;
            // Marking the cell dirty, as a keystroke would, lets EndEdit push the control's text
            // into the cell value.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
        }

        [Fact]
        public void EditPtseSavesThePointRowsTypedIntoTheGrid()
        {
            // The point set is saved empty under a fresh category, so every row in the grid is
            // typed by the test.
            Category cate = SaveCategory();
            GTPortSet ptse = new GTPortSet();
            ptse.Type = "PTSE";
            Save(m_module, ptse, cate);

            new Message("CATA.EditPTSE").AddParam(ptse).Invoke();

            Form_GeneralElementEditor editor = System.Windows.Forms.Application.OpenForms.OfType<Form_GeneralElementEditor>().Single(f => f.Visible);
            SimpleDataGridView grid = Field<SimpleDataGridView>(editor, "SDGV_Children");
            // Two axial points (the grid's first type) typed into the new row, one after the other.
            for (int i = 1; i <= 2; i++)
            {
                // NewRowIndex is read again on each pass because filling the new row turns it into
                // a data row and adds a new one below it: the first pass uses row 0 and the second
                // uses row 1.
                int nRow = grid.NewRowIndex;
                TypeInto(grid, nRow, "Number", i.ToString());
                // The two points get Pdistance "100" and "200".
                TypeInto(grid, nRow, "Pdistance", (100 * i).ToString());
            }
            // 应用 keeps both rows in the grid, and 确定 after it saves an edit of the first.
            Field<Button>(editor, "Button_Apply").PerformClick();
            // After Apply, the two typed rows are counted without the placeholder row.
            Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            // Row 0's Pdistance is changed from 100 to 50 after Apply, so OK must save this later
            // edit too.
            TypeInto(grid, 0, "Pdistance", "50");
            Field<Button>(editor, "Button_OK").PerformClick();

            Module module = Reopen();
            module.Accessor.GetTree(ptse.Id, 1);
            // The points are sorted by Number because the stored order of children is not relied
            // on.
            GTAxialPPoint[] points = module.Accessor.Get(ptse.Id).SubObjects.Cast<GTAxialPPoint>().OrderBy(p => p.Number).ToArray();
            Assert.Equal(new[] { 1, 2 }, points.Select(p => p.Number));
            // Pdistance is held as text: row 1 holds the edited "50" and row 2 keeps the "200"
            // typed for i = 2.
            Assert.Equal(new[] { "50", "200" }, points.Select(p => p.Pdistance));
        }

        [Fact]
        public void ModifySpecKeepsTheNewDescription()
        {
            // A spec named A1 with purpose PIPE is saved under a spec world placed under the root.
            Spwl spwl = new Spwl();
            Spec spec = new Spec();
            spec.Name = "A1";
            spec.Purpose = "PIPE";
            spwl.AddSub(spec);
            Save(m_module, spwl, m_module.Root);

            InvokeWithNodeDialog(new Message("CATA.ModifySpec").AddParam(spec), (node, dlg) =>
            {
                // The dialog edits a separate object, not the saved spec itself.
                Assert.NotSame(spec, node);
                ((Spec)node).Description = "CS 300#";
                // The value is set on the object instead of typed into the grid, so the dialog's
                // modified flag, which the UI would otherwise set, is set here through reflection.
                dlg.GetType().GetField("m_bModified", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlg, true);
            });

            // After OK, the description has been copied back onto the original in-memory spec as
            // well.
            Assert.Equal("CS 300#", spec.Description);
            Module module = Reopen();
            // The reopened module shows that the description was also written to storage.
            Assert.Equal("CS 300#", ((Spec)module.Accessor.Get(spec.Id)).Description);
        }

        [Theory]
        [InlineData("CATA.SetCataGenericTypes")]
        [InlineData("CATA.SetCataElementTypePurposes")]
        [InlineData("CATA.SetCataReferenceAreas")]
        public void SetCataCommandsShowTheCatalogueConfiguration(string strMessage)
        {
            // Each of the three messages is sent with the world as its parameter.
            new Message(strMessage).AddParam(m_module.Root).Invoke();

            // All three messages open the same configuration form.
            Form_ParagonConfiguration dlg = System.Windows.Forms.Application.OpenForms.OfType<Form_ParagonConfiguration>().Single(f => f.Visible);
            // Whichever command opened the form, all three boxes show the URIs held by the
            // configuration singleton.
            Assert.Equal(ParagonConfiguration.Instance.GenericGroupConfigUri, Field<TextBox>(dlg, "TextBox_GenericGroup").Text);
            Assert.Equal(ParagonConfiguration.Instance.ElementPurposeConfigUri, Field<TextBox>(dlg, "TextBox_ElementPurpose").Text);
            Assert.Equal(ParagonConfiguration.Instance.ReferenceAreaConfigUri, Field<TextBox>(dlg, "TextBox_ReferenceArea").Text);
        }

        /// <summary>
        /// Types the name, and leaves the box as the user does (its binding writes on validation).
        /// </summary>
        private static void SetName(Form form, string strName, string strBox = "TextBox_CEName")
        {
            // The box is found by its field name; the name box is the default, and the category
            // form passes its own box.
            TextBox box = Field<TextBox>(form, strBox);
            box.Text = strName;
            // WriteValue pushes the text into the bound object immediately, which is what leaving
            // the box would do through validation.
            box.DataBindings["Text"].WriteValue();
        }

        /// <summary>
        /// The category is saved inside a new catalogue and section and then returned, so a test
        /// can save its sets under it or take the section from its Owner.
        /// </summary>
        private Category SaveCategory()
        {
            CatalogueNode cata = new CatalogueNode();
            // The section and category are made through CreateInstance with their type keys and
            // then cast to their classes.
            Section sect = (Section)NodeObject.CreateInstance("SECT");
            cata.AddSub(sect);
            Category cate = (Category)NodeObject.CreateInstance("CATE");
            cate.Name = "CATE-1";
            sect.AddSub(cate);
            Save(m_module, cata, m_module.Root);
            return cate;
        }

        [Fact]
        public void EditDtseShowsTheRowsAndKeepsTheEdits()
        {
            Category cate = SaveCategory();
            // The data set holds one Data row with key BORE, title Bore and purpose DESP.
            DataSet dtse = new DataSet();
            dtse.Type = "DTSE";
            dtse.Name = "DTSE-1";
            Data data = new Data();
            data.Number = 1;
            data.DKey = "BORE";
            data.Dtitle = "Bore";
            data.Purpose = "DESP";
            dtse.AddSub(data);
            Save(m_module, dtse, cate);

            new Message("CATA.EditDTSE").AddParam(dtse).Invoke();

            // Only one visible data set form is expected.
            Form_DataSetDefinition form = System.Windows.Forms.Application.OpenForms.OfType<Form_DataSetDefinition>().Single(f => f.Visible);
            DataGridView grid = Field<DataGridView>(form, "DataGridView_CataloguePropertyDefinitions");
            // Row 0 of the grid shows the key of Data number 1.
            Assert.Equal("BORE", grid.Rows[0].Cells["Column_Key"].Value);
            // the grid names the design parameter; the catalogue keeps DESP, as its readers take it
            Assert.Equal("Design Parameter", grid.Rows[0].Cells["Column_Definition"].Value);
            // The OK button is also used in the layout check below before it is clicked.
            Button ok = Field<Button>(form, "Button_OK");
            // The buttons stand below the grid, in the form's corner.
            Assert.True(ok.Top >= grid.Bottom, ok.Bounds + " " + grid.Bounds);
            // The set's name is changed through its bound box.
            SetName(form, "/DTSE-2");
            // The title is set straight on the cell value, without an edit session.
            grid.Rows[0].Cells["Column_Title"].Value = "Nominal bore";
            // OK saves the name and the grid rows together.
            ok.PerformClick();

            Module module = Reopen();
            DataSet readSet = (DataSet)module.Accessor.Get(dtse.Id);
            // The changed name and title come back from storage, while the key and the DESP
            // purpose, which were left alone, come back unchanged.
            Assert.Equal("/DTSE-2", readSet.Name);
            Data readData = Assert.IsType<Data>(Assert.Single(readSet.SubObjects));
            Assert.Equal("Nominal bore", readData.Dtitle);
            Assert.Equal("BORE", readData.DKey);
            Assert.Equal("DESP", readData.Purpose);
        }

        [Fact]
        public void NewGmseWithABoxKeepsItsNameAndPrimitive()
        {
            Category cate = SaveCategory();

            // NewGMSE is sent with the category as the owner of the new set.
            new Message("CATA.NewGMSE").AddParam(cate).Invoke();

            Form_GeometrySetDefinition form = System.Windows.Forms.Application.OpenForms.OfType<Form_GeometrySetDefinition>().Single(f => f.Visible);
            DataGridView grid = Field<DataGridView>(form, "DGV_GeometrySet");
            // The type cell of the new row, chosen in its list as the user does.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[(int)Util.CEGMSEDGVColumnIndexs.Type];
            // For a type cell, the editing control is a combo box, and choosing Box there and
            // ending the edit enters the primitive as the user would.
            Assert.True(grid.BeginEdit(true));
            DataGridViewComboBoxEditingControl combo = Assert.IsType<DataGridViewComboBoxEditingControl>(grid.EditingControl);
            combo.SelectedItem = PrimitiveType.Box;
            grid.EndEdit();
            // The set's name is typed after the row, then OK saves both.
            SetName(form, "/GMSE-1");
            Field<Button>(form, "Button_OK").PerformClick();

            Module module = Reopen();
            // The Id comes from the category's single child, and the geometry set is read through
            // the reopened module.
            GeometrySet gmse = (GeometrySet)module.Accessor.Get(Assert.Single(cate.SubObjects).Id);
            Assert.Equal("/GMSE-1", gmse.Name);
            // The single primitive that was saved is a box.
            Assert.IsType<Pelretec.Catalogue.CatalogueDomain.GM.GTBox>(Assert.Single(gmse.SubObjects));
        }

        [Fact]
        public void EditGmseKeepsThePrimitiveNameAndSolidTick()
        {
            // An empty geometry set is saved under a fresh category, then opened in its editor.
            Category cate = SaveCategory();
            GeometrySet gmse = GeometrySet.Create();
            gmse.Name = "GMSE-1";
            Save(m_module, gmse, cate);

            new Message("CATA.EditGMSE").AddParam(gmse).Invoke();

            Form_GeometrySetDefinition form = System.Windows.Forms.Application.OpenForms.OfType<Form_GeometrySetDefinition>().Single(f => f.Visible);
            DataGridView grid = Field<DataGridView>(form, "DGV_GeometrySet");
            // In the new row a box chosen, named, its upper level typed and its obstruction chosen
            // (the row's other cells, read with the tick), and its solid tick clicked.
            int nRow = grid.NewRowIndex;
            grid.CurrentCell = grid.Rows[nRow].Cells[(int)Util.CEGMSEDGVColumnIndexs.Type];
            Assert.True(grid.BeginEdit(true));
            ((DataGridViewComboBoxEditingControl)grid.EditingControl).SelectedItem = PrimitiveType.Box;
            grid.EndEdit();
            TypeInto(grid, nRow, "Column_Name", "WEBOX");
            // The upper drawing level typed as "8" is what comes back in Level[1] below.
            TypeInto(grid, nRow, "Column_UpperDrawingLevel", "8");
            // The obstruction cell is a combo box like the type cell, and soft is chosen in it.
            grid.CurrentCell = grid.Rows[nRow].Cells[(int)Util.CEGMSEDGVColumnIndexs.Obstruction];
            Assert.True(grid.BeginEdit(true));
            ((DataGridViewComboBoxEditingControl)grid.EditingControl).SelectedItem = Obstruction.eSoft;
            grid.EndEdit();
            // The solid tick (实体标记) clicked as the check box cell takes a click: an edit begun,
            // its value toggled, and the edit ended.
            grid.CurrentCell = grid.Rows[nRow].Cells["Column_TubeFlag"];
            // BeginEdit(false) opens the check box cell without selecting text, and its formatted
            // value is then set to true.
            Assert.True(grid.BeginEdit(false));
            ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
            // Marking the cell dirty lets EndEdit store the tick in the cell.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Field<Button>(form, "Button_OK").PerformClick();

            Module module = Reopen();
            module.Accessor.GetTree(gmse.Id, 1);
            Pelretec.Catalogue.CatalogueDomain.GM.GTBox box = Assert.IsType<Pelretec.Catalogue.CatalogueDomain.GM.GTBox>(Assert.Single(module.Accessor.Get(gmse.Id).SubObjects));
            // The box comes back named "/WEBOX" with its solid tick set, its obstruction stored as
            // the integer value of eSoft, and upper level 8.
            Assert.Equal("/WEBOX", box.Name);
            Assert.True(box.Tuflag);
            Assert.Equal((int)Obstruction.eSoft, box.Obstruction);
            Assert.Equal(8, (int)box.Level[1]);
        }

        [Fact]
        public void ARepresentationRuleAddedInTheGridIsSavedAndReadBack()
        {
            // The rules form is opened for the world.
            new Message("CATA.SetCataDrawingRepresentationRules").AddParam(m_module.Root).Invoke();

            Form_DrawingRepresentationSettings form = System.Windows.Forms.Application.OpenForms.OfType<Form_DrawingRepresentationSettings>().Single(f => f.Visible);
            SimpleDataGridView grid = Field<SimpleDataGridView>(form, "DGV_DrawingRepresentation");
            // The new row's index equals the number of rules already listed: with 3 rules, the new
            // one is at index 3 and the file should hold 4.
            int nRows = grid.NewRowIndex;
            // A name typed in the new row, then the row left, as the user does.
            grid.CurrentCell = grid.Rows[nRows].Cells[0];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = "INSU";
            grid.EndEdit();
            // Moving the current cell to row 0 leaves the new row, which commits it as a data row.
            grid.CurrentCell = grid.Rows[0].Cells[0];

            // 另存为 writes the form's configuration to the file chosen.
            string file = Path.Combine(m_project.Root, "Saved.drc");
            // The non-public Save(file) is called directly with a path, so no file dialog is
            // shown.
            typeof(Form_PersistentSettings).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { file });

            // A separate exchanger reads the written file back, so the check rests on what was
            // actually saved.
            DrawingRepresentationConfigurationExchanger exchanger = new DrawingRepresentationConfigurationExchanger(null);
            exchanger.Read(file);
            // The file holds the existing rules plus the one added, with the added rule last.
            Assert.Equal(nRows + 1, exchanger.DrawingRepresentationConfig.DrawingRepresentationList.Count);
            DrawingRepresentation rule = exchanger.DrawingRepresentationConfig.DrawingRepresentationList[nRows];
            Assert.Equal("INSU", rule.Keyword);
        }

        [Fact]
        public void SavingNeverSavedRulesWithTheFileDialogCancelledKeepsThemMarkedChanged()
        {
            // The same rule is added as in the previous test, but nothing is saved first.
            new Message("CATA.SetCataDrawingRepresentationRules").AddParam(m_module.Root).Invoke();

            Form_DrawingRepresentationSettings form = System.Windows.Forms.Application.OpenForms.OfType<Form_DrawingRepresentationSettings>().Single(f => f.Visible);
            SimpleDataGridView grid = Field<SimpleDataGridView>(form, "DGV_DrawingRepresentation");
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = "INSU";
            grid.EndEdit();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // A trailing "*" in the form's title marks unsaved changes.
            Assert.EndsWith("*", form.Text);

            // 保存 with no file yet asks for one; the file dialog is cancelled, so nothing is written.
            using (new DialogCloser(true))
            {
                // The save menu item is clicked while DialogCloser is active, so the dialog that
                // asks for a file is dismissed.
                Field<ToolStripMenuItem>(form, "TSMI_Save").PerformClick();
            }

            // The mark is still there, because nothing was written.
            Assert.EndsWith("*", form.Text);
        }

        [Fact]
        public void AComponentMadeInTheCategoryEditorGoesIntoASpec()
        {
            // The category is given generic type FLAN, which also chooses the edit service below.
            Category cate = SaveCategory();
            cate.GType = "FLAN";
            GTPortSet ptse = PointSet();
            // The point set and the data set are saved first, so that their Ids exist before the
            // category refers to them.
            Save(m_module, ptse, cate);
            DataSet dtse = new DataSet();
            dtse.Type = "DTSE";
            Data bore = new Data();
            bore.Number = 1;
            // The data set defines one parameter, Bore, with purpose PARA.
            bore.Purpose = "PARA";
            bore.Dtitle = "Bore";
            dtse.AddSub(bore);
            Save(m_module, dtse, cate);
            // The references are set after both sets are saved and then written with an update
            // committed in its own transaction.
            cate.Ptref = ptse.Id;
            cate.Dtref = dtse.Id;
            ITransaction tran = m_module.Accessor.BeginTransaction();
            m_module.Accessor.Update(cate);
            tran.Commit();
            // Spec A1, with purpose PIPE and question TYPE, is the spec the component is added to.
            Spwl spwl = new Spwl();
            Spec spec = new Spec();
            spec.Name = "A1";
            spec.Purpose = "PIPE";
            spec.Question = "TYPE";
            spwl.AddSub(spec);
            Save(m_module, spwl, m_module.Root);

            // The category's component grid, as the category editor sets it up.
            Form host = new Form();
            // The editor is docked in a form that is shown, as in the category editor, before it
            // is initialized.
            ControlObjectDataGridViewEditor editor = new ControlObjectDataGridViewEditor();
            editor.Dock = DockStyle.Fill;
            host.Controls.Add(editor);
            host.Show();
            // The edit service is looked up for SCOM with the category's generic type, and it is
            // cast because AddToSpec is declared on EditServiceForScom.
            EditServiceForScom service = (EditServiceForScom)EditServiceManager.Instance.GetEditService("SCOM", cate.GType);
            // Initialize comes before SetContent, which then loads the category's SCOM rows into
            // the grid.
            editor.Initialize(Pelretec.SpecTransaction.ApplicationService.ConfigService.Config, service);
            editor.SetContent(cate, "SCOM", null, false, true);
            DataGridView grid = editor.DataGridViewEx;
            // A component of bore 100 typed in a new row and applied.
            // (the value as the grid's parser for the column's type gives it).
            grid.Rows.Add();
            // The first cell of the new row gets the parsed value for its ValueType, not the raw
            // string "100".
            DataGridViewCell cell = grid.Rows[0].Cells[0];
            cell.Value = Pelretec.SpecTransaction.ValueTypes.ITypePraserManager.Instance.GetPraser(cell.ValueType).ParsingFrom("100", cell);
            // ApplyModify creates the component under the category, and its bore list then holds
            // only 100.
            editor.ApplyModify();
            CatalogueComponent scom = Assert.IsAssignableFrom<CatalogueComponent>(Assert.Single(cate.SubObjects, n => n is CatalogueComponent));
            Assert.Equal(100.0, Assert.Single(scom.GetBoreList()));

            // Added to the spec from the component grid: the spec item gets the component.
            Pelretec.SpecTransaction.ApplicationService.ConfigService.CurrentSpec = spec;
            // The spec is made current and the row is selected before the add job runs.
            grid.Rows[0].Selected = true;
            Timer timer = new Timer();
            timer.Interval = 50;
            string shown = "";
            // The forms already open are recorded, so the timer handles only dialogs that the job
            // opens.
            System.Collections.Generic.List<Form> before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            timer.Tick += delegate
            {
                // The dialogs the job opens: its own is confirmed, a message is closed.
                foreach (Form dlg in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible).ToList())
                {
                    // Each new dialog is logged as type name, then text, then a semicolon; the add
                    // dialog is confirmed and any other dialog is closed.
                    shown += dlg.GetType().Name + ":" + dlg.Text + ";";
                    if (dlg is FormAddSCOMToSPEC)
                        Field<Button>(dlg, "m_btnOK").PerformClick();
                    else
                        dlg.Close();
                }
            };
            timer.Start();
            // AddToSpec is non-public and is called with the selected row and the spec while the
            // timer answers its dialogs.
            typeof(EditServiceForScom).GetMethod("AddToSpec", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new DataGridViewRow[] { grid.Rows[0] }, spec });
            // The timer and the host form are disposed before the asserts, so a failing assert
            // does not leave them running.
            timer.Dispose();
            host.Dispose();
            // The first dialog shown must be the add dialog. Skipping the first character hides
            // that first occurrence, so the second assert fails only if the add dialog appears
            // again later.
            Assert.StartsWith("FormAddSCOMToSPEC", shown);
            Assert.DoesNotContain("FormAddSCOMToSPEC", shown.Substring(1));

            Module module = Reopen();
            Spec readSpec = (Spec)module.Accessor.Get(spec.Id);
            module.Accessor.GetTree(readSpec.Id);
            // The whole tree under the spec is searched for a spec item whose Catref is the new
            // component.
            Assert.Contains(AllBelow(readSpec), n => n is Spco && ((Spco)n).Catref == scom.Id);
        }

        [Fact]
        public void APropertyRecordsIdIsStoredAfterAllTheComponentsParameters()
        {
            // The data set defines only one parameter, Bore, and the category refers to it through
            // Dtref.
            Category cate = SaveCategory();
            DataSet dtse = new DataSet();
            dtse.Type = "DTSE";
            Data bore = new Data();
            bore.Number = 1;
            bore.Purpose = "PARA";
            bore.Dtitle = "Bore";
            dtse.AddSub(bore);
            Save(m_module, dtse, cate);
            cate.Dtref = dtse.Id;
            ITransaction tran = m_module.Accessor.BeginTransaction();
            m_module.Accessor.Update(cate);
            tran.Commit();
            // A component with its bore and two parameters the data set gives no title.
            Component scom = (Component)NodeObject.CreateInstance("SCOM");
            // The component holds three parameters, 100, 5 and 7, which is two more than the data
            // set defines.
            scom.Name = "SCOM-1";
            scom.Param = new Pelretec.FrameWork.BaseType.StdArrayList();
            scom.Param.Add(100.0);
            scom.Param.Add(5.0);
            scom.Param.Add(7.0);
            Save(m_module, scom, cate);

            // The record's Id has the parts 1 and 9, and a non-null result is expected.
            Assert.NotNull(Pelretec.SpecTransaction.ConfigService.SavePropconPreferScom(scom, false, new ObjectId(1, 9)));

            // The three parameters keep their order, and the two Id parts are appended after them
            // as 1.0 and 9.0, giving five entries.
            Assert.Equal(new object[] { 100.0, 5.0, 7.0 }, scom.Param.Cast<object>().Take(3));
            Assert.Equal(new object[] { 1.0, 9.0 }, scom.Param.Cast<object>().Skip(3));
        }

        [Fact]
        public void NewCateMakesACategoryWithItsSetsAndReadsTheTemplates()
        {
            // The section is the owner of the category made by SaveCategory, and it becomes the
            // parent of the new one.
            Section sect = SaveCategory().Owner as Section;

            new Message("CATA.NewCATE").AddParam(sect).Invoke();

            Form_CategoryDefinition form = System.Windows.Forms.Application.OpenForms.OfType<Form_CategoryDefinition>().Single(f => f.Visible);
            // The template database opened (Project\TemplateDatabase\Category.mdb).
            Assert.NotNull(typeof(Form_CategoryDefinition).GetField("m_acc", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // The generic type list is the combo box's data source and must include FLAN.
            Assert.Contains((System.Collections.Generic.List<GenericType>)Field<ComboBox>(form, "ComboBox_GenericType").DataSource, t => t.Name == "FLAN");
            // The tab at index 1 is selected before the name and data set boxes are filled.
            Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
            SetName(form, "/CATE-2", "TextBox_Name");
            // The data set name is set as text only, with no binding write.
            Field<TextBox>(form, "TextBox_DataSet").Text = "/CATE-2-DT";
            Field<Button>(form, "Button_OK").PerformClick();

            Module module = Reopen();
            NodeObject readSect = module.Accessor.Get(sect.Id);
            module.Accessor.GetTree(readSect.Id);
            // Besides the existing CATE-1, the section now holds exactly one category named
            // /CATE-2.
            Category cate = (Category)Assert.Single(readSect.SubObjects, n => n.Name == "/CATE-2");
            // The new category holds the named data set along with a point set and a geometry set.
            Assert.Contains(cate.SubObjects, n => n is DataSet && n.Name == "/CATE-2-DT");
            Assert.Contains(cate.SubObjects, n => n is GTPortSet);
            Assert.Contains(cate.SubObjects, n => n is GeometrySet);
        }

        [Fact]
        public void EmptyingAGridWithUnsavedEditsDisablesSave()
        {
            Category cate = SaveCategory();
            Form host = new Form();
            ControlObjectDataGridViewEditor editor = new ControlObjectDataGridViewEditor();
            host.Controls.Add(editor);
            host.Show();
            // The TEXT service is used here, and SetContent loads the category's rows.
            editor.Initialize(Pelretec.SpecTransaction.ApplicationService.ConfigService.Config, EditServiceManager.Instance.GetEditService("TEXT"));
            editor.SetContent(cate, "TEXT", null, false, true);
            // Adding a row counts as an unsaved edit, which enables the apply button.
            editor.DataGridViewEx.Rows.Add();
            Button save = Field<Button>(editor, "m_btnApplyModify");
            Assert.True(save.Enabled);

            // As the editors do when the edited node goes away.
            editor.SetContentNull();
            // Enabled is read before the host is disposed, since disposing it also disposes the
            // editor.
            bool bEnabled = save.Enabled;
            host.Dispose();
            // The assert comes after the dispose, so the host form is closed even when it fails.
            Assert.False(bEnabled);
        }
    }
}
