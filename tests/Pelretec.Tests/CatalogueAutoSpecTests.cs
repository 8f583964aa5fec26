/*
 * Tests that the catalogue tool's automatic spec generation turns a small catalogue into spec
 * items. A shared helper saves a catalogue with one flange category, its point set and two
 * components of bores 50 and 100, plus a spec world holding an empty spec CD01. One test drives
 * the form: it writes the configuration, compares it with the copy in the run configuration,
 * applies it, then reopens the project and checks the spec items against the category's components
 * and the macro file. The other builds a configuration in code and runs the servicer directly to
 * check which material text the spec items take.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NHibernate;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction;
using Pelretec.SpecTransaction.UI;
using Xunit;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;
using static Pelretec.Tests.CatalogueData;
using static Pelretec.Tests.Dialogs;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue tool's automatic spec generation (工具 > 自动生成等级, FormAutoCreateSpec)
    /// on a catalogue project made by SamProject.
    /// Runs in the collection "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class CatalogueAutoSpecTests
    {
        /// <summary>
        /// The GD87 catalogue: a flange category of 1.6 MPa, its bore PARAM 1, two sizes; and its
        /// spec world with spec CD01 (material 20, 1.6 MPa), still empty.
        /// </summary>
        private static CatalogueNode MakeGd87Catalogue(Module module)
        {
            // Each node is saved under a parent that is already saved, so the order runs from
            // catalogue to section, category, point set and components.
            CatalogueNode cata = new CatalogueNode();
            cata.Name = "GD87-CATALOGUE";
            Save(module, cata, module.Root);
            Section sect = (Section)NodeObject.CreateInstance("SECT");
            sect.Name = "GD87-FLAN";
            Save(module, sect, cata);
            Category cate = (Category)NodeObject.CreateInstance("CATE");
            cate.Name = "GD87-FLAN-WN";
            cate.GType = "FLAN";
            cate.Description = "WN FLANGE PN1.6";
            Save(module, cate, sect);
            GTPortSet ptse = PointSet();
            Save(module, ptse, cate);
            // The category is saved before its point set, so its Ptref is set afterwards and
            // written back with an explicit Update in its own transaction.
            cate.Ptref = ptse.Id;
            ITransaction tran = module.Accessor.BeginTransaction();
            module.Accessor.Update(cate);
            tran.Commit();
            // Each bore gives one component named after it, such as GD87-FLAN-WN-100, whose only
            // parameter is that bore and which shares the category's point set.
            foreach (double bore in new double[] { 50, 100 })
            {
                Component scom = (Component)NodeObject.CreateInstance("SCOM");
                scom.Name = "GD87-FLAN-WN-" + bore;
                scom.Param = new Pelretec.FrameWork.BaseType.StdArrayList();
                scom.Param.Add(bore);
                scom.Ptref = ptse.Id;
                Save(module, scom, cate);
            }
            // The spec is attached to the spec world before the world is saved and gets no Save
            // call of its own.
            Spwl spwl = new Spwl();
            spwl.Name = "GD87-SPEC";
            Spec spec = new Spec();
            spec.Name = "CD01";
            spec.Purpose = "PIPE";
            spec.Question = "TYPE";
            spwl.AddSub(spec);
            Save(module, spwl, module.Root);
            return cata;
        }

        [Fact]
        public void TheConfigurationMadeFromTheCatalogueFillsTheSpecWithItsComponents()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
                string strRoot = project.Root;
                // the configuration the form writes, not the shipped one
                string strConfig = Path.Combine(strRoot, "Config", "Plugin", "CatatoSpecConfig.xml");
                // With the old file gone, the comparison after the click can only pass on what
                // this run writes.
                File.Delete(strConfig);

                MakeGd87Catalogue(module);

                FormAutoCreateSpec form = new FormAutoCreateSpec();
                form.Show();
                // Collects the messages shown while the buttons run; it is disposed before its
                // Shown list is checked for the completion message.
                DialogCloser messages = new DialogCloser();
                // 生成配置 writes the configuration the shipped file shows; 生成 reads it.
                Field<Button>(form, "button_CreateConfig").PerformClick();
                Assert.Equal(File.ReadAllText(Path.Combine(TestRoot.RunConfig(), "Plugin", "CatatoSpecConfig.xml")), File.ReadAllText(strConfig));
                Field<Button>(form, "button_Apply").PerformClick();
                messages.Dispose();
                form.Dispose();
                Assert.Contains("导入完成!", messages.Shown);

                // Reopening reads back what was saved, and GetTree loads the children that
                // AllBelow and SubObjects then walk.
                module = project.Reopen();
                Spec read = (Spec)module.Accessor.GetFromFullName("/CD01");
                module.Accessor.GetTree(read.Id);
                Category readCate = (Category)module.Accessor.GetFromFullName("/GD87-FLAN-WN");
                module.Accessor.GetTree(readCate.Id);
                // The macro file is read as gb2312; the expected line creates the spec item for
                // the bore-100 component under CD01.
                Assert.Contains("NEW SPCO /CD01/GD87-FLAN-WN:100", File.ReadAllText(Path.Combine(strRoot, "config", "Pdmsmac", "Cata.txt"), System.Text.Encoding.GetEncoding("gb2312")));
                // Both id lists are sorted by ObjId, so they are equal only if every component of
                // the category is referenced by exactly one spec item and no spec item references
                // anything else.
                Assert.Equal(
                    readCate.SubObjects.OfType<CatalogueComponent>().Select(c => c.Id).OrderBy(id => id.ObjId),
                    AllBelow(read).OfType<Spco>().Select(s => s.Catref).OrderBy(id => id.ObjId));
            }
        }

        [Fact]
        public void ACategorysOwnMaterialGoesToItsSpecItemsInPlaceOfTheSpecs()
        {
            using (SamProject project = new SamProject(SamProject.Cata))
            {
                Module module = project.Open();
                CatalogueNode cata = MakeGd87Catalogue(module);
                // The material texts sit in a MATERIAL section that the configuration names by its
                // full name.
                Section texts = new Section();
                texts.Type = "SECT";
                texts.Name = "MATERIAL-TEXT";
                texts.Purpose = "MATERIAL";
                Save(module, texts, cata);
                foreach (string strMaterial in new string[] { "20", "A106B" })
                {
                    MaterialText text = (MaterialText)NodeObject.CreateInstance("SMTE");
                    text.Xtext = strMaterial;
                    Save(module, text, texts);
                }
                CataToSpecConfig config = new CataToSpecConfig();
                config.MaterialSection = "/MATERIAL-TEXT";
                // The spec's own material is 20, but the category's entry asks for A106B.
                SpecToCateMap map = new SpecToCateMap();
                map.SpecName = "/CD01";
                map.Material = "20";
                CategoryInfo info = new CategoryInfo();
                info.Name = "/GD87-FLAN-WN";
                info.Material = "A106B";
                map.CategoryInfos.Add(info);
                config.SpecToCateMaps.Add(map);

                new CateToSpecServicer(config).Perform();

                Spec spec = (Spec)module.Accessor.GetFromFullName("/CD01");
                ObjectId a106b = texts.SubObjects.OfType<MaterialText>().Single(t => t.Xtext == "A106B").Id;
                // The two spec items, one for each component, both take the A106B text and neither
                // takes the spec's 20.
                Assert.Equal(new[] { a106b, a106b }, AllBelow(spec).OfType<Spco>().Select(s => s.Matxt));
            }
        }
    }
}
