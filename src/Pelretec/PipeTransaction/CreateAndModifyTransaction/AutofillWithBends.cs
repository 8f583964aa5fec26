/*
 * Offers a choice between elbow and bend for autofill, with elbow checked by default. Cancel only
 * closes the form.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommandUI;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    public partial class AutofillWithBends : PelretecBaseForm
    {
        public AutofillWithBends()
        {
            InitializeComponent();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {

        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
