using System;
using System.IO;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.HvacTransaction;
using Pelretec.HvacTransaction.HvacUI;
using Xunit;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Tests
{
    /// <summary>
    /// The HVAC duct dialogs (033): HvacUIFactory reads ROOT\Config\HVAC\HvacUI.xml once and
    /// builds a component dialog's fields and default attributes from the dialog's SubForm entry.
    /// </summary>
    [Collection("Application")]
    public class HvacTests
    {
        [Fact]
        public void TheFactoryBuildsAStraightDuctDialogFromItsConfigEntry()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "Config", "HVAC"));
            File.WriteAllText(Path.Combine(root, "Config", "HVAC", "HvacUI.xml"),
                "<HvacUI><MainForm/><PicOption/>" +
                "<SubForm><RECTSTRA TYPE=\"STRA\" Spref=\"7/21\" Lstube=\"7/22\" PIC=\"RECTSTRA\" BTNFIT=\"FALSE\">" +
                "<DoubleTextControl LabText=\"A\" AssociatedParm=\"aarr\" DefaultValue=\"300\" />" +
                "<DoubleTextControl LabText=\"B\" AssociatedParm=\"barr\" DefaultValue=\"200\" />" +
                "<JointControl LabText=\"J\" BtnText=\"...\" BtnName=\"prev\" AssociatedParm=\"arrj\" DefaultValue=\"s1\" />" +
                "</RECTSTRA></SubForm>" +
                "<JointType><S1 NAME=\"S1\" DESC=\"slip\" JNT=\"SLIP\" SIZEA=\"10\" SIZEB=\"40\" SIZEC=\"5\" VAL=\"1\" /></JointType></HvacUI>");
            string oldRoot = Application.Instance().PelretecPath;
            Application.Instance().PelretecPath = root;
            try
            {
                Form form = HvacUIFactory.Instance.CreateDialog("RECT", "RECTSTRA", OPNEMODEL.eCREATE);

                RECTSTRA dlg = Assert.IsType<RECTSTRA>(form);
                // The entry's name gives the shape and description, its attributes the rest.
                Assert.Equal("RECT", dlg.DefaultAtt.SHAP);
                Assert.Equal("STRA", dlg.DefaultAtt.DESC);
                Assert.Equal("STRA", dlg.DefaultAtt.TYPE);
                Assert.Equal(new ObjectId("7/21"), dlg.DefaultAtt.Spref);
                Assert.Equal("RECTSTRA", dlg.PicButton.Name);
                Assert.False(dlg.FitButton.Enabled);
                Assert.Equal(3, dlg.ControlNumber);
                // Fields are named after their upper-cased design keys and carry the default.
                DoubleTextBox aarr = Assert.IsType<DoubleTextBox>(dlg.FindControlByName("AARR"));
                Assert.Equal("300", aarr.Tag);
                EndJointTextBox arrj = Assert.IsType<EndJointTextBox>(dlg.FindControlByName("ARRJ"));
                // A joint typed in any case, with spaces, is found among the joint types.
                arrj.Text = " s1 ";
                Assert.True(arrj.IsValid);
                Assert.Equal(40, arrj.SizeB);
                Assert.Equal("SLIP", arrj.Joint);
                arrj.Text = "S2";
                Assert.False(arrj.IsValid);
                form.Dispose();
            }
            finally
            {
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }
    }
}
