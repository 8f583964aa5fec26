/*
 * Builds a small in-memory project with a catalogue module and a design module, and a piped branch
 * in it, then checks three drafting outputs made from that branch: an isometric drawn into the
 * host's model space, a material list, and a report file. CreateBranch is shared with the plan
 * tests. It uses Put to give every node an id, attach it to its owner and enter it in that
 * module's accessor cache, so that references held as ids, such as Spref, Catref, Ptref, Pspec and
 * Hstube, resolve. The iso test points the application root at the shipped run folder and clears
 * the cached DraftConfig before and after the run, so each load reads the folder then in force.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using System.Reflection;
using Pelretec.Draft.Report.Tables;
using Pelretec.Draft.Report;
using CadHost = Autodesk.AutoCAD.Host.Host;
using CadApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using CadDatabase = Autodesk.AutoCAD.DatabaseServices.Database;
using CadTransaction = Autodesk.AutoCAD.DatabaseServices.Transaction;
using CadBlockTable = Autodesk.AutoCAD.DatabaseServices.BlockTable;
using CadBlockTableRecord = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
using CadOpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using CadObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using CadEntity = Autodesk.AutoCAD.DatabaseServices.Entity;
using CadDimension = Autodesk.AutoCAD.DatabaseServices.Dimension;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// Drafting (021): the isometric drawing of a branch, made through the draft handler into the
    /// host's drawing, and the material report of a branch's components.
    /// </summary>
    [Collection("Application")]
    public class DraftIsoTests
    {
        /// <summary>A project over modules the test keeps in memory.</summary>
        internal class MemoryProject : Project
        {
            /// <summary>
            /// Modules are looked up by their Name, so each module added must have a name not
            /// already present.
            /// </summary>
            public void Add(Module module) { m_ModuleDictionary.Add(module.Name, module); }
            /// <summary>
            /// Returns null for a name never added, because TryGetValue leaves the out value at its
            /// default.
            /// </summary>
            public override Module OpenModule(string strModule)
            {
                Module module;
                m_ModuleDictionary.TryGetValue(strModule, out module);
                return module;
            }
            /// <summary>
            /// Skips login entirely, so the project opens with no credentials.
            /// </summary>
            protected override void Login(LoginInfo info) { }
            public override string Name { get { return "TEST"; } }
            public override ProjectType Type { get { return ProjectType.ePelretecType; } }
        }

        /// <summary>
        /// Every port gets bore 100 and zero width and height, so only the number, axis and
        /// distance differ between the catalogue components.
        /// </summary>
        static GTAxialPPoint Port(int number, string axis, string distance)
        {
            GTAxialPPoint p = new GTAxialPPoint();
            p.Number = number;
            p.Paxis = axis;
            p.Pdistance = distance;
            p.Pbore = "100";
            p.Pwidth = "0";
            p.Pheight = "0";
            p.Pconnect = "'BWD'";
            return p;
        }

        /// <summary>
        /// This counter is static, so ids keep increasing across every call and every test in the
        /// process. The first node made gets =db/101, and no two nodes share an id.
        /// </summary>
        static int s_nId = 100;
        static T Put<T>(PelretecAccessor accessor, NodeObject owner, T node, int db) where T : NodeObject
        {
            // The db argument is the id's prefix: the catalogue's nodes use 2 and the design's
            // nodes use 3.
            node.Id = new ObjectId("=" + db + "/" + (++s_nId));
            // A null owner leaves the node detached but still cached.
            if (owner != null)
                owner.AddSub(node);
            // Without this entry the accessor could not resolve references held as ids, such as a
            // component's Spref or a Spco's Catref.
            accessor.HashCache[node.Id] = node;
            return node;
        }

        /// <summary>A branch from (0,0,0) along X: a valve at 1000, an elbow at 2000 turning to
        /// +Y, ending at (2000,1000,0); its components' ports come from the catalogue.</summary>
        internal static Branch CreateBranch()
        {
            MemoryProject project = new MemoryProject();
            PelretecAccessor cataAccessor = new PelretecAccessor();
            CATAWorld cataWorld = new CATAWorld(cataAccessor);
            Module cata = new Module(project, Module.CataModule, cataWorld, cataAccessor);
            project.Add(cata);

            // The catalogue nodes hang off the catalogue world, and only the Spcos are placed
            // under the Spec.
            Spec spec = Put(cataAccessor, cataWorld, new Spec(), 2);
            // The valve's ports are 100 back along -X and 100 along X, and the elbow's are 150
            // along -X and 150 along Y. The tube has zero-distance ports along Z.
            Spco valvSpco = NewSpco(cataAccessor, cataWorld, spec, "VALV", Port(1, "-X", "100"), Port(2, "X", "100"));
            Spco elboSpco = NewSpco(cataAccessor, cataWorld, spec, "ELBO", Port(1, "-X", "150"), Port(2, "Y", "150"));
            Spco tubeSpco = NewSpco(cataAccessor, cataWorld, spec, "TUBE", Port(1, "-Z", "0"), Port(2, "Z", "0"));

            PelretecAccessor accessor = new PelretecAccessor();
            World world = new World();
            world.Accessor = accessor;
            Module design = new Module(project, Module.DesignModule, world, accessor);
            project.Add(design);
            Site site = Put(accessor, world, new Site(), 3);
            Zone zone = Put(accessor, site, new Zone(), 3);
            Pipe pipe = Put(accessor, zone, new Pipe(), 3);
            pipe.Name = "/P1";
            Branch branch = Put(accessor, pipe, new Branch(), 3);
            branch.Name = "/P1/B1";
            // The branch names its specification and its tube by id, so the Put calls above must
            // have cached them first.
            branch.Pspec = spec.Id;
            branch.Hstube = tubeSpco.Id;
            // The head faces -X at the origin and the tail faces +Y at (2000,1000,0), which
            // brackets the two components between them.
            branch.SetBranchHeadPort(NewPort(new GePoint3d(0, 0, 0), GeDirection3d.DX.Reversed()));
            branch.SetBranchTailPort(NewPort(new GePoint3d(2000, 1000, 0), GeDirection3d.DY));
            // Each component's leaving tube is the same tube Spco as the branch's head tube.
            NewComponent(accessor, branch, "VALV", valvSpco, new GePoint3d(1000, 0, 0)).Lstube = tubeSpco.Id;
            NewComponent(accessor, branch, "ELBO", elboSpco, new GePoint3d(2000, 0, 0)).Lstube = tubeSpco.Id;
            return branch;
        }

        static GmPPoint NewPort(GePoint3d location, GeDirection3d direction)
        {
            GmPPoint port = new GmPPoint();
            port.Axis = new GeAxis3d(location, direction);
            port.Bore = 100;
            return port;
        }

        static Spco NewSpco(PelretecAccessor accessor, CATAWorld world, Spec spec, string strType, params GTAxialPPoint[] ports)
        {
            GTPortSet ptse = Put(accessor, world, new GTPortSet(), 2);
            // Port number 0 at distance 0 is added ahead of the given ports. The given ones are
            // numbered 1 and 2, which are the numbers NewComponent sets as Arrive and Leave.
            ptse.AddSub(Port(0, "X", "0"));
            foreach (GTAxialPPoint p in ports)
                ptse.AddSub(p);
            Component scom = Put(accessor, world, new Component(), 2);
            scom.Type = strType;
            scom.GType = strType;
            scom.Ptref = ptse.Id;
            DetailText text = Put(accessor, world, new DetailText(), 2);
            text.Skey = strType;
            Spco spco = Put(accessor, spec, new Spco(), 2);
            spco.Type = "SPCO";
            // This gives the code the material tests look for, for example /VALV100 for type VALV.
            spco.Name = "/" + strType + "100";
            spco.Catref = scom.Id;
            spco.Detref = text.Id;
            return spco;
        }

        static PipeComponent NewComponent(PelretecAccessor accessor, Branch branch, string strType, Spco spco, GePoint3d pos)
        {
            // Sets the component's type, the Spco it is made from, its arrive and leave port
            // numbers (1 and 2) and its position.
            PipeComponent comp = Put(accessor, branch, new PipeComponent(), 3);
            comp.Type = strType;
            comp.Spref = spco.Id;
            comp.Arrive = 1;
            comp.Leave = 2;
            comp.Pos = pos;
            return comp;
        }

        /// <summary>The entities of the active drawing's model space.</summary>
        static List<CadEntity> ModelSpace()
        {
            // Collects every model space entity of the active document, read-only, in a
            // transaction that is disposed before the list is returned.
            List<CadEntity> list = new List<CadEntity>();
            CadDatabase db = CadApplication.DocumentManager.MdiActiveDocument.Database;
            using (CadTransaction tr = db.TransactionManager.StartTransaction())
            {
                CadBlockTable bt = (CadBlockTable)tr.GetObject(db.BlockTableId, CadOpenMode.ForRead);
                CadBlockTableRecord ms = (CadBlockTableRecord)tr.GetObject(bt[CadBlockTableRecord.ModelSpace], CadOpenMode.ForRead);
                foreach (CadObjectId id in ms)
                    list.Add((CadEntity)tr.GetObject(id, CadOpenMode.ForRead));
            }
            return list;
        }

        // AutoIso (its handler, behind the licence check) reads the default iso spec that ships in
        // run/config, opens a paper document and types Iso_ in it; the host runs it, and the
        // drawing gets the branch's components and dimensions.
        [Fact]
        public void AnAutoIsoOfABranchThroughTheHandlerPutsItsComponentsAndDimensionTextsInTheHostsDrawing()
        {
            Branch branch = CreateBranch();
            // Loads the plug-in's commands so that RunCommand below can find the command the
            // handler types.
            CadHost.LoadCommands(typeof(DraftTransHandler).Assembly);
            // the test runner runs a shadow copy of the plug-in: the native stand-ins go beside it
            string from = Path.GetDirectoryName(new Uri(typeof(DraftTransHandler).Assembly.CodeBase).LocalPath);
            string to = Path.GetDirectoryName(typeof(DraftTransHandler).Assembly.Location);
            // Copies the *.so files from the assembly's CodeBase folder into the folder it
            // actually runs from, skipping any file already there.
            foreach (string so in Directory.GetFiles(from, "*.so"))
                if (!File.Exists(Path.Combine(to, Path.GetFileName(so))))
                    File.Copy(so, Path.Combine(to, Path.GetFileName(so)));
            string strRun = from;
            // Climbs from the plug-in folder until it finds run/config/DraftConfig.xml. If no
            // ancestor has it, GetDirectoryName reaches null and Path.Combine throws.
            while (!File.Exists(Path.Combine(strRun, "run", "config", "DraftConfig.xml")))
                strRun = Path.GetDirectoryName(strRun);
            FieldInfo config = typeof(DraftConfig).GetField("ms_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            string strOldRoot = Application.Instance().PelretecPath;
            try
            {
                Application.Instance().PelretecPath = Path.Combine(strRun, "run");
                // Clearing the cached instance makes DraftConfig load again from the new root. The
                // finally block clears it again, so later tests reload from the restored root.
                config.SetValue(null, null);
                // AutoDrawIso is not public, so it is called by reflection with a message that
                // carries the branch, as the tree's right-click function would.
                typeof(DraftTransHandler).GetMethod("AutoDrawIso", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new DraftTransHandler(), new object[] { new Message(PelretecEnum.NodeTreeRightFunction, PelretecEnum.AutoIso).AddParam(branch) });
                // The handler types two lines into the host: the fixed first line asserted here,
                // then the command to run.
                Assert.Equal("\x1b\x1b", CadHost.NextLine());
                string strTyped = CadHost.NextLine();
                Assert.Equal("Iso_", strTyped);
                Assert.True(CadHost.RunCommand(strTyped));
            }
            finally
            {
                Application.Instance().PelretecPath = strOldRoot;
                config.SetValue(null, null);
            }

            // Entities are read after the command has run, so they reflect the drawing it
            // produced.
            List<CadEntity> entities = ModelSpace();
            List<string> dims = entities.OfType<CadDimension>().Select(d => d.DimensionText).ToList();
            // 900 fits the valve at 1000 less its first port's distance of 100, and 2000 fits the
            // elbow's X position.
            Assert.Contains("900", dims);
            Assert.Contains("2000", dims);
            Assert.True(entities.OfType<Autodesk.AutoCAD.DatabaseServices.Polyline>().Count() >= 2);
        }

        // The material list the iso's table and the reports are made from: one item a component
        // and one for the tube, by their specification component's code.
        [Fact]
        public void TheMaterialListOfABranchListsItsComponentsAndItsTube()
        {
            DraftModel model = new DraftModel();
            // The draft model is built from the branch, and the material list is made from that
            // model rather than from the branch itself.
            model.CreateFrom(CreateBranch(), true);

            MaterialList list = new PipeMaterialListService(new MaterialSpec()).Create(model);

            // The check searches the serialised XML for substrings, so the leading slash in each
            // Spco name does not matter.
            string xml = list.ToXml().OuterXml;
            Assert.Contains("VALV100", xml);
            Assert.Contains("ELBO100", xml);
            Assert.Contains("TUBE100", xml);
        }

        // A new report (NewReport's form) of a branch: one row a component of the format's types,
        // the columns its expressions over the component, written as the format's XML data.
        [Fact]
        public void ANewReportOfABranchListsItsComponentsOneRowEach()
        {
            Branch branch = CreateBranch();
            ReportFormat format = new ReportFormat();
            format.Name = "MaterialList";
            format.ItemName = "Item";
            format.IsUserSeq = true;
            // Only components whose type is in this list get a row, so both the valve and the
            // elbow qualify.
            format.Types.AddRange(new[] { "VALV", "ELBO" });
            ReportColumn type = new ReportColumn();
            type.Name = "TYPE";
            type.Express = "TYPE";
            // Sorting ascending puts ELBO before VALV, even though the valve comes first along the
            // branch.
            type.Sort = SortType.Ascending;
            format.Columns.Add(type);
            ReportConfig config = new ReportConfig();
            config.ReportFormats.Add(format);
            // A random folder under the temp path keeps separate runs from writing into one
            // another's report folder.
            config.RealFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pelretec-report-" + System.IO.Path.GetRandomFileName());

            string strFile = ReportForm.CreateReport(config, format, new NodeObject[] { branch });

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(strFile);
            Assert.Equal("MaterialList", doc.DocumentElement.Name);
            Assert.Equal(new[] { "ELBO", "VALV" }, doc.DocumentElement.SelectNodes("Item/TYPE").Cast<System.Xml.XmlNode>().Select(n => n.InnerText));
            // The Sequ values follow the sorted order, 1 for ELBO and 2 for VALV.
            Assert.Equal(new[] { "1", "2" }, doc.DocumentElement.SelectNodes("Item/Sequ").Cast<System.Xml.XmlNode>().Select(n => n.InnerText));
            System.IO.Directory.Delete(config.RealFolder, true);
        }
    }
}
