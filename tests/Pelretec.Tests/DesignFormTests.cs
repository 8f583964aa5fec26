using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.DesignClashDetection;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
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

        private static readonly FieldInfo ms_classRelation = typeof(ClassRelationManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo ms_types = typeof(NodeObject).GetField("m_pdmsTypeDict", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>A project over the one design module the test keeps in memory.</summary>
        private class MemoryProject : Project
        {
            public void Add(Module module)
            {
                m_ModuleDictionary.Add(module.Name, module);
            }

            public override Module OpenModule(string strModule)
            {
                Module module;
                m_ModuleDictionary.TryGetValue(strModule, out module);
                return module;
            }

            protected override void Login(LoginInfo info)
            {
            }

            public override string Name
            {
                get { return "TEST"; }
            }

            public override ProjectType Type
            {
                get { return ProjectType.ePelretecType; }
            }
        }

        private static object Field(object obj, string strName)
        {
            return obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// A ROOT for the test: config\ClassRelation.xml with the HVAC type and pipes under a zone,
        /// Config\Icon\Icon.xml with one icon for the element trees (whose icon list is read once).
        /// </summary>
        private static string NewRoot()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "config"));
            File.WriteAllText(Path.Combine(root, "config", "ClassRelation.xml"),
                "<ClassRelation><Types><HVAC ClassName=\"Pelretec.Design.Pipe.Pipe\" Module=\"DESI\" /></Types>" +
                "<Relations><ZONE><PIPE /></ZONE></Relations><STypes/></ClassRelation>");
            Directory.CreateDirectory(Path.Combine(root, "Config", "Icon"));
            File.WriteAllText(Path.Combine(root, "Config", "Icon", "Icon.xml"), "<Icon><property Type=\"Others\" Name=\"Others.ico\" /></Icon>");
            using (FileStream icon = File.Create(Path.Combine(root, "Config", "Icon", "Others.ico")))
            {
                System.Drawing.SystemIcons.Application.Save(icon);
            }
            Application.Instance().PelretecPath = root;
            ms_classRelation.SetValue(null, null);
            ms_types.SetValue(null, null);
            return root;
        }

        private static void DropRoot(string root, string oldRoot)
        {
            Application.Instance().PelretecPath = oldRoot;
            ms_classRelation.SetValue(null, null);
            ms_types.SetValue(null, null);
            Directory.Delete(root, true);
        }

        [Fact]
        public void NewHvacOpensThePipeFormForAnHvacUnderTheActiveZone()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            PelretecAccessor accessor = new PelretecAccessor();
            World world = new World();
            world.Accessor = accessor;
            MemoryProject project = new MemoryProject();
            project.Add(new Module(project, Module.DesignModule, world, accessor));
            // the pipe form shows the new pipe's specs from the catalogue (here none)
            PelretecAccessor cataAccessor = new PelretecAccessor();
            World cataWorld = new World();
            cataWorld.Accessor = cataAccessor;
            project.Add(new Module(project, Module.CataModule, cataWorld, cataAccessor));
            Site site = new Site();
            world.AddSub(site);
            Zone zone = new Zone();
            zone.Name = "/Z1";
            site.AddSub(zone);
            Application.Instance().ActiveObject = zone;
            try
            {
                Assert.True(CadHost.RunCommand("NewHvac"));

                PipeForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<PipeForm>(), f => f.Visible);
                Pipe hvac = (Pipe)Field(form, "m_pipe");
                Assert.Equal("HVAC", hvac.Type);
                Assert.Same(zone, hvac.Owner);
                Assert.Same(zone, Field(form, "m_parent"));
                form.Close();
            }
            finally
            {
                DropRoot(root, oldRoot);
            }
        }

        [Fact]
        public void ClashDetectionOpensItsWindowOnItsRules()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            try
            {
                Assert.True(CadHost.RunCommand("ClashDetection"));

                Form form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>(), f => f.Visible);
                TabControl tabs = (TabControl)Field(form, "TC_ClashDetection");
                Assert.Equal(0, tabs.SelectedIndex);
                form.Close();
                Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<Form_ClashDetection>());
            }
            finally
            {
                DropRoot(root, oldRoot);
            }
        }
    }
}
