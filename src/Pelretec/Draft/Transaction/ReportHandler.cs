/*
 * Opens the report window when the registered report message arrives, reusing one form instance
 * until that form is closed.
 */
using Pelretec.Licence;
using Pelretec.Msg;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 查询命令
    /// </summary>
    public class ReportHandler
    {
        /// <summary>
        /// Holds the open form; it is cleared on close, so the next request builds a new form
        /// instead of reusing the closed one.
        /// </summary>
        Pelretec.Draft.Report.ReportForm m_ReportForm;
        [RegisterFeature(RegisterFeature.FeatureEnum.DraftReport)]
        [RegisterMessage("DRAFT.Report.NewReport")]
        private void NewReport()
        {

            if (m_ReportForm == null)
            {
                m_ReportForm = new Pelretec.Draft.Report.ReportForm();
                m_ReportForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(ReportForm_FormClosed);
            }

            // Show is skipped when the form is already visible.
            if (!m_ReportForm.Visible)
            {
                m_ReportForm.Show(Pelretec.FrameWork.Application.CadMainWnd);
            }
        }
        private void ReportForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            m_ReportForm = null;
        }
    }

}
