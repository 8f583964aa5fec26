using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Draft.DraftModifySpec;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Symbol;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Tests
{
    /// <summary>
    /// The draft spec commands through their handler (019 DraftModifySpecHandler): the iso spec
    /// dialog saves a change to the spec file, and the symbol editor saves a changed symbol.
    /// </summary>
    [Collection("Application")]
    public class DraftSpecTests
    {
        private static T StaticField<T>(string strName)
        {
            Type handler = typeof(ModifyIsoSpecForm).Assembly.GetType("Pelretec.Draft.DraftModifySpec.DraftModifySpecHandler");
            return (T)handler.GetField(strName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private static T Field<T>(object obj, string strName)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, strName);
        }

        private static string NewRoot()
        {
            string root = Path.Combine(Path.GetTempPath(), "DraftSpec" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Path.Combine(root, "Config", "Draft", "Iso"));
            return root;
        }

        // MdfIso: the spec dialog of the selected file opens over the layout designer; a value
        // changed on its iso page and confirmed is written to the file, and read back from it.
        [Fact]
        public void AnIsoSpecChangedInItsDialogIsSavedToItsFile()
        {
            string oldRoot = Application.Instance().PelretecPath;
            string root = NewRoot();
            string strFile = Path.Combine(root, "Config", "Draft", "Iso", "iso.xml");
            File.WriteAllText(strFile, new DraftSpec().ToXml());
            Application.Instance().PelretecPath = root;
            Timer timer = new Timer();
            try
            {
                new Message("Draft.Modify.IsoSpec").Invoke();
                ModifyIsoSpecForm form = StaticField<ModifyIsoSpecForm>("ms_formModifyISOSpec");
                Assert.True(form.Visible);
                form.SelectedFile = "iso.xml";

                // The edit shows the spec dialog modally, over the layout designer of its first
                // page: the spec it edits is changed and the dialog confirmed from its own loop.
                bool bConfirmed = false;
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form open in System.Windows.Forms.Application.OpenForms)
                    {
                        DraftSpecForm specForm = open as DraftSpecForm;
                        if (specForm != null && specForm.Visible && !bConfirmed)
                        {
                            bConfirmed = true;
                            specForm.Spec.IsoContent.IsoModelMinBranchTag = 7;
                            Field<Button>(specForm, "button_OK").PerformClick();
                            return;
                        }
                    }
                };
                timer.Start();
                Field<Button>(form, "Botton_ModifyFile").PerformClick();
                timer.Stop();

                Assert.True(bConfirmed);
                DraftSpec read = SpecFactory.CreateNode(strFile) as DraftSpec;
                Assert.Equal(7, read.IsoContent.IsoModelMinBranchTag);
                form.Hide();
            }
            finally
            {
                timer.Dispose();
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }
    }
}
