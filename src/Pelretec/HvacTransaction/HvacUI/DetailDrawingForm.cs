/*
 * Shows one drawing, named when the form is built, in the embedded viewer control. The constructor
 * only stores the name, and the Load handler turns it into a file path and opens it.
 */
using System;
using System.Windows.Forms;
using Pelretec.Forms.DwgViewerUI;

namespace Pelretec.HvacTransaction.HvacUI
{
    public partial class DetailDrawingForm : Pelretec.CommandUI.PelretecBaseForm
    {
        private string m_strPicName;
        public DetailDrawingForm(string strPicName)
        {
            InitializeComponent();
            // The name is used only when the form loads, so changing it after loading has no
            // effect on the shown drawing.
            m_strPicName = strPicName;
        }

        private void DetailDrawingForm_Load(object sender, EventArgs e)
        {
            // Drawings are loaded from Config\HVAC\DetailDraw\<name>.dwg under PelretecPath, then
            // zoomed to 0.9.
            string file = DefaultDate.PelretecPath + "\\Config\\HVAC\\DetailDraw\\" + m_strPicName + ".dwg";
            sellaRaControl1.Show(file);
            sellaRaControl1.Zoom(.9);

        }
    }
}
