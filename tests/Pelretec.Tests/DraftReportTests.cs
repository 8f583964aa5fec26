using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Pelretec.Design.Pipe;
using Pelretec.Draft.DraftModifySpec;
using Pelretec.Draft.Report;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.FrameWork;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Tests
{
    /// <summary>
    /// NewReport and TableScheme through their handlers (021, behind the licence check), over a
    /// copy of the run layout's config: what is set in NewReport's dialogs is written to the
    /// report rule files and the draft config and read back when they open again; TableScheme
    /// writes the material file of the selection.
    /// </summary>
    [Collection("Application")]
    public class DraftReportTests
    {
        private static T Field<T>(object obj, string strName)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, strName);
        }

        /// <summary>A root with a copy of the run layout's config (and its Config link), made
        /// the application's root; the draft config is read again from it.</summary>
        private static string CopyRoot()
        {
            string strRun = Path.GetDirectoryName(new Uri(typeof(DraftTransHandler).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(strRun, "run", "config", "DraftConfig.xml")))
                strRun = Path.GetDirectoryName(strRun);
            string root = Path.Combine(Path.GetTempPath(), "DraftReport" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(root);
            System.Diagnostics.Process.Start("cp", "-a " + Path.Combine(strRun, "run", "config") + " " + root).WaitForExit();
            System.Diagnostics.Process.Start("ln", "-s config " + Path.Combine(root, "Config")).WaitForExit();
            Application.Instance().PelretecPath = root;
            typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return root;
        }

        private static T Open<T>() where T : Form
        {
            return System.Windows.Forms.Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        /// <summary>Runs the call while a timer takes the steps in turn, each on the dialogs then
        /// open (a step returns false to wait); the timer ticks until the call returns.</summary>
        private static void Drive(Action call, params Func<bool>[] steps)
        {
            int nStep = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            int nTicks = 0;
            timer.Tick += delegate
            {
                if (nStep < steps.Length && steps[nStep]())
                    nStep++;
                // a dialog no step answers (an error box) is closed after 30 s, the test fails
                else if (++nTicks > 300 && System.Windows.Forms.Application.OpenForms.Count > 0)
                    System.Windows.Forms.Application.OpenForms[System.Windows.Forms.Application.OpenForms.Count - 1].Close();
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            Assert.Equal(steps.Length, nStep);
        }

        private static bool Click(IButtonControl button)
        {
            return Click(button.PerformClick);
        }

        private static bool Click(Action action)
        {
            action();
            return true;
        }

        /// <summary>Presses the button after the tick returns, for buttons that open a dialog.</summary>
        private static bool Press(Form form, string strButton)
        {
            Button button = Field<Button>(form, strButton);
            form.BeginInvoke((Action)button.PerformClick);
            return true;
        }

        // NewReport: its window's rules button opens the rule files; a new rule file is made from
        // the template, set as default and edited: a column added to its table and confirmed is
        // written to the file, with the table's Excel template; opened again, the window reads
        // the new default and its editor shows the column.
        [Fact]
        public void ANewReportRuleFileWithAColumnSetInItsDialogsIsWrittenAndReadBack()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = CopyRoot();
            MethodInfo newReport = typeof(ReportHandler).GetMethod("NewReport", BindingFlags.NonPublic | BindingFlags.Instance);
            ReportHandler handler = new ReportHandler();
            try
            {
                newReport.Invoke(handler, null);
                ReportForm form = Field<ReportForm>(handler, "m_ReportForm");
                Assert.True(form.Visible);
                Drive(() => Field<Button>(form, "button_Rules").PerformClick(),
                    () => Open<ModifyNewReportSpecForm>() != null && Press(Open<ModifyNewReportSpecForm>(), "Botton_NewFile"),
                    () =>
                    {
                        NewNameForm name = Open<NewNameForm>();
                        if (name == null)
                            return false;
                        name.FileName = "Pipes";
                        return Click(name.AcceptButton);
                    },
                    () => Open<ModifyNewReportSpecForm>().SelectedFile == "Pipes.xml" && Press(Open<ModifyNewReportSpecForm>(), "Botton_DefaultFile"),
                    () => Press(Open<ModifyNewReportSpecForm>(), "Botton_ModifyFile"),
                    () =>
                    {
                        // a new table, from the format list's context menu
                        ModifyReportConfigForm config = Open<ModifyReportConfigForm>();
                        if (config == null)
                            return false;
                        ListBox formats = Field<ListBox>(config, "listBox_Formats");
                        config.GetType().GetMethod("listBox_Formats_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(config, new object[] { formats, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                        config.BeginInvoke((Action)formats.ContextMenuStrip.Items[0].PerformClick);
                        return true;
                    },
                    () => Open<NameForm>() != null && Open<NameForm>().RootName == "统计表1" && Click(Open<NameForm>().AcceptButton),
                    () =>
                    {
                        ModifyReportConfigForm config = Open<ModifyReportConfigForm>();
                        if (Open<NameForm>() != null || Field<ListBox>(config, "listBox_Formats").SelectedIndex != 1)
                            return false;
                        Field<DataGridView>(config, "dataGridView_Columns").Rows.Add("Spec", "SPRE", "Ascending", true, false, false, null);
                        return Press(config, "m_btnOK");
                    },
                    () => Open<ModifyReportConfigForm>() == null && Click(Open<ModifyNewReportSpecForm>().Close));

                string strFile = Path.Combine(root, "config", "Draft", "NewReport", "Pipes.xml");
                ReportConfig written = (ReportConfig)new XmlSerializer(typeof(ReportConfig)).Deserialize(new StringReader(File.ReadAllText(strFile)));
                Assert.Equal(new[] { "MaterialList", "统计表1" }, written.ReportFormats.Select(f => f.Name));
                Assert.Equal("Spec", Assert.Single(written.ReportFormats[1].Columns).Name);
                Assert.Contains("name=\"Spec\"", File.ReadAllText(written.ReportFormats[1].RealFileName));
                form.Close();

                // opened again, over the draft config read again from its file
                typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Assert.Equal(strFile, Path.GetFullPath(DraftConfig.Instance.DefaultNewReportSpec.Replace('\\', '/')));
                newReport.Invoke(handler, null);
                form = Field<ReportForm>(handler, "m_ReportForm");
                Assert.Equal("统计表1", Field<ListBox>(form, "listBox_Formats").SelectedItem.ToString());
                string[] columns = null;
                Drive(() => Field<Button>(form, "button_Rules").PerformClick(),
                    () => Open<ModifyNewReportSpecForm>() != null && Open<ModifyNewReportSpecForm>().SelectedFile == "Pipes.xml" && Press(Open<ModifyNewReportSpecForm>(), "Botton_ModifyFile"),
                    () =>
                    {
                        ModifyReportConfigForm config = Open<ModifyReportConfigForm>();
                        if (config == null)
                            return false;
                        columns = Field<DataGridView>(config, "dataGridView_Columns").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToArray();
                        config.Close();
                        return true;
                    },
                    () => { Open<ModifyNewReportSpecForm>().Close(); return true; });
                Assert.Equal(new[] { "Spec" }, columns);
                form.Close();
            }
            finally
            {
                Application.Instance().PelretecPath = oldRoot;
                typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Directory.Delete(root, true);
            }
        }

        // TableScheme: the material file of the nodes selected in the active module, counted by
        // the default report rules' material spec, is written to the scheme folder, each selected
        // node once and the zone the two selected pipes share once.
        [Fact]
        public void TableSchemeWritesTheMaterialFileOfTwoPipesOfOneZone()
        {
            string oldRoot = Application.Instance().PelretecPath;
            Project oldProject = Application.Instance().ActiveProject;
            string root = CopyRoot();
            Branch branch = DraftIsoTests.CreateBranch();
            Project project = branch.GetModule().Owner;
            project.ActiveModule = branch.GetModule();
            Pipe pipe2 = new Pipe();
            pipe2.Id = new ObjectId("=3/9001");
            pipe2.Name = "/P2";
            branch.Owner.Owner.AddSub(pipe2);
            project.ActiveModule.SetSelectNodes(new NodeObject[] { branch.Owner, pipe2 });
            try
            {
                Application.Instance().ActiveProject = project;
                typeof(DraftTransHandler).GetMethod("CreateTableScheme", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new DraftTransHandler(), null);

                string xml = File.ReadAllText(Path.Combine(root, "config", "Draft", "Scheme", "material.xml"));
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(xml, "<MaterialZone "));
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(xml, "<MaterialPipe ").Count);
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(xml, "<MaterialBranch "));
                Assert.Contains("VALV100", xml);
                Assert.Contains("ELBO100", xml);
            }
            finally
            {
                Application.Instance().ActiveProject = oldProject;
                Application.Instance().PelretecPath = oldRoot;
                typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Directory.Delete(root, true);
            }
        }

        // The spec table by category numbers each material of a category; valves and flanges
        // of 21 materials get a heading each (and a subtype row naming the material), the 21st
        // numbered past the 20 labels.
        [Fact]
        public void TheSpecTableByCategoryListsTwentyOneMaterialsOfValvesAndFlanges()
        {
            System.Collections.Generic.List<BasalItem> items = new System.Collections.Generic.List<BasalItem>();
            foreach (string strGType in new string[] { "VALV", "FLAN" })
            {
                for (int i = 1; i <= 21; i++)
                {
                    BasalItem item = BasalItem.CreateInstance();
                    item.GType = strGType;
                    item.SType = "A";
                    item.MTexts[0] = "M" + i;
                    item.TheSpco = new Pelretec.Catalogue.CatalogueDomain.Spco();
                    item.Quantity = 1;
                    items.Add(item);
                }
            }
            Pelretec.ZennoDex.CSpecTByCategoryService table = new Pelretec.ZennoDex.CSpecTByCategoryService();
            table.MSpec = new MaterialSpec();

            string xml = table.CreateData(items).OuterXml;
            Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(xml, ">M21<").Count);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(xml, "&lt;21&gt;").Count);
        }

        // By default only the objects whose statistic flag is set are counted: a branch whose head
        // flag is set, as a new branch's is, counts its head tube (from a head facing along the
        // branch to the valve) with the tube after the valve.
        [Fact]
        public void TheMaterialWorldCountsTheHeadTubeOfABranchWhoseHeadFlagIsSet()
        {
            Branch branch = DraftIsoTests.CreateBranch();
            branch.HDirection = Pelretec.Graphics.GeometricProcessor.GeDirection3d.DX;

            MaterialNode world = new GlobalModelFactory(new MaterialSpec()).CreateWorld(branch);

            MaterialNode mbranch = world.Container[0].Container[0].Container[0].Container[0];
            MaterialSpco tube = mbranch.Container.OfType<MaterialSpco>().Single(s => s.ItemCode == "TUBE100");
            Assert.Equal(2, tube.Container.Count);
        }
    }
}
