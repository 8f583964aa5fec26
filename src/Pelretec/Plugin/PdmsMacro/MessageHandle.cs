/*
 * Routes messages registered by name to the PdmsMacro export and import routines, or opens the
 * save-work form. One form is kept in m_SaveForm and reused while open; its FormClosed handler
 * clears the field, so the next SavePdmsWork message builds a new form.
 */
using System.Collections.Generic;
using Pelretec.Msg;
using Pelretec.FrameWork.Plugin;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;
using System.Windows.Forms;
using Pelretec.Design;
using Message = Pelretec.Msg.Message;
using Application = Pelretec.FrameWork.Application;
namespace Pelretec.Plugin.PdmsMacro
{
    class MessageHandle
    {
        /// <summary>
        /// Null until the first SavePdmsWork message, and null again after the form closes.
        /// </summary>
        SavePdmsWorkForm m_SaveForm;
        [RegisterMessage("ExportPdmsMacro")]
        public void OutputMacro(Message param)
        {
            NodeObject pickNode = param.Params[0] as NodeObject;
            if (pickNode != null)
                PdmsMacro.SaveMacro(pickNode);
            // The first parameter is either one node or a selection; at most one of the two casts
            // succeeds.
            SelectSet nodes = param.Params[0] as SelectSet;
            if (nodes != null)
                PdmsMacro.SaveMacro(nodes);
        }

        [RegisterMessage("SavePdmsWork")]
        public void SavePdmsWork(Message param)
        {
            if(m_SaveForm == null)
            {
                m_SaveForm = new SavePdmsWorkForm();
                m_SaveForm.FormClosed += new FormClosedEventHandler(CloseSaveWorkForm);
            }
            if(!m_SaveForm.Visible)
                m_SaveForm.Show(Application.CadMainWnd);
        }
        /// <summary>
        /// Drops the closed form so that SavePdmsWork creates a new one.
        /// </summary>
        private void CloseSaveWorkForm(object sender, FormClosedEventArgs e)
        {
            if (m_SaveForm != null)
                m_SaveForm = null;
        }
        #region 导入
        [RegisterMessage("ImportPdms")]
        public void ImportMacro(Message param)
        {
            // Import works only under a single node; any other parameter is ignored.
            NodeObject pickNode = param.Params[0] as NodeObject;
            if (pickNode == null) return;
            PdmsMacro.ImportMacro(pickNode);
        }

        [RegisterMessage("ImportRules")]
        public void ImportRules(Message param)
        {
            NodeObject pickNode = param.Params[0] as NodeObject;
            if (pickNode == null) return;
            PdmsMacro.ImportPdmsRules(pickNode);
        }
        #endregion 
    }
}
