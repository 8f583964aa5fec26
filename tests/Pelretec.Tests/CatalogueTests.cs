using System;
using System.IO;
using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.Admin;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Xunit;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;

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
        /// <summary>
        /// ROOT\Project\SAM with Admin.mdb listing one catalogue database SAMCATA (number 1),
        /// whose file holds the tables of the mappings the CATA module adds (AdminObject).
        /// </summary>
        private static string MakeCatalogueProject()
        {
            string root = Path.Combine(Path.GetTempPath(), "pelretec-" + Path.GetRandomFileName());
            string prjPath = Path.Combine(root, "Project", "SAM");
            Directory.CreateDirectory(prjPath);

            ProjectManager prjManager = new ProjectManager();
            ProjectInfo info = new ProjectInfo();
            info.Name = "SAM";
            info.Path = prjPath;
            prjManager.PrjList.Add(info);
            Assert.True(prjManager.Save(Path.Combine(root, "Project", "ProjectManager.mdb")));

            AdminObjectManager admin = new AdminObjectManager();
            User user = new User();
            user.Name = "SYSTEM";
            user.Password = "XXXXXX";
            user.IsAdmin = true;
            admin.UserList.Add(user);
            DB db = new DB();
            db.Name = "SAMCATA";
            db.Number = 1;
            db.DbType = Module.CataModule;
            admin.DbList.Add(db);
            Assert.True(admin.Save(Path.Combine(prjPath, "Admin.mdb")));

            string path = Path.Combine(prjPath, "SAMCATA.mdb");
            Configuration cfg = new Configuration().Configure(DbConfig.BuildXmlReader(path));
            Assembly pelretec = typeof(NodeObject).Assembly;
            cfg.AddResource("DomainFrame.DatabaseInfo.hbm.xml", pelretec);
            foreach (string name in pelretec.GetManifestResourceNames())
            {
                if (name.StartsWith("CatalogueDomain.") && name.EndsWith(".hbm.xml"))
                {
                    cfg.AddResource(name, pelretec);
                }
            }
            using (ISessionFactory factory = cfg.BuildSessionFactory())
            using (ISession session = factory.OpenSession())
            {
                new SchemaExport(cfg).Execute(false, true, false, session.Connection, null);
                DatabaseInfo dbInfo = new DatabaseInfo();
                dbInfo.DbNumber = 1;
                dbInfo.DbType = Module.CataModule;
                session.Save(dbInfo);
                session.Flush();
            }
            return root;
        }

        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Opens project SAM of the current ROOT and logs in as SYSTEM.
        /// </summary>
        private static Project Login(out string strMsg)
        {
            LoginInfo info = new LoginInfo();
            info.ProjectName = "SAM";
            info.ProjectType = ProjectType.ePelretecType;
            info.UserName = "SYSTEM";
            info.Password = "XXXXXX";
            Project prj = Application.Instance().OpenProject(info);
            Assert.True(prj.Login(info, out strMsg), strMsg);
            return prj;
        }

        [Fact]
        public void ACatalogueTreeSavedInTheCatalogueModuleIsReadBack()
        {
            string oldRoot = Application.Instance().PelretecPath;
            object oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            string root = MakeCatalogueProject();
            Application.Instance().PelretecPath = root;
            ms_prjManager.SetValue(Application.Instance(), null);
            string strMsg;
            try
            {
                Project prj = Login(out strMsg);
                Module module = prj.OpenModule(Module.CataModule);
                Assert.IsType<CATAWorld>(module.Root);

                CatalogueNode cata = new CatalogueNode();
                cata.Name = "CATA-1";
                Section sect = new Section();
                sect.Name = "SECT-1";
                cata.AddSub(sect);
                Category cate = new Category();
                cate.Name = "CATE-1";
                cate.Skey = "FLWN";
                sect.AddSub(cate);
                GeometrySet gmse = new GeometrySet();
                gmse.Name = "GMSE-1";
                cate.AddSub(gmse);
                GTSCylinder cyl = new GTSCylinder();
                cyl.Pdiameter = "PARAM 1";
                cyl.Pheight = "PARAM 2 * 2";
                cyl.Paxis = "-Y";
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
                module.Root.AddSub(cata);

                ITransaction tran = module.Accessor.BeginTransaction();
                module.Accessor.Save(cata);
                tran.Commit();
                cate.Gmref = gmse.Id;
                cate.Ptref = ptse.Id;
                tran = module.Accessor.BeginTransaction();
                module.Accessor.Update(cate);
                tran.Commit();
                ObjectId cylId = cyl.Id;
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);

                prj = Login(out strMsg);
                module = prj.OpenModule(Module.CataModule);
                CatalogueNode readCata = Assert.IsType<CatalogueNode>(Assert.Single(module.Root.SubObjects));
                Assert.Equal("/CATA-1", readCata.Name);
                Assert.Equal("CATA", readCata.Type);
                Category readCate = Assert.IsType<Category>(readCata.SubObjects[0].SubObjects[0]);
                Assert.Equal("CATE", readCate.Type);
                Assert.Equal("FLWN", readCate.Skey);
                Assert.Equal(2, readCate.SubObjects.Count);

                GeometrySet readGmse = Assert.IsType<GeometrySet>(module.Accessor.Get(readCate.Gmref));
                Assert.Same(readCate, readGmse.Owner);
                GTSCylinder readCyl = Assert.IsType<GTSCylinder>(readGmse.SubObjects[0]);
                Assert.Equal(cylId, readCyl.Id);
                Assert.Equal("PARAM 1", readCyl.Pdiameter);
                Assert.Equal("PARAM 2 * 2", readCyl.Pheight);
                Assert.Equal("-Y", readCyl.Paxis);
                Assert.Equal(1, readCyl.Obstruction);
                Assert.Equal(6, Convert.ToInt32(readCyl.Level[1]));
                Assert.Equal("SCYL", readCyl.Type);

                GTPortSet readPtse = Assert.IsType<GTPortSet>(module.Accessor.Get(readCate.Ptref));
                GTAxialPPoint readPt = Assert.IsType<GTAxialPPoint>(readPtse.SubObjects[0]);
                Assert.Equal(2, readPt.Number);
                Assert.Equal("PARAM 1", readPt.Pbore);
                Assert.Equal("PARAM 2", readPt.Pdistance);
                Assert.Equal("PTAX", readPt.Type);
            }
            finally
            {
                Application.Instance().CloseProject("SAM", ProjectType.ePelretecType);
                Application.Instance().PelretecPath = oldRoot;
                ms_prjManager.SetValue(Application.Instance(), oldPrjManager);
                ms_classRelation.SetValue(null, null);
                Directory.Delete(root, true);
            }
        }
    }
}
