using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Reflection;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Converters
{
    /// <summary>
    /// 引用ID编辑器: sets a reference property through its reference pick; otherwise browses to the
    /// node the id refers to, in the property table of its project's window, leaving the value.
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
            // A property that names the node types it takes (ReferenceType) is set through its
            // class's reference pick ("Refrence.<class>"), where one is registered.
            PropertyInfo pi = (instance == null || context.PropertyDescriptor == null) ? null : instance.GetType().GetProperty(context.PropertyDescriptor.Name);
            object[] refTypes = pi == null ? new object[0] : pi.GetCustomAttributes(typeof(ReferenceType), true);
            if (refTypes.Length > 0)
            {
                List<ReferenceType> reflist = new List<ReferenceType>();
                foreach (ReferenceType refType in refTypes)
                {
                    reflist.Add(refType);
                }
                Message msg = new Message("Refrence." + pi.DeclaringType.Name).AddParam(reflist);
                if (MessageCenter.Instance.Enabled(msg))
                {
                    msg.Invoke();
                    ObjectId picked = msg.Returns.Count > 0 ? msg.Returns[0] as ObjectId : null;
                    return ObjectId.IsNull(picked) ? value : picked;
                }
            }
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
