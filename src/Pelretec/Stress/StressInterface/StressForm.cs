/*
 * Lets the user choose an output folder, select a pipe system and export it through one shared
 * StressTrans object. Selection runs with the form hidden, and the CII export button is enabled
 * only when that selection succeeds; each export disables it again, so every CII export needs a
 * new selection.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommandUI;
namespace Pelretec.Stress.StressInterface
{
    public partial class StressForm : PelretecBaseForm
    {
        /// <summary>
        /// Holds the collected components between the selection handler and the export handlers.
        /// </summary>
        StressTrans trans = new StressTrans();

        public StressForm()
        {
            InitializeComponent();         
        }

        private void SearchPipeComt(object sender, EventArgs e)
        {
            // The form is hidden while selecting, then shown and activated again afterwards.
            this.Hide();
            bool bResult=trans.GetComponentCollect();
            this.Show();
            this.Activate();
            ExportCii.Enabled = bResult;
        }

        private void ExportCii_Click(object sender, EventArgs e)
        {
            StressParam param = new StressParam();
            param.strType = "cii";
            // The folder text is passed as typed or browsed, without checks here.
            param.Path = textBox_folderPath.Text;
            trans.WriteFile(param);
            ExportCii.Enabled = false;
        }

        private void StressForm_Load(object sender, EventArgs e)
        {
            
        }

        private void button_browsePath_Click(object sender, EventArgs e)
        {
            // Only OK updates the path; cancelling keeps the previous text.
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.textBox_folderPath.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        private void button_glif3_Click(object sender, EventArgs e)
        {
            StressParam param = new StressParam();
            param.strType = "glif";
            param.Path = textBox_folderPath.Text;
            trans.WriteFile(param);
            ExportCii.Enabled = false;
        }
    }
}
