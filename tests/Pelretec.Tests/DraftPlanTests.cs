using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.Draft.Transaction.Plan;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using CadHost = Autodesk.AutoCAD.Host.Host;
using CadApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using CadDatabase = Autodesk.AutoCAD.DatabaseServices.Database;
using CadTransaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
using CadBlockTable = Autodesk.AutoCAD.DatabaseServices.BlockTable;
using CadBlockTableRecord = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
using CadOpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using CadObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using CadEntity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// Drafting (021): the plan drawing of a zone, made through the draft handler into the host's
    /// drawing with the default plan rules that ship.
    /// </summary>
    [Collection("Application")]
    public class DraftPlanTests
    {
        /// <summary>The names of the design nodes whose data the entities of the drawing carry.</summary>
        static List<string> DrawnNodes(string strApplication)
        {
            List<string> list = new List<string>();
            CadDatabase db = CadApplication.DocumentManager.MdiActiveDocument.Database;
            using (CadTransaction tr = db.TransactionManager.StartTransaction())
            {
                CadBlockTable bt = (CadBlockTable)tr.GetObject(db.BlockTableId, CadOpenMode.ForRead);
                CadBlockTableRecord ms = (CadBlockTableRecord)tr.GetObject(bt[CadBlockTableRecord.ModelSpace], CadOpenMode.ForRead);
                foreach (CadObjectId id in ms)
                {
                    CadEntity entity = (CadEntity)tr.GetObject(id, CadOpenMode.ForRead);
                    Autodesk.AutoCAD.DatabaseServices.ResultBuffer rb = entity.IsErased ? null : entity.GetXDataForApplication(strApplication);
                    if (rb != null)
                        list.AddRange(rb.AsArray().Where(tv => tv.TypeCode == 1000).Select(tv => (string)tv.Value));
                }
            }
            return list;
        }

        /// <summary>
        /// Puts the native stand-ins beside the plug-in's shadow copy and joins the drafting
        /// module's stand-in, as the host does when it starts; gives the plug-in's own folder.
        /// </summary>
        private static string JoinDraftProfile()
        {
            string from = Path.GetDirectoryName(new Uri(typeof(DraftTransHandler).Assembly.CodeBase).LocalPath);
            string to = Path.GetDirectoryName(typeof(DraftTransHandler).Assembly.Location);
            foreach (string so in Directory.GetFiles(from, "*.so"))
                if (!File.Exists(Path.Combine(to, Path.GetFileName(so))))
                    File.Copy(so, Path.Combine(to, Path.GetFileName(so)));
            Assert.True(Autodesk.AutoCAD.Host.DraftProfileEntryPoints.Register());
            return from;
        }

        // AutoPlane (its handler, behind the licence check) reads the default plan rules that ship
        // in run/config, shows the zone in the graphic space, has the drafting module make its
        // profile and lays the view out: the pipe's entities are in the host's drawing as the
        // plan's.
        [Fact]
        public void AnAutoPlanOfAZoneThroughTheHandlerPutsItsPipesEntitiesInTheHostsDrawing()
        {
            Branch branch = DraftIsoTests.CreateBranch();
            Zone zone = (Zone)branch.Owner.Owner;
            Project project = branch.GetModule().Owner;
            string from = JoinDraftProfile();
            string strRun = from;
            while (!File.Exists(Path.Combine(strRun, "run", "config", "DraftConfig.xml")))
                strRun = Path.GetDirectoryName(strRun);
            FieldInfo config = typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            // the drawing's entities name their nodes by the open project
            Dictionary<string, Project> projects = (Dictionary<string, Project>)typeof(Application).GetField("m_ProjectDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Application.Instance());
            string strProject = project.Name + "-" + project.Type;
            string strOldRoot = Application.Instance().PelretecPath;
            try
            {
                projects[strProject] = project;
                Application.Instance().PelretecPath = Path.Combine(strRun, "run");
                config.SetValue(null, null);
                if (Application.DocumentManager.CurrentDocument == null)
                    Application.DocumentManager.CreateModelDocument();
                typeof(DraftTransHandler).GetMethod("AutoDrawPlan", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new DraftTransHandler(), new object[] { new Message(PelretecEnum.NodeTreeRightFunction, (PelretecEnum)13007)
                        .AddParam(Application.DocumentManager.CurrentDocument.GraphicSpace).AddParam(zone) });
            }
            finally
            {
                projects.Remove(strProject);
                Application.Instance().PelretecPath = strOldRoot;
                config.SetValue(null, null);
            }

            List<string> drawn = DrawnNodes("PELRETEC_Draft");
            Assert.Contains(drawn, s => s.Contains(branch.SubObjects[0].Id.ToString()));
        }

        // AutoReport (its handler, behind the licence check) with the default report rules that
        // ship in run/config, sent to a folder of the test's: it types Report_, the host runs it,
        // and the material list table, filled from its template through its transform, is
        // written to an Excel XML file with a row for each of the branch's components.
        [Fact]
        public void AnAutoReportOfABranchThroughTheHandlerWritesItsComponentsToAnExcelFile()
        {
            Branch branch = DraftIsoTests.CreateBranch();
            CadHost.LoadCommands(typeof(DraftTransHandler).Assembly);
            string strRun = Path.GetDirectoryName(new Uri(typeof(DraftTransHandler).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(strRun, "run", "config", "DraftConfig.xml")))
                strRun = Path.GetDirectoryName(strRun);
            FieldInfo config = typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            string strOldRoot = Application.Instance().PelretecPath;
            string strFolder = Path.Combine(Path.GetTempPath(), "pelretec-autoreport-" + Path.GetRandomFileName());
            try
            {
                Application.Instance().PelretecPath = Path.Combine(strRun, "run");
                config.SetValue(null, null);
                if (Application.DocumentManager.CurrentDocument == null)
                    Application.DocumentManager.CreateModelDocument();
                ReportsConfig rules = ReportsConfig.LoadFrom(DraftConfig.Instance.DefaultReportSpecPath);
                rules.TableSaveDirectory = strFolder;
                typeof(DraftTransHandler).GetMethod("AutoReport", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new DraftTransHandler(), new object[] { new Message("DRAFT.AutoReport").AddParam(new List<NodeObject> { branch }).AddParam(rules) });
                Assert.Equal("\x1b\x1b", CadHost.NextLine());
                string strTyped = CadHost.NextLine();
                Assert.Equal("Report_", strTyped);
                Assert.True(CadHost.RunCommand(strTyped));

                string strFile = Assert.Single(Directory.GetFiles(strFolder));
                Pelretec.Excel.Table table = Pelretec.Excel.ExcelXmlDocument.PraseExcel(strFile).Worksheets[0].Table;
                List<string> types = new List<string>();
                for (ulong i = 2; i <= (ulong)table.Rows.Count; i++)
                    types.Add(table[i, 1].Value);
                Assert.Contains("VALV", types);
                Assert.Contains("ELBO", types);
            }
            finally
            {
                Application.Instance().PelretecPath = strOldRoot;
                config.SetValue(null, null);
                if (Directory.Exists(strFolder))
                    Directory.Delete(strFolder, true);
            }
        }

        // A plan's pipe elevation label signs the top or bottom value it shows: with bore 200, a
        // pipe whose centre is 50 below the datum has its top at +50, one 50 above its bottom at -50.
        [Fact]
        public void APipeElevationLabelSignsTheTopOrBottomValueItShows()
        {
            PlanElevation elevation = new PlanContent().Elevation;

            Assert.Equal("EL+50TOP", elevation.GetElevationText(-50, 200, PlanElevationTypes.eTop));
            Assert.Equal("EL-50BOP", elevation.GetElevationText(50, 200, PlanElevationTypes.eBottom));
        }

        /// <summary>A project whose name makes its nodes' full names longer than 64 characters.</summary>
        private class LongNamedProject : MemoryProject
        {
            public override string Name
            {
                get { return "ETHYLENE-PLANT-REVAMP-UTILITIES-AND-OFFSITES"; }
            }
        }

        // A profile made through the plan API finds the node of a drawn entity whose full name
        // (project type, project name, module, id) is longer than 64 characters.
        [Fact]
        public void AProfileFindsTheNodeOfAnEntityWhoseFullNameIsLongerThan64Characters()
        {
            LongNamedProject project = new LongNamedProject();
            PelretecAccessor accessor = new PelretecAccessor();
            World world = new World();
            world.Accessor = accessor;
            project.Add(new Module(project, Module.DesignModule, world, accessor));
            Pipe pipe = new Pipe();
            pipe.Id = new ObjectId("=3/1");
            world.AddSub(pipe);
            accessor.HashCache[pipe.Id] = pipe;
            Assert.True(pipe.GetFullName().Length > 64);
            JoinDraftProfile();
            Dictionary<string, Project> projects = (Dictionary<string, Project>)typeof(Application).GetField("m_ProjectDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Application.Instance());
            string strProject = project.Name + "-" + project.Type;
            if (Application.DocumentManager.CurrentDocument == null)
                Application.DocumentManager.CreateModelDocument();
            IGraphicSpace space = Application.DocumentManager.CurrentDocument.GraphicSpace;
            GraphicParam param = new GraphicParam();
            param.Id = param.XData = pipe.GetFullName();
            space.Show(new GrLine(new GmLine(new GePoint3d(0, 0, 0), new GePoint3d(1000, 0, 0))), param);
            try
            {
                projects[strProject] = project;
                Dictionary<object, PlanObject> map;
                PlanManager.PLANAPI.apiCreateProfile(true);
                PlanManager.PLANAPI.GetProfileEntitys(new List<long>(), out map);

                Assert.True(map.ContainsKey(pipe));
            }
            finally
            {
                projects.Remove(strProject);
                space.Erase(param.Id);
            }
        }
    }
}
