/*
 * Tests the HVAC dialog pieces without running commands: the factory building a dialog from its
 * config entry, the main window's lists, HvacConnectTransaction placing a fitting, and an oval
 * cap's particular design parameters. LoadHvacUI gives the factory a small config exactly once per
 * process: it writes the file to a temporary ROOT, points PelretecPath there while the config is
 * first read, and then restores the path and deletes the folder. CataDuct and KeyedFitting
 * override GetScom, so ports and design keys come from objects built in memory instead of a
 * catalogue lookup. The oval-cap test swaps the loaded XML for its own entry and reloads the
 * previous XML afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.HvacTransaction;
using Pelretec.HvacTransaction.HvacUI;
using Xunit;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Tests
{
    /// <summary>
    /// The HVAC duct dialogs (033): HvacUIFactory reads ROOT\Config\HVAC\HvacUI.xml once and
    /// builds a component dialog's fields and default attributes from the dialog's SubForm entry;
    /// the main window (command NewHvac2) lists the configured categories and their types;
    /// HvacConnectTransaction places the dialog's new fitting on the reference node before it is
    /// inserted into the branch.
    /// </summary>
    [Collection("Application")]
    public class HvacTests
    {
        /// <summary>
        /// Set only after the config was read successfully; later calls then skip the file setup,
        /// because the factory already holds the document.
        /// </summary>
        private static bool ms_bConfigLoaded;

        /// <summary>
        /// The factory reads ROOT\Config\HVAC\HvacUI.xml once per process: give it this one, from a
        /// ROOT made for it: two categories (rectangular ducts, branches), a straight duct's dialog
        /// with two sizes and an arrive joint, and one joint type.
        /// </summary>
        private static void LoadHvacUI()
        {
            if (ms_bConfigLoaded)
            {
                return;
            }
            // A random folder under the temp path, so no real ROOT is touched; it is deleted once
            // the factory has read the file.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "Config", "HVAC"));
            // The config has categories C1 (two types) and C2 (one type), a RECTSTRA entry with
            // Spref 7/21, BTNFIT FALSE and three controls, and joint S1 with SIZEB 40 and JNT
            // SLIP. The tests below assert each of these values.
            File.WriteAllText(Path.Combine(root, "Config", "HVAC", "HvacUI.xml"),
                "<HvacUI><MainForm>" +
                "<C1 DESC=\"矩形风管\" TAG=\"RECT\"><T DESC=\"直管\" TAG=\"RECTSTRA\" /><T DESC=\"图形选择\" TAG=\"HvacOptionForm\" /></C1>" +
                "<C2 DESC=\"暖通分支\" TAG=\"BRAN\"><T DESC=\"支分支\" TAG=\"SBranchFrom\" /></C2>" +
                "</MainForm><PicOption/>" +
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
                // Reading the property is what makes the factory load the file, so it must happen
                // while PelretecPath points at the temporary ROOT.
                Assert.NotNull(HvacUIFactory.Instance.HvacUIConfig);
                ms_bConfigLoaded = true;
            }
            finally
            {
                Application.Instance().PelretecPath = oldRoot;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TheFactoryBuildsAStraightDuctDialogFromItsConfigEntry()
        {
            LoadHvacUI();

            // Arguments are the shape, the SubForm entry name and the open mode.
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
            // The default value is kept as text in the field's Tag.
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

        /// <summary>
        /// Reads the named private list box of the form by reflection and returns its items as
        /// strings, in list order.
        /// </summary>
        private static List<string> Items(HvacMainForm form, string strList)
        {
            ListBox list = (ListBox)typeof(HvacMainForm).GetField(strList, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            List<string> items = new List<string>();
            foreach (object item in list.Items)
            {
                items.Add(item.ToString());
            }
            return items;
        }

        [Fact]
        public void TheMainWindowListsTheConfiguredCategoriesAndTheTypesOfTheChosenOne()
        {
            LoadHvacUI();

            using (HvacMainForm form = new HvacMainForm())
            {
                Assert.Equal(new List<string> { "矩形风管", "暖通分支" }, Items(form, "m_lstCategory"));
                // The first category is chosen when the window opens.
                Assert.Equal(new List<string> { "直管", "图形选择" }, Items(form, "m_lstAvailableType"));

                ListBox categories = (ListBox)typeof(HvacMainForm).GetField("m_lstCategory", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Selecting the second category refills the type list with C2's one type.
                categories.SelectedIndex = 1;
                Assert.Equal(new List<string> { "支分支" }, Items(form, "m_lstAvailableType"));
            }
        }

        /// <summary>A duct whose catalogue component is given, not looked up in a database.</summary>
        private class CataDuct : PipeComponent
        {
            private readonly CatalogueComponent m_scom;

            /// <summary>
            /// Two zero-size ports along Z, 0 facing -Z and length facing Z. For example, a 500
            /// duct leaves at z 500, and a 300 fitting on it runs from 500 to 800.
            /// </summary>
            public CataDuct(double length)
            {
                GTPortSet ptse = new GTPortSet();
                GTAxialPPoint p1 = new GTAxialPPoint();
                p1.Number = 1;
                p1.Pbore = "0";
                p1.Pwidth = "0";
                p1.Pheight = "0";
                p1.Pdistance = "0";
                p1.Paxis = "-Z";
                ptse.AddSub(p1);
                GTAxialPPoint p2 = new GTAxialPPoint();
                p2.Number = 2;
                p2.Pbore = "0";
                p2.Pwidth = "0";
                p2.Pheight = "0";
                p2.Pdistance = length.ToString();
                p2.Paxis = "Z";
                ptse.AddSub(p2);
                m_scom = new CatalogueComponent();
                m_scom.PortSet = ptse;
            }

            public override CatalogueComponent GetScom()
            {
                return m_scom;
            }
        }

        [Fact]
        public void ANewFittingGoesOnTheLeavePointWithTheDuctsCrossSectionOrTurnedForAB()
        {
            Branch branch = new Branch();
            CataDuct duct = new CataDuct(500);
            duct.Owner = branch;
            // The duct's cross-section is turned 30 degrees about its axis (world Z).
            GeDirection3d ductY = new GeDirection3d(-0.5, Math.Sqrt(3) / 2, 0);
            duct.DirY = ductY;

            CataDuct fitting = new CataDuct(300);
            fitting.Owner = branch;
            // The false flag marks the non-B variant. The fitting's arrive point goes onto the
            // duct's leave point facing back along -Z, and the fitting keeps the duct's Y.
            new HvacConnectTransaction(fitting, duct, false).Connect();

            GmPPoint arrive = fitting.GetArrivePoint();
            Assert.True(arrive.Axis.Location.IsEqualTo(new GePoint3d(0, 0, 500), 1e-6), "arrive " + arrive.Axis.Location);
            Assert.True(arrive.Axis.Direction.IsEqualTo(-GeDirection3d.DZ, 1e-6), "faces " + arrive.Axis.Direction);
            Assert.True(fitting.GetLeavePoint().Axis.Location.IsEqualTo(new GePoint3d(0, 0, 800), 1e-6));
            Assert.True(fitting.DirY.IsEqualTo(ductY, 1e-6), "Y " + fitting.DirY);

            // A B-variant (oval fittings bent or offset in their B plane) is turned a quarter more.
            CataDuct bFitting = new CataDuct(300);
            bFitting.Owner = branch;
            // With true, the fitting's Y is the duct's Y turned 90 degrees more about Z. That
            // gives (-0.866, -0.5, 0) here, while the arrive point stays at z 500.
            new HvacConnectTransaction(bFitting, duct, true).Connect();
            Assert.True(bFitting.GetArrivePoint().Axis.Location.IsEqualTo(new GePoint3d(0, 0, 500), 1e-6));
            Assert.True(bFitting.DirY.IsEqualTo(ductY.Rotated(new GeAxis3d(GePoint3d.Origin, GeDirection3d.DZ), Math.PI / 2), 1e-6), "B Y " + bFitting.DirY);
        }

        /// <summary>A fitting whose catalogue component has design parameters of the keys given.</summary>
        private class KeyedFitting : PipeComponent
        {
            private readonly CatalogueComponent m_scom = new CatalogueComponent();

            /// <summary>
            /// Data entries are numbered from 1 in key order.
            /// </summary>
            public KeyedFitting(params string[] keys)
            {
                DataSet dtse = new DataSet();
                for (int i = 0; i < keys.Length; i++)
                {
                    Data data = new Data();
                    data.Number = i + 1;
                    data.Purpose = "DESP";
                    data.DKey = keys[i];
                    data.Dproperty = "0";
                    dtse.AddSub(data);
                }
                m_scom.DataSet = dtse;
                // Called last, once m_scom holds the data set that GetScom returns.
                InitDesparam();
            }

            public override CatalogueComponent GetScom()
            {
                return m_scom;
            }
        }

        [Fact]
        public void AnOvalCapIsFlaggedWKSFTrueAsTheRoundAndRectangularCapsAre()
        {
            LoadHvacUI();
            string oldHvacUI = HvacUIFactory.Instance.HvacUIConfig.OuterXml;
            // Replaces the loaded config with a single OVALCAP entry; the finally block reloads
            // the previous XML for the other tests.
            HvacUIFactory.Instance.HvacUIConfig.LoadXml("<HvacUI><MainForm/><PicOption/>" +
                "<SubForm><OVALCAP TYPE=\"CAP\" Spref=\"7/21\" Lstube=\"7/22\" PIC=\"OVALCAP\">" +
                "<DoubleTextControl LabText=\"A\" AssociatedParm=\"aarr\" DefaultValue=\"300\" />" +
                "<DoubleTextControl LabText=\"B\" AssociatedParm=\"barr\" DefaultValue=\"200\" />" +
                "</OVALCAP></SubForm><JointType/></HvacUI>");
            try
            {
                using (Form form = HvacUIFactory.Instance.CreateDialog("OVAL", "OVALCAP", OPNEMODEL.eCREATE))
                {
                    OVALCAP dlg = Assert.IsType<OVALCAP>(form);
                    dlg.FindControlByName("AARR").Text = "300";
                    dlg.FindControlByName("BARR").Text = "200";
                    // The cap has leave sizes, joints, values and the WKSF key, but no AARR or
                    // BARR, so ALEA can only come from the dialog's A field.
                    KeyedFitting cap = new KeyedFitting("ALEA", "BLEA", "ARRJ", "LEAJ", "AVAL", "LVAL", "WKSF");
                    dlg.workedComponent = cap;
                    // SetParticularDesignParm is private and takes no arguments; it writes into
                    // workedComponent, which was set just before.
                    typeof(OVALCAP).GetMethod("SetParticularDesignParm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);

                    // ALEA takes the 300 typed into AARR, and WKSF decodes to TRUE.
                    Assert.Equal(300, cap.GetDesparamByDkey("ALEA"));
                    Assert.Equal("TRUE", StringOperations.DecodeFloat(cap.GetDesparamByDkey("WKSF")).ToString());
                }
            }
            finally
            {
                HvacUIFactory.Instance.HvacUIConfig.LoadXml(oldHvacUI);
            }
        }
    }
}
