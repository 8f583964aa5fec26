/*
 * Property-grid modal editor for DesiParamEditor values. EditValue finds the editor either in the
 * incoming value or through the first selected node's DesiParamEditor property. It copies the
 * parameters into a new editor and hands that copy to the design module through a message. It then
 * returns the new editor only if an element changed.
 */
using System;
using System.Drawing.Design;

using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using Pelretec.FrameWork.BaseType;
using Pelretec.Design;

namespace Pelretec.Converters
{
    public class DesignParamUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            DesiParamEditor editValue = value as DesiParamEditor;
            // Fallback when the grid passes no editor: look it up by reflection on the first
            // selected node. Any missing step returns null.
            if (editValue == null)
            {
                object[] nodes = context.Instance as FrameWork.NodeObject[];
                if (nodes.Length == 0)
                {
                    return null;
                }
                object node = nodes[0];
                System.Reflection.PropertyInfo pi = node.GetType().GetProperty("DesiParamEditor");
                if (pi == null)
                {
                    return null;
                }

                editValue = pi.GetValue(node,null) as DesiParamEditor;
                if (editValue == null)
                {
                    return null;
                }
            }
            // With no parameters there is nothing to edit, so the value is handed back unchanged.
            if (editValue.DesiParams == null || editValue.DesiParams.Count == 0)
            {
                return value;
            }
            // The dialog works on a copy, so the original list stays intact until a change is
            // detected below.
            StdArrayList newDesiParams = new StdArrayList();
            foreach (double dp in editValue.DesiParams)
            {
                newDesiParams.Add(dp);
            }
            DesiParamEditor newDesiParamEditor = new DesiParamEditor(editValue.DesiDescs,newDesiParams);
            Pelretec.Msg.Message msgBox = new Pelretec.Msg.Message(FrameWork.PelretecEnum.ModuleDesign, FrameWork.PelretecEnum.DesignParamEditorUI);
            msgBox.AddParam(newDesiParamEditor);
            msgBox.Invoke();
            // A changed count returns the original editor, not the edited copy.
            if (newDesiParams.Count != editValue.DesiParams.Count)
            {
                return editValue;
            }
            for (int i = 0; i < newDesiParams.Count; ++i)
            {
                if (!newDesiParams[i].Equals(editValue.DesiParams[i]))
                {
                    return newDesiParamEditor;
                }
            }
            return value;
        }
    }
}
