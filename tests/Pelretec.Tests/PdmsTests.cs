using System;
using System.IO;
using System.Linq;
using System.Text;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Propcon.PropconDomain;
using Pelretec.SpecTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue tool's PDMS macro export (045 PorjectSaveAsMacService over 026 NodeMacro), and
    /// the design's export and import (ExportPdmsMacro, ImportPdms), on a project whose databases
    /// are made by SamProject.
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

        [Fact]
        public void ASiteExportedByExportPdmsMacroIsMadeAgainByImportPdmsWithItsAttributesAndReferences()
        {
            using (SamProject project = new SamProject(SamProject.Cata, SamProject.Design))
            using (DialogCloser messages = new DialogCloser())
            {
                Module cata = project.Open();
                Spwl spwl = new Spwl();
                spwl.Name = "/SPWL-1";
                Spec spec = (Spec)NodeObject.CreateInstance(PdmsTypeManager.SPEC);
                spec.Name = "/A1";
                spwl.AddSub(spec);
                CatalogueData.Save(cata, spwl, cata.Root);

                Module desi = project.Open(Module.DesignModule);
                Site site = new Site();
                site.Name = "/SITE-I";
                site.Pos = new GePoint3d(1000, 2000, 0);
                Zone zone = new Zone();
                zone.Name = "/ZONE-I";
                zone.Purpose = "PIPE";
                zone.PSpec = spec.Id;
                site.AddSub(zone);
                Pipe pipe1 = new Pipe();
                pipe1.Name = "/PIPE-I1";
                pipe1.Description = "Tom's line";
                pipe1.Temperature = 120;
                pipe1.Bore = 100;
                pipe1.Pspec = spec.Id;
                zone.AddSub(pipe1);
                Pipe pipe2 = new Pipe();
                pipe2.Name = "/PIPE-I2";
                pipe2.Pressure = 1.6;
                pipe2.Pspec = spec.Id;
                zone.AddSub(pipe2);
                CatalogueData.Save(desi, site, desi.Root);

                string strFile = Path.Combine(project.Root, "site.mac");
                FileDialogs.Answer(strFile, delegate { new Message("ExportPdmsMacro").AddParam(site).Invoke(); });
                // the names made free: the site goes with its zone and pipes
                NHibernate.ITransaction tran = desi.Accessor.BeginTransaction();
                desi.Accessor.Delete(site);
                tran.Commit();
                desi = project.Reopen(Module.DesignModule);
                Assert.Null(desi.Accessor.Get("/PIPE-I1"));

                Application.Instance().ActiveObject = desi.Root;
                FileDialogs.Answer(strFile, delegate { new Message("ImportPdms").AddParam(desi.Root).Invoke(); });
                Assert.Equal("", messages.Shown);

                desi = project.Reopen(Module.DesignModule);
                Site siteRead = Assert.IsType<Site>(desi.Accessor.Get("/SITE-I"));
                Assert.True(siteRead.Pos.IsEqualTo(new GePoint3d(1000, 2000, 0), 1e-9), "site at " + siteRead.Pos);
                Zone zoneRead = Assert.IsType<Zone>(Assert.Single(siteRead.SubObjects));
                Assert.Equal("/ZONE-I", zoneRead.Name);
                Assert.Equal("PIPE", zoneRead.Purpose);
                Assert.Equal(spec.Id, zoneRead.PSpec);
                Assert.Equal(new[] { "/PIPE-I1", "/PIPE-I2" }, zoneRead.SubObjects.Select(n => n.Name));
                Pipe pipe1Read = (Pipe)zoneRead.SubObjects[0];
                Assert.Equal("Tom's line", pipe1Read.Description);
                Assert.Equal(120.0, pipe1Read.Temperature);
                Assert.Equal(100.0, pipe1Read.Bore);
                Assert.Equal(spec.Id, pipe1Read.Pspec);
                Pipe pipe2Read = (Pipe)zoneRead.SubObjects[1];
                Assert.Equal(1.6, pipe2Read.Pressure);
                Assert.Equal(spec.Id, pipe2Read.Pspec);
            }
        }
    }
}
