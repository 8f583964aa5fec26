/*
 * Lets the user edit the active tee or cross in a dialog that works on a clone. The clone is
 * committed over the original only when the dialog returns OK; any other result redraws the
 * original in the current graphic space. Exceptions go to ErrorManager.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;
using Pelretec.CommandUI;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Design.PipeTransaction
{
    internal class AdjustTeeTransaction
    {
        public void Start()
        {
            try
            {
                NodeObject node = Application.Instance().ActiveObject;

                if (node == null || (node.Type != PdmsTypeManager.TEE && node.Type != PdmsTypeManager.CROS))
                {
                    MessageBox.Show("只能修改多通管件,请选择三通或者四通!");
                    return;
                }

                // Editing a clone leaves the original untouched until ModifyNodeBy applies the
                // changes.
                NodeObject pipeComp = node.Clone() as NodeObject;
                ModifyMutiThroughForm frm = new ModifyMutiThroughForm(pipeComp as PipeComponent);

                if (frm.ShowDialog(PelretecBaseForm.GetCadHandle()) == DialogResult.OK)
                {
                    CommonTransInterface.ModifyNodeBy(node, pipeComp, true);
                }
                else
                {
                    (node as PipeComponent).Update(Application.DocumentManager.CurrentDocument.GraphicSpace);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
    }
}
