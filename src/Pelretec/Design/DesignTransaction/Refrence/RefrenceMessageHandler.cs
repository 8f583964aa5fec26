/*
 * Answers reference-lookup messages for pipes, branches, pipe components and zones. A single SPEC
 * reference with a set spec type opens a spec selection dialog. Any other reference list gets the
 * default ID from PropertyEditerMessageHandler.
 */
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Forms;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.DesignTransaction.Refrence
{
    class RefrenceMessageHandler
    {
        private ObjectId GetSelectedSpecId(PelretecEnum specType)
        {
            FormSpecSelection form = new FormSpecSelection(specType);
            // Cancelling the dialog returns a new ObjectId, while confirming with no spec selected
            // returns null, so callers see two different empty results.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (form.SelectedSpec == null)
                {
                    return null;
                }
                return form.SelectedSpec.Id;
            }
            return new ObjectId();
        }

        [RegisterMessage("Refrence.Pipe")]
        [RegisterMessage("Refrence.Branch")]
        [RegisterMessage("Refrence.PipeComponent")]
        [RegisterMessage("Refrence.Zone")]
        private ObjectId GetDesignRefrenceId(Message msg)
        {
            // Params[0] must be a List<ReferenceType>; any other type makes this cast throw.
            List<ReferenceType> reflist = (List<ReferenceType>)(msg.Params[0]);
            // Lists with zero or several references always take the default path.
            if (reflist.Count == 1)
            {
                ReferenceType refType = reflist[0];
                if (refType.NodeType == "SPEC" && refType.SpecType != PelretecEnum.NULL)
                {
                    return GetSelectedSpecId(refType.SpecType);
                }
            }
            return PropertyEditerMessageHandler.GetDefaultRefrenceID(reflist, null);
        }

    }
}
