using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PipeTransaction;
using Pelretec.SpecTransaction.ImportGEDI;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// NewPipeComponent (message E_DESIGN/E_PIPECOMP_NEW) on a branch whose spec the catalogue's
    /// import made. Its handler carries the licence feature A3DModeling, which MessageCenter
    /// checks: the test calls the handler behind that check. The project is made as in
    /// CatalogueDesignTests. Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class PipeComponentTests
    {
        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo ms_types = typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static);

        private static T Field<T>(object obj, string strName)
        {
            for (Type type = obj.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(obj);
            }
        }

        private static string MakeProject([System.Runtime.CompilerServices.CallerFilePath] string strSource = null)
        {
            return (string)typeof(HvacDuctTests).GetMethod("MakeProject", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { strSource });
        }

        private static GmPPoint Port(GePoint3d location, GeDirection3d direction)
        {
            GmPPoint port = new GmPPoint();
            port.Axis = new GeAxis3d(location, direction);
            port.Bore = 100;
            return port;
        }

        [Fact]
        public void NewPipeComponentOffersTheImportedSpecsValvesAndMakesOneUnderTheBranch()
        {
            string oldRoot = Application.Instance().PelretecPath;
            object oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            string root = MakeProject();
            Application.Instance().PelretecPath = root;
            ms_prjManager.SetValue(Application.Instance(), null);
            ms_classRelation.SetValue(null, null);
            ms_types.SetValue(null, null);
            Timer timer = new Timer();
            try
            {
                LoginInfo info = new LoginInfo();
                info.ProjectName = "SAM";
                info.ProjectType = ProjectType.ePelretecType;
                info.UserName = "SYSTEM";
                info.Password = "XXXXXX";
                Project prj = Application.Instance().OpenProject(info);
                string strMsg;
                Assert.True(prj.Login(info, out strMsg), strMsg);
                Module cata = prj.OpenModule(Module.CataModule);

                // spec A1 of globe valves of bores 50 and 100, imported from Excel with the shipped configuration;
                // the template's valve leaves at its point 2, 150 along -Y
                CatalogueImportTests.SaveTemplate(cata);
                GTPortSet ptse = (GTPortSet)cata.Accessor.GetFromFullName("/EXAMPLE-GLOBE-PENE-PT");
                GTAxialPPoint leave = new GTAxialPPoint();
                leave.Number = 2;
                leave.Pbore = "PARAM 1";
                leave.Paxis = "-Y";
                leave.Pdistance = "150";
                leave.Pwidth = "0";
                leave.Pheight = "0";
                ptse.AddSub(leave);
                ITransaction tran = cata.Accessor.BeginTransaction();
                cata.Accessor.Save(leave);
                tran.Commit();
                string strExcel = Path.Combine(root, "valves.xlsx");
                CatalogueImportTests.WriteXlsx(strExcel, CatalogueImportTests.VALVES);
                ExcelReader reader = new ExcelReader();
                Assert.True(reader.Read(strExcel));
                new PDMSTransformService(GEDIConfig.Load(Path.Combine(root, "config", "ImportConfig.xml")).Types[0]).TransToPdms(reader.Datas);
                Spec spec = (Spec)cata.Accessor.GetFromFullName("/A1");

                // a branch of bore 100 in spec A1, head at the origin facing +X, tail 1000 along X
                Module desi = prj.OpenModule(Module.DesignModule);
                Site site = new Site();
                site.Name = "/S1";
                Zone zone = new Zone();
                site.AddSub(zone);
                Pipe pipe = (Pipe)NodeObject.CreateInstance(PdmsTypeManager.PIPE);
                pipe.Pspec = spec.Id;
                zone.AddSub(pipe);
                Branch branch = new Branch();
                branch.Pspec = spec.Id;
                pipe.AddSub(branch);
                branch.SetBranchHeadPort(Port(GePoint3d.Origin, GeDirection3d.DX));
                branch.SetBranchTailPort(Port(new GePoint3d(1000, 0, 0), GeDirection3d.DX.Reversed()));
                desi.Root.AddSub(site);
                tran = desi.Accessor.BeginTransaction();
                desi.Accessor.Save(site);
                tran.Commit();
                Application.Instance().ActiveObject = branch;

                string shown = "";
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // the messages the job shows, and any other modal dialog (by its type)
                    foreach (Form dlg in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f.Modal || f.GetType().Name == "MessageBoxForm")).ToList())
                    {
                        FieldInfo text = dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown += (text != null ? text.GetValue(dlg) : dlg.GetType().Name) + ";";
                        dlg.Close();
                    }
                };
                timer.Start();
                typeof(PipeComponentForm).Assembly.GetType("Pelretec.PipeTransaction.PipeMessageHandler")
                    .GetMethod("CreatePipeComponent", BindingFlags.Public | BindingFlags.Static)
                    .Invoke(null, new object[] { new Pelretec.Msg.Message(PelretecEnum.E_DESIGN, PelretecEnum.E_PIPECOMP_NEW).AddParam(branch) });
                PipeComponentForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>(), f => f.Visible);
                Assert.Equal("A1", form.selectSpecControl.m_specListBox.Text);
                ListBox types = Field<ListBox>(form, "m_typeListBox");
                Assert.Equal(new[] { "VALV", PdmsTypeManager.ASSEMBLIES }, types.Items.Cast<ComboBoxItem>().Select(i => (string)i.Tag));
                types.SelectedIndex = 0;
                Field<Button>(form, "m_btnCreate").PerformClick();
                // the catalogue has no connection compatibility table and the spec no tube: the
                // valve is put 100 along the head's axis, gets no leaving tube, and the user is told both
                Assert.Equal("端面类型不匹配，默认向后移动100mm;等级 A1 中没有公称直径为 100mm 的合适的直管!;", shown);

                PipeComponent valve = Assert.IsType<PipeComponent>(Assert.Single(branch.SubObjects));
                Spco spco = (Spco)cata.Accessor.Get(valve.Spref);
                Assert.Equal("/A1-GLOBE-100", cata.Accessor.Get(spco.Catref).Name);
                Assert.Equal("VALV", valve.Type);
                Assert.True(valve.GetArrivePoint().Axis.Location.IsEqualTo(new GePoint3d(100, 0, 0), 1e-9), "arrives at " + valve.GetArrivePoint().Axis.Location);
                Assert.Equal(valve.Id, Assert.Single(desi.Accessor.CreateCriteria(typeof(PipeComponent)).List<PipeComponent>()).Id);
            }
            finally
            {
                timer.Dispose();
                foreach (Form form in System.Windows.Forms.Application.OpenForms.OfType<PipeComponentForm>().ToList())
                {
                    form.Dispose();
                }
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
                Application.Instance().PelretecPath = oldRoot;
                ms_prjManager.SetValue(Application.Instance(), oldPrjManager);
                ms_classRelation.SetValue(null, null);
                ms_types.SetValue(null, null);
                Directory.Delete(root, true);
            }
        }
    }
}
