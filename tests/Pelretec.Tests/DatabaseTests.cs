using System.IO;
using NHibernate;
using NHibernate.Cfg;
using Pelretec.FrameWork;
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
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mdb");
            try
            {
                Configuration cfg = new Configuration();
                cfg.Configure(DbConfig.BuildXmlReader(path));
                using (ISessionFactory factory = cfg.BuildSessionFactory())
                using (ISession session = factory.OpenSession())
                {
                    session.CreateSQLQuery("create table T (Id integer primary key, Name text)").ExecuteUpdate();
                    session.CreateSQLQuery("insert into T (Id, Name) values (1, :name)").SetString("name", "WORL").ExecuteUpdate();
                    Assert.Equal("WORL", session.CreateSQLQuery("select Name from T where Id = 1").UniqueResult<string>());
                }
                Assert.True(File.Exists(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
