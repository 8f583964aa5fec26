using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.DesignClashDetection;
using Pelretec.Design.Pipe;
using Pelretec.PipeTransaction;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// Design commands typed into the host that open their forms: NewHvac (002) hands the active
    /// node to the pipe handler (043), whose form makes an HVAC under it; ClashDetection (012)
    /// opens the clash check's window.
    /// </summary>
    [Collection("Application")]
    public class DesignFormTests
    {
        static DesignFormTests()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        private static object Field(object obj, string strName)
        {
            return obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// A ROOT for the test: config\ClassRelation.xml with the HVAC type and pipes under a zone,
        /// Config\Icon\Icon.xml with one icon for the element trees (whose icon list is read once).
        /// </summary>
        private static TestRoot NewRoot()
        {
            TestRoot root = new TestRoot("<ClassRelation><Types><HVAC ClassName=\"Pelretec.Design.Pipe.Pipe\" Module=\"DESI\" /></Types>" +
                "<Relations><ZONE><PIPE /></ZONE></Relations><STypes/></ClassRelation>");
            Directory.CreateDirectory(Path.Combine(root.Root, "Config", "Icon"));
            File.WriteAllText(Path.Combine(root.Root, "Config", "Icon", "Icon.xml"), "<Icon><property Type=\"Others\" Name=\"Others.ico\" /></Icon>");
            using (FileStream icon = File.Create(Path.Combine(root.Root, "Config", "Icon", "Others.ico")))
            {
                System.Drawing.SystemIcons.Application.Save(icon);
            }
            return root;
        }

        [Fact]
        public void NewHvacOpensThePipeFormForAnHvacUnderTheActiveZone()
        {
            using (NewRoot())
            {
                MemoryDesign design = new MemoryDesign();
                // the pipe form shows the new pipe's specs from the catalogue (here none)
                design.AddModule(Module.CataModule);
                Zone zone = design.Zone;
                zone.Name = "/Z1";
                Application.Instance().ActiveObject = zone;
                Assert.True(CadHost.RunCommand("NewHvac"));

                PipeForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeForm>(), f => f.Visible);
                Pipe hvac = (Pipe)Field(form, "m_pipe");
                Assert.Equal("HVAC", hvac.Type);
                Assert.Same(zone, hvac.Owner);
                Assert.Same(zone, Field(form, "m_parent"));
                form.Close();
            }
        }

        [Fact]
        public void ClashDetectionOpensItsWindowOnItsRules()
        {
            // the window shows the sites of the active project's design module
            using (SamProject project = new SamProject(SamProject.Design))
            {
                project.Open(Module.DesignModule);
                Assert.True(CadHost.RunCommand("ClashDetection"));

                Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>(), f => f.Visible);
                TabControl tabs = (TabControl)Field(form, "TC_ClashDetection");
                Assert.Equal(0, tabs.SelectedIndex);
                form.Close();
                Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>());
            }
        }
    }
}
