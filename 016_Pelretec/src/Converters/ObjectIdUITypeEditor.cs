using System;
using System.ComponentModel;
using System.Drawing.Design;
using Pelretec.FrameWork;

namespace Pelretec.Converters
{
    /// <summary>
    /// 引用ID编辑器: browses to the node the id refers to, in the property table of its project's
    /// window; the value is left as it is.
    /// </summary>
    public class ObjectIdUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ObjectId id = value as ObjectId;
            NodeObject instance = context == null ? null : context.Instance as NodeObject;
            if (ObjectId.IsNull(id) || instance == null || instance.Accessor == null || instance.Accessor.Owner == null)
            {
                return value;
            }
            NodeObject node = instance.Accessor.Owner.Owner.Get(id);
            if (node != null)
            {
                node.GetModule().Owner.MainForm.Browse(node);
            }
            return value;
        }
    }
}
