using System;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.FrameWork;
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
        [Fact]
        public void ACatalogueTreeSavedInTheCatalogueModuleIsReadBack()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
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

                module = project.Reopen();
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
        }
    }
}
