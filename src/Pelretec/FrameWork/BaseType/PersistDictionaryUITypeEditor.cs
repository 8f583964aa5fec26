/*
 * Opens a modal editor for the user-defined dictionary of one or several selected NodeObjects. It
 * sends a modify message and returns the dictionary the handler accepted. For several nodes it
 * merges into a clone of the first node's dictionary: keys missing there are added from later
 * nodes, and a key whose values differ becomes null. If any node's Type differs from the first
 * one's, the original value is returned and no message is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Pelretec.FrameWork;
using Pelretec.Msg;
using System.Windows.Forms;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.FrameWork.BaseType
{
    public class PersistDictionaryUITypeEditor : UITypeEditor
    {

        #region UITypeEditor 成员

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            PersistDictionary dic = value as PersistDictionary;
            NodeObject[] instances = null;
            NodeObject ins = context.Instance as NodeObject;
            if (ins != null)
            {
                instances = new NodeObject[1];
                instances[0] = context.Instance as NodeObject;
            }
            else if (context.Instance is NodeObject[])
            {
                instances = context.Instance as NodeObject[];
            }
            // Requires context.Instance to be a NodeObject or a non-empty NodeObject array;
            // otherwise this line throws.
            string strType = instances[0].Type;
            if (instances[0].UserDefined == null)
            {
                dic = new PersistDictionary();
            }
            else
            {
                dic = instances[0].UserDefined.Clone() as PersistDictionary;
            }
            
            for (int i = 1; i < instances.Length; i++)
            {
                NodeObject node = instances[i];
                if (node.Type != strType)
                {
                    return value;
                }
                PersistDictionary pdic = node.UserDefined;
                if (pdic != null)
                {
                    foreach (KeyValuePair<string, object> kv in pdic)
                    {
                        if (dic.ContainsKey(kv.Key))
                        {
                            // A key already set to null by an earlier conflict stays null. A key
                            // found only in later nodes takes the first value seen.
                            if (dic[kv.Key] != null)
                            {
                                if (!object.Equals(dic[kv.Key], kv.Value))
                                {
                                    dic[kv.Key] = null;
                                }
                            }
                        }
                        else
                        {
                            dic.Add(kv.Key, kv.Value);
                        }
                    }
                }
            }

            Pelretec.Msg.Message msgModify = new Pelretec.Msg.Message(PelretecEnum.DESI, PelretecEnum.eModifyUserDefined);
            msgModify.AddParam(strType);
            msgModify.AddParam(dic);
            msgModify.Invoke();

            // The handler must put a bool as the first return value. If it is true, the merged
            // copy is returned for the property grid to assign; if false, the original value is
            // kept.
            bool bAccepted = (bool)msgModify.Returns[0];
            if (bAccepted) return dic;

            return value;
        }

        #endregion

    }
}
