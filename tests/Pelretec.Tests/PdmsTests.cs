using System;
using System.IO;
using System.Text;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;
using Pelretec.Propcon.PropconDomain;
using Pelretec.SpecTransaction;
using Xunit;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue tool's PDMS macro export (045 PorjectSaveAsMacService over 026 NodeMacro), on a
    /// project whose catalogue database is made by SamProject.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class PdmsTests
    {
        [Fact]
        public void SaveCataWritesTheCatalogueAndSavePropThePropertyWorlds()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
                Spwl spwl = new Spwl();
                spwl.Name = "/SPWL-1";
                CatalogueData.Save(module, spwl, module.Root);
                // The property world is only added in memory: the macro is written from the module tree.
                ComponentWorld cmpw = new ComponentWorld();
                cmpw.Name = "/CMPW-1";
                cmpw.Type = PdmsTypeManager.CMPW;
                module.Root.AddSub(cmpw);

                string strCata = Path.Combine(project.Root, "Cata.txt");
                string strProp = Path.Combine(project.Root, "Cmpd.txt");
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
        }
    }
}
