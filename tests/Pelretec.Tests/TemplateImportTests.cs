/*
 * These tests import a catalogue from template files. Each test writes an EQUI.txt list, a
 * PUMP.idx index and a PUMP1.gle parameter and model file under the project root. It makes the
 * catalogue root active and sends the import message, answering its modal file dialog through
 * reflection. It then reopens the project, so the checks read what was saved rather than the
 * objects still in memory. They walk from the catalogue down to the component's data set and
 * geometry set, and through the Spwl tree to the Spco.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.FrameWork;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;
using Module = Pelretec.FrameWork.Module;
using CatalogueNode = Pelretec.Catalogue.CatalogueDomain.Catalogue;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue import from template files (008 PelretecImportTmpl), on a catalogue project
    /// made by SamProject. Runs in the collection
    /// "Application" (one Application singleton).
    /// </summary>
    [Collection("Application")]
    public class TemplateImportTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own SamProject with one
        /// catalogue database, and Dispose deletes it.
        /// </summary>
        private readonly SamProject m_project = new SamProject(SamProject.Cata);

        public void Dispose()
        {
            m_project.Dispose();
        }

        /// <summary>
        /// Sends the message; the file dialog it shows (modal) is answered with strFile.
        /// </summary>
        private static void InvokeWithFileDialog(Message msg, string strFile)
        {
            // This is set only when the tick finds the dialog, so the final assertion fails if the
            // import never asked for a file.
            bool bShown = false;
            // A Forms timer ticks on this thread through the modal dialog's message loop, so it
            // can answer the dialog while msg.Invoke is still blocked.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (form == null)
                {
                    return;
                }
                // The timer is stopped before the click, so a later tick cannot answer a second
                // time.
                timer.Stop();
                bShown = true;
                // The form's owner field holds the FileDialog, whose private name box and open
                // button are read below. A missing field would make GetField return null and fail
                // inside the tick.
                object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo open = typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance);
                ((ComboBox)name.GetValue(dialog)).Text = strFile;
                ((Button)open.GetValue(dialog)).PerformClick();
            };
            // Mono's file dialog starts on the desktop folder, and stops on a warning where it is missing
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetDirectoryName(strFile));
            // The timer must start before Invoke, because Invoke does not return until the dialog
            // closes.
            timer.Start();
            msg.Invoke();
            timer.Dispose();
            Assert.True(bShown);
        }

        [Fact]
        public void ImportMakesTheComponentWithItsDataAndBox()
        {
            // The template folder sits under the project root, so SamProject.Dispose deletes it
            // with the root.
            string dir = Path.Combine(m_project.Root, "tmpl");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EQUI.txt"), "1 PUMPS PUMP\n");
            File.WriteAllText(Path.Combine(dir, "PUMP.idx"), "PUMPS\n-\n1 P1 PUMP1\n");
            // The expected results trace as follows: the ";Centrifugal pump" line becomes the
            // description, and A:Length:1000 becomes data A titled "A=Length". H=500 is put into
            // the box as "500", and H/2 as "(500)/2". RPRO A stays as written.
            File.WriteAllText(Path.Combine(dir, "PUMP1.gle"),
                "[PARAM]\n;Centrifugal pump\nA:Length:1000\n:H=500\n[MODEL]\nSBOX:Pxlength=RPRO A:Pylength=H:Pzlength=H/2\n");

            Module module = m_project.Open();
            Application.Instance().ActiveObject = module.Root;
            InvokeWithFileDialog(new Message("CATA.ImportEquipCataFromPdsoft"), Path.Combine(dir, "EQUI.txt"));

            // Reopening closes and logs in again, so everything checked below comes from the
            // database.
            module = m_project.Reopen();
            CatalogueNode cata = module.Root.SubObjects.OfType<CatalogueNode>().Single();
            // GetTree loads four levels below the catalogue before SubObjects is read.
            module.Accessor.GetTree(cata.Id, 4);
            Section sect = Assert.IsType<Section>(Assert.Single(cata.SubObjects));
            Assert.Equal("/PUMPS", sect.Name);
            NodeObject cate = Assert.IsType<Category>(Assert.Single(sect.SubObjects));
            Component scom = cate.SubObjects.OfType<Component>().Single();
            Assert.Equal("Centrifugal pump", scom.Description);

            DataSet dtse = (DataSet)module.Accessor.Get(scom.Dtref);
            Data desp = dtse.SubObjects.OfType<Data>().Single(d => d.Purpose == "DESP");
            Assert.Equal(new object[] { "A", "A=Length", "1000", 1 }, new object[] { desp.DKey, desp.Dtitle, desp.Dproperty, desp.Number });

            GeometrySet gmse = (GeometrySet)module.Accessor.Get(scom.Gmref);
            GTBox box = Assert.IsType<GTBox>(Assert.Single(gmse.SubObjects));
            Assert.Equal(new[] { "RPRO A", "500", "(500)/2" }, new[] { box.Pxlength, box.Pylength, box.Pzlength });

            Spwl spwl = module.Root.SubObjects.OfType<Spwl>().Single();
            module.Accessor.GetTree(spwl.Id, 4);
            // The Spwl has one child, which has one child, which holds one Spco. That Spco must
            // refer to the imported component.
            Spco spco = (Spco)Assert.Single(Assert.Single(Assert.Single(spwl.SubObjects).SubObjects).SubObjects);
            Assert.Equal(scom.Id, spco.Catref);
        }

        [Fact]
        public void AVariableSetAgainInTheModelKeepsItsDataValueAndTheImportGoesOn()
        {
            string dir = Path.Combine(m_project.Root, "tmpl");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EQUI.txt"), "1 PUMPS PUMP\n");
            File.WriteAllText(Path.Combine(dir, "PUMP.idx"), "PUMPS\n-\n1 P1 PUMP1\n");
            // Here the model sets H=600 again and declares W with no value. The box must still use
            // the PARAM value 500, and the import must still finish.
            File.WriteAllText(Path.Combine(dir, "PUMP1.gle"),
                "[PARAM]\n;Centrifugal pump\nA:Length:1000\n:H=500\n[MODEL]\n:H=600\n:W\nSBOX:Pxlength=RPRO A:Pylength=H:Pzlength=H/2\n");

            Module module = m_project.Open();
            Application.Instance().ActiveObject = module.Root;
            InvokeWithFileDialog(new Message("CATA.ImportEquipCataFromPdsoft"), Path.Combine(dir, "EQUI.txt"));

            module = m_project.Reopen();
            CatalogueNode cata = module.Root.SubObjects.OfType<CatalogueNode>().Single();
            module.Accessor.GetTree(cata.Id, 4);
            Section sect = Assert.IsType<Section>(Assert.Single(cata.SubObjects));
            NodeObject cate = Assert.IsType<Category>(Assert.Single(sect.SubObjects));
            Component scom = cate.SubObjects.OfType<Component>().Single();

            GeometrySet gmse = (GeometrySet)module.Accessor.Get(scom.Gmref);
            GTBox box = Assert.IsType<GTBox>(Assert.Single(gmse.SubObjects));
            Assert.Equal(new[] { "RPRO A", "500", "(500)/2" }, new[] { box.Pxlength, box.Pylength, box.Pzlength });
        }
    }
}
