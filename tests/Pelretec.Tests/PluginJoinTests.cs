/*
 * Tests that drive plugin features through the same routes the user interface takes: a
 * SellaRaControl preview drawing, the ObjectId type editor's spec chooser, the clash colour
 * settings, the gridline-tag and auto-clash messages on an in-memory design, and the 2D/3D checker
 * comparing a spreadsheet table with model nodes. Modal dialogs are answered either through
 * Dialogs.WithDialog and Field, or by a WinForms Timer that polls the open modal forms while the
 * command blocks. Reflection sets private state where the test needs it, such as the accessor's
 * read cache and the checker's dataset. Each test builds its own data, and the clash setting test
 * puts the singleton's colours back in finally.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.DesignTransaction.Refrence;
using Pelretec.Design.Pipe;
using Pelretec.Design.StructDomain;
using Pelretec.Design.Primitives;
using Pelretec.Forms.DwgViewerUI;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.SellaRa;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadLine = Autodesk.AutoCAD.DatabaseServices.Line;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// Parts that nothing reached: the block preview of the parameter editor (037, created by name
    /// through 010's SellaRaControl) and the reference pick of the design nodes (015, sent by the
    /// reference editor of the property table).
    /// </summary>
    [Collection("Application")]
    public class PluginJoinTests
    {
        /// <summary>The property of a node as the property table hands it to an editor.</summary>
        private class PropertyContext : ITypeDescriptorContext
        {
            private readonly object m_instance;
            private readonly PropertyDescriptor m_property;

            /// <summary>
            /// The descriptor is looked up by name through TypeDescriptor. A name the instance
            /// lacks gives a null descriptor, so the editor would then see no property.
            /// </summary>
            public PropertyContext(object instance, string strProperty)
            {
                m_instance = instance;
                m_property = TypeDescriptor.GetProperties(instance)[strProperty];
            }

            /// <summary>
            /// Container and GetService give nothing, so an editor asking for a service gets null.
            /// The spec chooser still opens its own form, as the test below shows.
            /// </summary>
            public IContainer Container { get { return null; } }
            public object Instance { get { return m_instance; } }
            public PropertyDescriptor PropertyDescriptor { get { return m_property; } }
            public void OnComponentChanged() { }
            /// <summary>
            /// Returning true lets an editor that asks before changing go ahead.
            /// </summary>
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }

        [Fact]
        public void ThePreviewOfTheOneAssemblyShowsAModelLineInItsOwnDrawing()
        {
            SellaRaControl control = new SellaRaControl();
            control.Show(new GmLine(new GePoint3d(0, 0, 0), new GePoint3d(100, 50, 0)));

            // Show must leave exactly one child control, a BlockViewDialog; Assert.Single fails on
            // none or several.
            BlockViewDialog view = Assert.IsType<BlockViewDialog>(Assert.Single(control.Controls.Cast<Control>()));
            CADEx.View.GsPreviewCtrl preview = Field<CADEx.View.GsPreviewCtrl>(view, "mPreviewCtrl");
            CadLine line = null;
            // The preview keeps its own drawing database, and its current space is read inside a
            // transaction.
            using (Transaction trans = preview.mCurrentDwg.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)trans.GetObject(preview.mCurrentDwg.CurrentSpaceId, OpenMode.ForRead);
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in space)
                {
                    // Every entity must be a line, and the last one seen is kept. With the single
                    // line drawn, that is the line; an empty space leaves null and the next assert
                    // throws.
                    line = Assert.IsType<CadLine>(trans.GetObject(id, OpenMode.ForRead));
                }
            }
            Assert.Equal(new Autodesk.AutoCAD.Geometry.Point3d(100, 50, 0), line.EndPoint);
            // fitted to the line, looking down Z: 100 wide, 50 high
            Assert.Equal(100.0, preview.mpView.FieldWidth, 6);
            Assert.Equal(50.0, preview.mpView.FieldHeight, 6);
            control.Dispose();
        }

        [Fact]
        public void APipesSpecReferenceIsPickedFromTheCataloguesSpecsThroughItsReferencePick()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
                Spwl spwl = new Spwl();
                spwl.Name = "SPWL-1";
                Spec spec = new Spec();
                spec.Name = "A1";
                spec.Purpose = "PIPE";
                spwl.AddSub(spec);
                CatalogueData.Save(module, spwl, module.Root);

                Pipe pipe = new Pipe();
                // the chooser lists the catalogue's specs; the first is taken
                UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(typeof(Pelretec.FrameWork.ObjectId), typeof(UITypeEditor));
                object value = null;
                // WithDialog runs the first action, which shows FormSpecSelection, and answers the
                // form with the second. EditValue returns what the chooser gave back.
                WithDialog<FormSpecSelection>(() => value = editor.EditValue(new PropertyContext(pipe, "Pspec"), null, pipe.Pspec), form =>
                {
                    ListBox list = Field<ListBox>(form, "m_lBoxMain");
                    // With one spec in the catalogue, Count - 1 is 0, so the last item and the
                    // first are the same spec, A1.
                    list.SelectedIndex = list.Items.Count - 1;
                    Field<Button>(form, "m_btnOK").PerformClick();
                });

                // The value handed back is the spec's Id, not the node itself.
                Assert.Equal(spec.Id, value);
            }
        }
    
        [Fact]
        public void ClashSettingKeepsTheColoursPickedForTheClashingPartAndThePartItRunsInto()
        {
            // The setting is a singleton shared with other tests, so both colours are saved here
            // and restored in finally.
            Pelretec.Design.DesignClashDetection.ObstructionSetting setting = Pelretec.Design.DesignClashDetection.ObstructionSetting.Instance;
            Pelretec.Graphics.GeometricModel.Color oldClash = setting.ClashColor;
            Pelretec.Graphics.GeometricModel.Color oldObstruct = setting.ObstructColor;
            // the first colour dialog picks blue; the second is cancelled
            int nDialog = 0;
            // A WinForms Timer ticks on the UI thread's message loop, and that loop keeps running
            // while the modal dialog blocks Invoke.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                // Only a visible modal form whose private field owner holds a ColorDialog counts;
                // other modal forms, and ticks with no form open, are ignored.
                FieldInfo owner = form == null ? null : form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                ColorDialog dlg = owner == null ? null : owner.GetValue(form) as ColorDialog;
                if (dlg != null)
                {
                    nDialog++;
                    if (nDialog == 1)
                    {
                        dlg.Color = System.Drawing.Color.FromArgb(0, 0, 255);
                        // Setting DialogResult on the modal form closes it and ends that dialog's
                        // ShowDialog.
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // The timer stops at the second dialog so it answers no later form.
                        timer.Stop();
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            try
            {
                new Pelretec.Msg.Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.CLASH_SETTINGS).Invoke();
                // Exactly two dialogs appear, first the clash colour and then the obstruct colour.
                // The cancelled second leaves ObstructColor unchanged.
                Assert.Equal(2, nDialog);
                Assert.Equal(new Pelretec.Graphics.GeometricModel.Color(0, 0, 255), setting.ClashColor);
                Assert.Equal(oldObstruct, setting.ObstructColor);
            }
            finally
            {
                timer.Dispose();
                setting.ClashColor = oldClash;
                setting.ObstructColor = oldObstruct;
            }
        }
    
        [Fact]
        public void SetGridlineTagShowsTheLabelsOfTheGridAboveTheActiveNode()
        {
            MemoryDesign design = new MemoryDesign();
            Struct stru = new Struct();
            stru.Purpose = PdmsTypeManager.GRID;
            design.Zone.AddSub(stru);
            Pelretec.Design.StructDomain.FrameWork frmw = new Pelretec.Design.StructDomain.FrameWork();
            frmw.Purpose = PdmsTypeManager.GRID;
            frmw.gridFlag = (int)GridLineFlag.eCircle;
            stru.AddSub(frmw);
            // The frame is registered in the accessor's cache by Id, so a lookup by Id finds this
            // in-memory node.
            design.Accessor.HashCache[frmw.Id] = frmw;

            // the command sends the active node: here the grid's structure
            new Pelretec.Msg.Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.ADD_GRIDLINE_TAG).AddParam(stru).Invoke();

            // eKey is added to the existing eCircle flag rather than replacing it; Undo then
            // restores eCircle alone.
            Assert.Equal((int)(GridLineFlag.eCircle | GridLineFlag.eKey), frmw.gridFlag);
            Assert.True(frmw.ReadGridLineInfo().HasFlag(GridLineFlag.eKey));
            design.Module.CommandManager.Undo();
            Assert.Equal((int)GridLineFlag.eCircle, frmw.gridFlag);
        }
    
        [Fact]
        public void AutoClashChecksTheItemOfTheActivePrimitiveAgainstTheOtherItemsInTheDrawing()
        {
            MemoryDesign design = new MemoryDesign();
            // A model document is created only when none is current, so Show always has a graphic
            // space to draw into.
            if (Application.DocumentManager.CurrentDocument == null)
            {
                Application.DocumentManager.CreateModelDocument();
            }
            // two equipments: the first's boxes at x 0 and 5000, the second's at x 50
            System.Collections.Hashtable read = (System.Collections.Hashtable)typeof(PelretecAccessor).GetField("haveBeenGet", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(design.Accessor);
            GTDesBox[] boxes = new GTDesBox[3];
            double[] xs = new double[] { 0, 5000, 50 };
            Pelretec.Design.Equip.Equipment[] equis = new Pelretec.Design.Equip.Equipment[2];
            // Loop: i 0 and 1 each make an equipment. Boxes 0 and 1 (x 0 and 5000) go under the
            // first equipment and box 2 (x 50) under the second, with Ids =1/20 to =1/22.
            for (int i = 0; i < boxes.Length; i++)
            {
                if (i < 2)
                {
                    equis[i] = new Pelretec.Design.Equip.Equipment();
                    equis[i].Id = new Pelretec.FrameWork.ObjectId("=1/" + (10 + i));
                    // read from the database already: showing it reads nothing
                    read[equis[i].Id] = null;
                    design.Zone.AddSub(equis[i]);
                }
                boxes[i] = new GTDesBox();
                boxes[i].Id = new Pelretec.FrameWork.ObjectId("=1/" + (20 + i));
                boxes[i].Xlength = boxes[i].Ylength = boxes[i].Zlength = 100;
                // The extents asserted below show each 100 box centred on Pos: the box at 0 spans
                // -50 to 50 and the box at 50 spans 0 to 100, overlapping from 0 to 50; the box at
                // 5000 touches neither.
                boxes[i].Pos = new GePoint3d(xs[i], 0, 0);
                equis[i < 2 ? 0 : 1].AddSub(boxes[i]);
            }
            equis[0].Show(Application.DocumentManager.CurrentDocument.GraphicSpace);
            equis[1].Show(Application.DocumentManager.CurrentDocument.GraphicSpace);

            // the command sends the active node: a primitive stands for its equipment
            new Pelretec.Msg.Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.AUTO_CLASH_DETECTION).AddParam(boxes[0]).Invoke();

            Pelretec.Design.DesignClashDetection.ClashExecuteEngine engine = Pelretec.Design.DesignClashDetection.ClashExecuteEngine.Instance;
            // the first equipment's two boxes were checked; the box at 0 runs into the second's
            Assert.Equal(2, engine.ClashList.ClashEntities.Count);
            Pelretec.Design.DesignClashDetection.DesignObstruction clash = Assert.Single(engine.ResultList.Items);
            // Worked: the clashing box at 0 has min X -50, and the box it runs into, at 50, has
            // min X 0.
            Assert.Equal(-50.0, clash.ClashNode.GeomExtents.MinPoint.X, 6);
            Assert.Equal(0.0, clash.ObstructionNode.GeomExtents.MinPoint.X, 6);
            // The engine is a singleton, so its lists are cleared for later tests.
            engine.Clear();
        }
    
        /// <summary>A design module's accessor that finds its nodes by name in memory.</summary>
        private class NamedAccessor : PelretecAccessor
        {
            /// <summary>
            /// Keys always carry a leading slash.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, NodeObject> Named = new System.Collections.Generic.Dictionary<string, NodeObject>();

            public override NodeObject Get(string strName)
            {
                NodeObject node;
                // A name without a slash gets one, so "B1" and "/B1" find the same node. An
                // unknown name leaves node null, and null is returned.
                Named.TryGetValue(strName.StartsWith("/") ? strName : "/" + strName, out node);
                return node;
            }
        }

        [Fact]
        public void TheCheckerListsTheTableRowsThatDifferFromTheModelOrAreNotInIt()
        {
            // the sheet as the spreadsheet reader gives it: the index row, then numbered data rows
            System.Data.DataTable table = new System.Data.DataTable();
            // The header texts sit in the first data row, not in the column names, as the reader
            // delivers them.
            table.Columns.Add("设备表");
            table.Columns.Add("F2");
            table.Columns.Add("F3");
            table.Rows.Add("序号", "位号", "长 度");
            table.Rows.Add("1", "B1", "100");
            table.Rows.Add("2", "B2", "80");
            table.Rows.Add("3", "B9", "5");
            System.Data.DataSet sheet = new System.Data.DataSet();
            sheet.Tables.Add(table);
            // (the spreadsheet driver is Windows' own: the read sheet is handed in)
            Pelretec.Plugin.Checker2D3D.ExcelData data = (Pelretec.Plugin.Checker2D3D.ExcelData)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Pelretec.Plugin.Checker2D3D.ExcelData));
            typeof(Pelretec.Plugin.Checker2D3D.ExcelData).GetField("m_dataset", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, sheet);
            typeof(Pelretec.Plugin.Checker2D3D.ExcelData).GetField("m_columnNames", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, new System.Collections.Generic.List<string>());
            typeof(Pelretec.Plugin.Checker2D3D.ExcelData).GetField("m_columnIds", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, new System.Collections.Generic.List<string>());

            Pelretec.Plugin.Checker2D3D.MapperConfig config = new Pelretec.Plugin.Checker2D3D.MapperConfig();
            // Headers are given in brackets; Trim runs before ReadColumns, so the cleaned index
            // name is the one passed in.
            config.IndexName = "[序号]";
            config.标识 = "[位号]";
            Pelretec.Plugin.Checker2D3D.Mapper mapper = new Pelretec.Plugin.Checker2D3D.Mapper();
            mapper.Pdms = "XLENGTH";
            mapper.Excel = "[长度]";
            config.List.Add(mapper);
            config.Trim();
            // ReadColumns is private and takes the index header, so it is invoked by reflection.
            typeof(Pelretec.Plugin.Checker2D3D.ExcelData).GetMethod("ReadColumns", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, new object[] { config.IndexName });

            NamedAccessor accessor = new NamedAccessor();
            World world = new World();
            world.Accessor = accessor;
            MemoryProject project = new MemoryProject();
            // The project's design module uses the NamedAccessor, so Check resolves each row's tag
            // by name.
            project.Add(new Module(project, Module.DesignModule, world, accessor));
            foreach (string strName in new string[] { "B1", "B2" })
            {
                GTDesBox box = new GTDesBox();
                box.Name = "/" + strName;
                // B1 matches its row (100), B2 differs (90 in the model against 80 in the table),
                // and B9 has no node at all.
                box.Xlength = strName == "B1" ? 100 : 90;
                world.AddSub(box);
                accessor.Named["/" + strName] = box;
            }

            System.Collections.Generic.List<string[]> differences = Pelretec.Plugin.Checker2D3D.Checker2D3DForm.Check(data, config, project);

            // Each difference is row number, tag, attribute, model value, table value. B2 sits at
            // table row 2 and is reported as 4, and B9 at row 3 as 5: the number is the row index
            // plus two. B1 matches, so it is absent.
            Assert.Equal(2, differences.Count);
            Assert.Equal(new string[] { "4", "B2", "XLENGTH", "90", "80" }, differences[0]);
            // A row with no node leaves the attribute and the table value empty, and the model
            // column holds the checker's missing-node text.
            Assert.Equal(new string[] { "5", "B9", "", "模型中不存在", "" }, differences[1]);
        }
    }
}
