using System;
using System.IO;
using System.Reflection;
using System.Text;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Propcon.PropconDomain;
using Pelretec.SpecTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue tool's PDMS macro export (045 PorjectSaveAsMacService over 026 NodeMacro), on a
    /// project whose catalogue database is made as in CatalogueTests.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class PdmsTests
    {
        private static readonly FieldInfo ms_prjManager = typeof(Application).GetField("m_prjManager", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);

        private static object CallCatalogueTests(string strMethod, object[] args)
        {
            MethodInfo method = typeof(CatalogueTests).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Static);
            return method.Invoke(null, args);
        }

        [Fact]
        public void SaveCataWritesTheCatalogueAndSavePropThePropertyWorlds()
        {
            string oldRoot = Application.Instance().PelretecPath;
            object oldPrjManager = ms_prjManager.GetValue(Application.Instance());
            string root = (string)CallCatalogueTests("MakeCatalogueProject", new object[0]);
            Application.Instance().PelretecPath = root;
            ms_prjManager.SetValue(Application.Instance(), null);
            try
            {
                object[] args = new object[] { null };
                Project prj = (Project)CallCatalogueTests("Login", args);
                Module module = prj.OpenModule(Module.CataModule);
                Spwl spwl = new Spwl();
                spwl.Name = "/SPWL-1";
                module.Root.AddSub(spwl);
                ITransaction tran = module.Accessor.BeginTransaction();
                module.Accessor.Save(spwl);
                tran.Commit();
                // The property world is only added in memory: the macro is written from the module tree.
                ComponentWorld cmpw = new ComponentWorld();
                cmpw.Name = "/CMPW-1";
                cmpw.Type = PdmsTypeManager.CMPW;
                module.Root.AddSub(cmpw);

                string strCata = Path.Combine(root, "Cata.txt");
                string strProp = Path.Combine(root, "Cmpd.txt");
                PorjectSaveAsMacService service = new PorjectSaveAsMacService();
                Assert.True(service.SaveCata(strCata));
                Assert.True(service.SaveProp(strProp));

                string cata = File.ReadAllText(strCata, Encoding.GetEncoding("gb2312"));
                string prop = File.ReadAllText(strProp, Encoding.GetEncoding("gb2312"));
                Assert.Contains("NEW SPWL /SPWL-1", cata);
                Assert.DoesNotContain("CMPW", cata);
                Assert.Contains("NEW CMPW /CMPW-1", prop);
                Assert.DoesNotContain("SPWL", prop);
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
