using System.IO;
using System.Reflection;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;

// The tests share the program's singletons (Application, the active project): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelretec.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void DbConfigOpensASQLiteFileThroughNHibernate()
        {
            // A random temp name gives each run a new database file, so no tables are left over
            // from an earlier run.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mdb");
            try
            {
                Configuration cfg = new Configuration();
                cfg.Configure(DbConfig.BuildXmlReader(path));
                using (ISessionFactory factory = cfg.BuildSessionFactory())
                using (ISession session = factory.OpenSession())
                {
                    // No mappings are added in this test, so the raw SQL exercises only the
                    // connection that DbConfig's XML sets up.
                    session.CreateSQLQuery("create table T (Id integer primary key, Name text)").ExecuteUpdate();
                    session.CreateSQLQuery("insert into T (Id, Name) values (1, :name)").SetString("name", "WORL").ExecuteUpdate();
                    Assert.Equal("WORL", session.CreateSQLQuery("select Name from T where Id = 1").UniqueResult<string>());
                }
                // Checked after the session and factory are disposed: the database must be a real
                // file at the path given to BuildXmlReader.
                Assert.True(File.Exists(path));
            }
            finally
            {
                // File.Delete does not throw when the file is absent, so this also runs cleanly if
                // the factory failed before creating it.
                File.Delete(path);
            }
        }

        /// <summary>
        /// A design database made as AdminManager.CreateDbFile makes one (DatabaseInfo's mapping
        /// and the DesignDomain ones, schema exported) keeps a site > zone > pipe > branch tree:
        /// each node comes back as its class, under its owner, with its properties.
        /// </summary>
        [Fact]
        public void ADesignNodeTreeIsSavedToADesignDatabaseAndReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mdb");
            try
            {
                Configuration cfg = new Configuration().Configure(DbConfig.BuildXmlReader(path));
                Assembly pelretec = typeof(NodeObject).Assembly;
                // DatabaseInfo's mapping is added by its exact name. The DesignDomain mappings are
                // then picked by prefix and suffix from the same assembly.
                cfg.AddResource("DomainFrame.DatabaseInfo.hbm.xml", pelretec);
                foreach (string name in pelretec.GetManifestResourceNames())
                {
                    if (name.StartsWith("DesignDomain.") && name.EndsWith(".hbm.xml"))
                    {
                        cfg.AddResource(name, pelretec);
                    }
                }
                // Creates the tables in the file without printing the script. It has to come
                // before any Save, or the inserts find no tables.
                new SchemaExport(cfg).Create(false, true);

                Site site = new Site();
                site.Id = new ObjectId(1, 1);
                site.Name = "/SITE-1";
                site.Description = "plant";
                Zone zone = new Zone();
                zone.Id = new ObjectId(1, 2);
                zone.OwnerId = site.Id;
                zone.Name = "/ZONE-1";
                zone.Purpose = "PIPE";
                zone.Number = 3;
                Pipe pipe = new Pipe();
                pipe.Id = new ObjectId(1, 3);
                pipe.OwnerId = zone.Id;
                pipe.Name = "/P-100";
                pipe.Temperature = 120.5;
                // (2, 7) names no saved node; the test only checks that the value comes back
                // unchanged.
                pipe.Pspec = new ObjectId(2, 7);
                Branch bran = new Branch();
                bran.Id = new ObjectId(1, 4);
                bran.OwnerId = pipe.Id;
                bran.Name = "/P-100/B1";
                bran.Pressure = 1.6;
                bran.Shop = true;
                bran.Pos = new GePoint3d(100, 200, 300);
                using (ISessionFactory factory = cfg.BuildSessionFactory())
                {
                    using (ISession session = factory.OpenSession())
                    {
                        session.Save(site);
                        session.Save(zone);
                        session.Save(pipe);
                        session.Save(bran);
                        // Writes the inserts before the session closes; no transaction is used, so
                        // closing without a flush would leave the tables empty.
                        session.Flush();
                    }
                    // A second session has an empty cache, so every read below comes from the
                    // file.
                    using (ISession session = factory.OpenSession())
                    {
                        Site readSite = Assert.IsType<Site>(session.Get<NodeObject>(new ObjectId(1, 1)));
                        Assert.Equal("/SITE-1", readSite.Name);
                        Assert.Equal("plant", readSite.Description);
                        // The parameter is given the custom ObjectId type so it binds the way the
                        // OwnerId column is mapped.
                        Zone readZone = Assert.IsType<Zone>(Assert.Single(session.CreateQuery("from NodeObject where OwnerId = :id")
                            .SetParameter("id", readSite.Id, NHibernate.NHibernateUtil.Custom(typeof(ObjectId))).List<NodeObject>()));
                        Assert.Equal("PIPE", readZone.Purpose);
                        Assert.Equal(3, readZone.Number);
                        Pipe readPipe = Assert.IsType<Pipe>(session.Get<NodeObject>(new ObjectId(1, 3)));
                        Assert.Equal(readZone.Id, readPipe.OwnerId);
                        Assert.Equal(120.5, readPipe.Temperature);
                        Assert.Equal(new ObjectId(2, 7), readPipe.Pspec);
                        Branch readBran = Assert.IsType<Branch>(session.Get<NodeObject>(new ObjectId(1, 4)));
                        Assert.Equal(readPipe.Id, readBran.OwnerId);
                        // Type is never set above, so "BRAN" comes from Branch itself or its
                        // mapping.
                        Assert.Equal("BRAN", readBran.Type);
                        Assert.Equal(1.6, readBran.Pressure);
                        Assert.True(readBran.Shop);
                        Assert.Equal(new GePoint3d(100, 200, 300), readBran.Pos);
                    }
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
