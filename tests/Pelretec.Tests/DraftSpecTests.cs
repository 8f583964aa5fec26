using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Draft.DraftModifySpec;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Symbol;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Tests
{
    /// <summary>
    /// The draft spec commands through their handler (019 DraftModifySpecHandler): the iso spec
    /// dialog saves a change to the spec file, and the symbol editor saves a changed symbol.
    /// </summary>
    [Collection("Application")]
    public class DraftSpecTests
    {
        private static T StaticField<T>(string strName)
        {
            Type handler = typeof(ModifyIsoSpecForm).Assembly.GetType("Pelretec.Draft.DraftModifySpec.DraftModifySpecHandler");
            return (T)handler.GetField(strName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private static T Field<T>(object obj, string strName)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, strName);
        }

        private static string NewRoot()
        {
            string root = Path.Combine(Path.GetTempPath(), "DraftSpec" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Path.Combine(root, "Config", "Draft", "Iso"));
            return root;
        }

        // MdfIso: the spec dialog of the shipped iso spec opens over the layout designer holding
        // the spec's layout; a box ticked on its iso page and confirmed is written to the file,
        // and read back from it with the layout.
        [Fact]
        public void AnIsoSpecChangedInItsDialogIsSavedToItsFile()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            string strFile = Path.Combine(root, "Config", "Draft", "Iso", "iso.xml");
            File.Copy(Path.Combine(TestRoot.RunConfig(), "Draft", "Iso", "ISO.xml"), strFile);
            Application.Instance().PelretecPath = root;
            Timer timer = new Timer();
            try
            {
                new Message("Draft.Modify.IsoSpec").Invoke();
                ModifyIsoSpecForm form = StaticField<ModifyIsoSpecForm>("ms_formModifyISOSpec");
                Assert.True(form.Visible);
                form.SelectedFile = "iso.xml";

                // The edit shows the spec dialog modally, over the layout designer of its first
                // page: its iso page is opened, a box ticked there and the dialog confirmed, from
                // the dialog's own message loop.
                int nStep = 0;
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form open in System.Windows.Forms.Application.OpenForms)
                    {
                        DraftSpecForm specForm = open as DraftSpecForm;
                        if (specForm == null || !specForm.Visible)
                        {
                            continue;
                        }
                        TabControl tabs = Field<TabControl>(specForm, "tabControl1");
                        if (nStep == 0)
                        {
                            tabs.SelectedIndex = 1;
                            nStep = 1;
                        }
                        else if (nStep == 1)
                        {
                            Field<CheckBox>(tabs.TabPages[1].Controls[0], "m_cBoxNewFileForEachPipe").Checked = true;
                            Field<Button>(specForm, "button_OK").PerformClick();
                            nStep = 2;
                        }
                        return;
                    }
                };
                timer.Start();
                Field<Button>(form, "Botton_ModifyFile").PerformClick();
                timer.Stop();

                Assert.Equal(2, nStep);
                DraftSpec read = SpecFactory.CreateNode(strFile) as DraftSpec;
                Assert.True(read.IsoContent.NewFileForEachPipe);
                Assert.False(String.IsNullOrEmpty(read.DraftLayoutBase64String));
                form.Hide();
            }
            finally
            {
                timer.Dispose();
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }
        // MdfSymbol: the symbol editor opens the project's symbol file; an end point placed on
        // the drawing panel and committed is saved to the file and read back from it, with the
        // symbol's outline.
        [Fact]
        public void ASymbolEditedInTheSymbolEditorIsSavedToTheSymbolFile()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            string strFile = Path.Combine(root, "Config", "Draft", "Iso", "symbols.asc");
            File.WriteAllText(strFile, "LANGUAGE CHN;DRAFT_VERSION 1;REV 0;NEW_SKEY VVFL;OLD_SKEY VVFL;MIRROW 0;MIRROR_TYPE NONE;TYPE 6;" +
                "SKEY_SPINDLE NONE;HEIGHT_TAP1 0;HEIGHT_TAP2 0;BREAK_OUTDIST 0;SCALE_FACTOR 2;DESCRIPTION 阀门;Valve\r\n" +
                "SYMBOL_SHEET VALVES\r\n_START=0,0,0\r\n_END=20,0,0\r\n_SPINDLE=10,0,0\r\n_BORDER1=0,-5,0,0,5,0,20,-5,0,20,5,0,0,-5,0,0, 0 ,0\r\n\r\n");
            // The editor reads its rules beside the assembly, which the test runner may have
            // copied elsewhere.
            string strRules = Path.Combine(Path.GetDirectoryName(typeof(Symbol).Assembly.Location), "Symbols.Config");
            if (!File.Exists(strRules))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Symbols.Config"), strRules);
            }
            Application.Instance().PelretecPath = root;
            try
            {
                new Message("Draft.Modify.Symbol").Invoke();
                Pelretec.SymbolsEditor.MainForm editor = StaticField<Pelretec.SymbolsEditor.MainForm>("ms_formSymbolEditor");
                Assert.True(editor.Visible);

                // The end point tool, clicked at (15, 5) on the panel, then the commit and save.
                Type type = editor.GetType();
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                type.GetMethod("OnTSBtnSymbolComponentsClicked", flags).Invoke(editor, new object[] { Field<object>(editor, "m_tSBtnSymbolEnd"), EventArgs.Empty });
                Pelretec.PaintPanel.PaintPanel panel = Field<Pelretec.PaintPanel.PaintPanel>(editor, "m_paintPanel");
                panel.GraphicComponent.OnCommitted(new System.Drawing.PointF(15, 5), new System.Drawing.PointF(15, 5));
                type.GetMethod("m_paintPanel_OnDrawingCommited", flags).Invoke(editor, new object[] { panel.GraphicComponent });
                type.GetMethod("m_tSBtnCommit_Click", flags).Invoke(editor, new object[] { null, EventArgs.Empty });
                type.GetMethod("m_TSMSave_Click", flags).Invoke(editor, new object[] { null, EventArgs.Empty });
                editor.Hide();

                SymbolManager read = new SymbolManager();
                read.LoadSymbolsASC(strFile);
                Symbol symbol = read.FindSymbol("VVFL");
                Assert.Equal(30.0, symbol.End.X, 6);
                Assert.Equal(10.0, symbol.End.Y, 6);
                Assert.Equal("VALVES", symbol.SymbolSheet);
                Assert.Equal("Valve", symbol.SymbolDecriptionsEn);
                Assert.Equal(5, Assert.Single(symbol.ListBorders).Count);
                Assert.Equal(20.0, symbol.ListBorders[0][2].X, 6);
                Assert.Equal(-5.0, symbol.ListBorders[0][2].Y, 6);
            }
            finally
            {
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }
        // ReportsConfig: the report rule chosen in the rule list opens in its editor; a value
        // changed there and confirmed is saved to the rule's file.
        [Fact]
        public void AReportRuleChangedInItsEditorIsSavedToItsFile()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            Directory.CreateDirectory(Path.Combine(root, "Config", "Draft", "Report"));
            string strFile = Path.Combine(root, "Config", "Draft", "Report", "report.xml");
            Application.Instance().PelretecPath = root;
            try
            {
                ReportsConfig.SaveAs(ReportsConfig.Default, strFile);
                new Message("Draft.Modify.ReportSpec").Invoke();
                ModifyReportSpecForm form = StaticField<ModifyReportSpecForm>("ms_formModifyReportSpec");
                form.SelectedFile = "report.xml";
                Field<Button>(form, "Botton_ModifyFile").PerformClick();

                Form editor = Array.Find(form.OwnedForms, f => f is Pelretec.Draft.DraftModifySpec.TableReports.dlgReportsConfig);
                ReportsConfig config = Field<PropertyGrid>(editor, "m_propertyGrid").SelectedObject as ReportsConfig;
                config.TableSaveDirectory = root;
                Field<Button>(editor, "m_btnOK").PerformClick();
                form.Hide();

                Assert.Equal(root, ReportsConfig.LoadFrom(strFile).TableSaveDirectory);
            }
            finally
            {
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }

        // DraftSetting: a default changed in the setting dialog and confirmed is saved to
        // config\DraftConfig.xml relative to the root, as the shipped file keeps the rest, and
        // read back as the same full paths.
        [Fact]
        public void TheDraftSettingIsSavedWithPathsRelativeToTheRoot()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            Directory.CreateDirectory(Path.Combine(root, "config"));
            string strFile = Path.Combine(root, "config", "DraftConfig.xml");
            File.Copy(Path.Combine(TestRoot.RunConfig(), "DraftConfig.xml"), strFile);
            FieldInfo instance = typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            Application.Instance().PelretecPath = root;
            instance.SetValue(null, null);
            Timer timer = new Timer();
            try
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form open in System.Windows.Forms.Application.OpenForms)
                    {
                        if (open is DraftSettingForm && open.Visible)
                        {
                            DraftConfig edited = Field<PropertyGrid>(open, "m_propertyGrid").SelectedObject as DraftConfig;
                            edited.DefaultPlanPath = root + "\\config\\Draft\\Plan\\plan.xml";
                            Field<Button>(open, "m_btnOK").PerformClick();
                            return;
                        }
                    }
                };
                timer.Start();
                new Message("Draft.Setting").Invoke();
                timer.Stop();

                string strXml = File.ReadAllText(strFile);
                Assert.DoesNotContain(root, strXml);
                Assert.Contains("<DefaultPlanPath>$\\config\\Draft\\Plan\\plan.xml</DefaultPlanPath>", strXml);
                Assert.Contains("<DefaultIsoPath>$\\config\\Draft\\Iso\\ISO.xml</DefaultIsoPath>", strXml);
                instance.SetValue(null, null);
                Assert.Equal(root + "\\config\\Draft\\Plan\\plan.xml", DraftConfig.Instance.DefaultPlanPath);
                Assert.Equal(root + "\\config\\Draft\\Iso\\ISO.xml", DraftConfig.Instance.DefaultIsoPath);
            }
            finally
            {
                timer.Dispose();
                Application.Instance().PelretecPath = oldRoot;
                instance.SetValue(null, null);
                Directory.Delete(root, true);
            }
        }

        // The draft menu's view items and the view tree's section items send these messages:
        // each reaches the draft transaction handler (024).
        [Fact]
        public void TheDraftViewMessagesReachTheirHandler()
        {
            foreach (string strMessage in new string[] { "NewVSECP", "NewVSECF", "NewVSECS", "UpdateView", "ModifyView", "SaveView", "ModifySymbol" })
            {
                Assert.True(Pelretec.Msg.MessageCenter.Instance.Enabled(new Message(strMessage)), strMessage);
            }
        }

        // A symbol file of two records, as SaveAs writes them (each ended by an empty line),
        // loads both symbols.
        [Fact]
        public void BothSymbolsOfATwoRecordSymbolFileAreLoaded()
        {
            string root = NewRoot();
            string strFile = Path.Combine(root, "Config", "Draft", "Iso", "symbols.asc");
            string strRecord = "LANGUAGE CHN;DRAFT_VERSION 1;REV 0;NEW_SKEY {0};OLD_SKEY {0};MIRROW 0;MIRROR_TYPE NONE;TYPE 6;" +
                "SKEY_SPINDLE NONE;HEIGHT_TAP1 0;HEIGHT_TAP2 0;BREAK_OUTDIST 0;SCALE_FACTOR 1;DESCRIPTION 阀门;Valve\r\n" +
                "SYMBOL_SHEET VALVES\r\n_START=0,0,0\r\n_END=20,0,0\r\n_SPINDLE=10,0,0\r\n_BORDER1=0,-5,0,0,5,0,20,-5,0,20,5,0,0,-5,0,0, 0 ,0\r\n\r\n";
            File.WriteAllText(strFile, string.Format(strRecord, "VVFL") + string.Format(strRecord, "VVWL"));
            try
            {
                SymbolManager read = new SymbolManager();
                read.LoadSymbolsASC(strFile);
                Assert.NotNull(read.FindSymbol("VVFL"));
                Assert.NotNull(read.FindSymbol("VVWL"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        // A plan spec whose equipment is dimensioned by its nozzles shows the nozzle option
        // chosen on its page.
        [Fact]
        public void APlanSpecDimensioningEquipmentByNozzlesShowsTheNozzleOption()
        {
            DraftSpec spec = new DraftSpec();
            spec.PlanContent = new PlanContent();
            spec.PlanContent.DrawingEquip.PlanDimensionType = PlanDimensionType.eDimenNozzle;
            using (PlanContentForm2 page = new PlanContentForm2())
            {
                page.Spec = spec;
                page.UpdatePage();
                Assert.True(Field<RadioButton>(page, "m_rBtnDimenEquipNozzle").Checked);
                Assert.False(Field<RadioButton>(page, "m_rBtnEquipDimenCenterPos").Checked);
            }
        }

        // MdfPlane sent with the path of a plan rule file: the plan rule form opens on that file,
        // in its folder.
        [Fact]
        public void ThePlanSpecFormOpensOnThePlanRuleFileItIsSent()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            string strDir = Path.Combine(root, "Plans");
            Directory.CreateDirectory(strDir);
            File.WriteAllText(Path.Combine(strDir, "a.xml"), "<DraftSpec/>");
            File.WriteAllText(Path.Combine(strDir, "b.xml"), "<DraftSpec/>");
            Application.Instance().PelretecPath = root;
            try
            {
                new Message("Draft.Modify.PlanSpec").AddParam(Path.Combine(strDir, "b.xml")).Invoke();
                ModifyPlanSpecForm form = StaticField<ModifyPlanSpecForm>("ms_formModifyPlanSpec");
                form.Hide();
                Assert.Equal(strDir + "\\", form.CurrentDirectory);
                Assert.Equal("b.xml", form.SelectedFile);
            }
            finally
            {
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }

        // A symbol library saved to a place that cannot be written, here a path that is a
        // folder, reports the failed write to its caller.
        [Fact]
        public void ASymbolLibrarySavedWhereItCannotBeWrittenReportsTheFailure()
        {
            string root = NewRoot();
            string strFile = Path.Combine(root, "Config", "Draft", "Iso", "symbols.asc");
            File.WriteAllText(strFile, "LANGUAGE CHN;DRAFT_VERSION 1;REV 0;NEW_SKEY VVFL;OLD_SKEY VVFL;MIRROW 0;MIRROR_TYPE NONE;TYPE 6;" +
                "SKEY_SPINDLE NONE;HEIGHT_TAP1 0;HEIGHT_TAP2 0;BREAK_OUTDIST 0;SCALE_FACTOR 1;DESCRIPTION 阀门;Valve\r\n" +
                "SYMBOL_SHEET VALVES\r\n_START=0,0,0\r\n_END=20,0,0\r\n_SPINDLE=10,0,0\r\n\r\n");
            try
            {
                SymbolManager manager = new SymbolManager();
                manager.LoadSymbolsASC(strFile);
                Assert.Throws<UnauthorizedAccessException>(() => manager.SaveAs(Path.Combine(root, "Config", "Draft", "Iso")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
